/*
 * Tracks an equipment goal parsed from a four-field config (quality, required count, minimum
 * level) and, unlike the latching targets, recomputes completion on every update, so it can fall
 * back to incomplete.
 */
using SingleInstance;

public class EquipmentKit : TaskTarget
{
    private int m_alreadyCompleteNumber;
    private int m_completeNumber;
    private int m_quality;
    private int m_minLevel;
    private int m_maxLevel;

    public EquipmentKit(string[] s)
        : base(s)
    {
        m_alreadyCompleteNumber = 0;

        if (s.Length == 4)
        {
            int.TryParse(s[1], out m_quality);
            int.TryParse(s[2], out m_completeNumber);
            int.TryParse(s[3], out m_minLevel);
        }
    }

    public override void ProgressUpdate(int progress)
    {
        m_alreadyCompleteNumber = progress;
        // With a goal of 3, reporting 4 and then 2 sets completion and then clears it again.
        m_isComplete = m_alreadyCompleteNumber >= m_completeNumber;
    }

    public override void ImplementTaskTarget(Task task)
    {
    }

    public override string Target()
    {
        return string.Empty;
    }

    public override int Count()
    {
        return m_completeNumber;
    }

    public override int Number()
    {
        return m_alreadyCompleteNumber;
    }
}
