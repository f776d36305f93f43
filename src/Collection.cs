/*
 * Tracks a collection goal parsed from a five-field config: a name id resolved to display text, a
 * required count and an object id. Reported progress overwrites the count and latches completion;
 * Reset clears both, so the goal can be counted again.
 */
using SingleInstance;

public class Collection : TaskTarget
{
    private string m_collectionName = string.Empty;

    private int m_alreadyCompleteNumber;
    private int m_completeNumber;
    private int m_objectId;

    public Collection(string[] s)
        : base(s)
    {
        m_alreadyCompleteNumber = 0;

        int collectionNameId = 0;

        // Only a five-field entry is parsed, and the fifth field is not read; with any other
        // length all three values stay 0.
        if (s.Length == 5)
        {
            int.TryParse(s[1], out collectionNameId);
            int.TryParse(s[2], out m_completeNumber);
            int.TryParse(s[3], out m_objectId);
        }

        // Runs even when parsing failed, then looking up text for id 0.
        m_collectionName = LanguageManager.instance.GetValueById(collectionNameId);
    }

    public int objectId
    {
        get { return m_objectId; }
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

    /// <summary>
    /// Clears the count and the completion flag.
    /// </summary>
    public override void Reset()
    {
        m_alreadyCompleteNumber = 0;
        m_isComplete = false;
    }

    public override void ImplementTaskTarget(Task task)
    {
    }

    public override string Target()
    {
        return m_collectionName;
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
