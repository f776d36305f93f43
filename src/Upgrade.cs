/*
 * Level goal: the required level comes from the second of two config fields, and progress is the
 * value of Helpers.level, with completion latched once it is reached.
 */
using SingleInstance;

public class Upgrade : TaskTarget
{
    int m_alreadyCompleteNumber = 0;
    int m_completeNumber;
    string m_targetName = string.Empty;

    public Upgrade(string[] s) : base(s)
    {
        // The current level is recorded at construction, but m_isComplete stays false until a
        // ProgressUpdate call, such as the one Task.Accept makes.
        m_alreadyCompleteNumber = Helpers.level;

        if(s.Length == 2)
        {
			int.TryParse(s[1],out m_completeNumber);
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

    public override void ProgressUpdate()
    {
        // Re-reads Helpers.level and applies the same latched comparison.
        ProgressUpdate(Helpers.level);
    }

    public override string Target()
    {
        return m_targetName;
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
