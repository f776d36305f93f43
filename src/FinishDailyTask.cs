/// <summary>
/// Tracks a daily-task goal: a three-field config gives the required count and an NPC id, and
/// reported progress is stored until it meets the count, which latches completion.
/// </summary>
public class FinishDailyTask : TaskTarget
{
    private int m_alreadyCompleteNumber;
    private int m_completeNumber;
    private int m_npcId;


    public FinishDailyTask(string[] s)
        : base(s)
    {
        m_alreadyCompleteNumber = 0;

        // Any field count but three leaves both the count and the NPC id at 0, so the first update
        // completes the goal.
        if (s.Length == 3)
        {
            int.TryParse(s[1], out m_completeNumber);
            int.TryParse(s[2], out m_npcId);
        }
    }

    public override void ProgressUpdate(int progress)
    {
        if (!m_isComplete)
        {
            m_alreadyCompleteNumber = progress;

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
