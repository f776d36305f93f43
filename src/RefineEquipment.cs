/// <summary>
/// Tracks a refine goal: the required count comes from config, and reported progress is kept until
/// it reaches that count, after which completion is fixed and updates are ignored.
/// </summary>
public class RefineEquipment : TaskTarget
{
    private int m_alreadyCompleteNumber;
    private int m_completeNumber;

    public RefineEquipment(string[] s)
        : base(s)
    {
        m_alreadyCompleteNumber = 0;

        if (s.Length == 2)
        {
            int.TryParse(s[1], out m_completeNumber);
        }
    }

    public override void ProgressUpdate(int progress)
    {
        if (!m_isComplete)
        {
            m_alreadyCompleteNumber = progress;

            // With a goal of 1, the first report of 1 or more completes the target.
            if (m_alreadyCompleteNumber >= m_completeNumber)
            {
                m_isComplete = true;
            }
        }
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
