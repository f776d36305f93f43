/*
 * Counts progress toward a required number read from the second of two config fields. Once
 * complete, the target ignores further updates, so completion cannot be undone by a lower value.
 */
using UnityEngine;
using SingleInstance;
using System.Xml.Serialization;



public class TrainingWing : TaskTarget
{
    int m_alreadyCompleteNumber = 0;
    int m_completeNumber;

    public TrainingWing(string[] s) :
        base(s)
    {
        m_alreadyCompleteNumber = 0;

        // With any other field count the required number stays 0, so the first update of 0 or more
        // completes the target.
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
