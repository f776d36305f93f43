/*
 * Counts progress toward a required number read from the second of two config fields, and latches
 * completion once that number is reached.
 */
using UnityEngine;
using SingleInstance;
using System.Xml.Serialization;



public class UnknownDarkTemple : TaskTarget
{
    int m_alreadyCompleteNumber = 0;
    int m_completeNumber;

    public UnknownDarkTemple(string[] s) :
        base(s)
    {
        m_alreadyCompleteNumber = 0;

        if (s.Length == 2)
        {
            int.TryParse(s[1], out m_completeNumber);
        }
    }
	
    public override void ProgressUpdate(int progress)
    {
        // Later updates are ignored after completion; a required number of 0, as happens with a
        // wrong field count, completes on the first update.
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
