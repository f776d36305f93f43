/*
 * Tracks a pick-up goal: a four-field config gives a name id resolved to display text, a required
 * count and a dash-separated list of object ids. Reported progress overwrites the count and
 * latches completion; Reset reopens it.
 */
using System;
using System.Collections.Generic;

using SingleInstance;

public class Pick : TaskTarget
{
    private string m_collectionName = string.Empty;

    private int m_alreadyCompleteNumber;
    private int m_completeNumber;
    private List<int> m_objectId;

    public Pick(string[] s)
        : base(s)
    {
        // Created before parsing so the list is empty rather than null when the config has another
        // length.
        m_objectId = new List<int>();

        m_alreadyCompleteNumber = 0;

        int collectionNameId = 0;

        if (s.Length == 4)
        {
            int.TryParse(s[1], out collectionNameId);
            int.TryParse(s[2], out m_completeNumber);

            // For example "101-102-" splits into 101, 102 and an empty entry that the loop skips;
            // any other entry that is not a number makes int.Parse throw, unlike the TryParse
            // calls above.
            string[] ids = s[3].Split('-');

            for (int i = 0; i < ids.Length; i++)
            {
                if (!string.IsNullOrEmpty(ids[i]))
                {
                    m_objectId.Add(int.Parse(ids[i]));
                }
            }
        }

        m_collectionName = LanguageManager.instance.GetValueById(collectionNameId);
    }

    public List<int> ojectId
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
