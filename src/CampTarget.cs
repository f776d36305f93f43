/*
 * Completes once a positive value is reported and never clears; the parameterless update feeds it
 * the current camp id from CampManager, so any id above 0 completes it.
 */
using SingleInstance;

public class CampTarget : TaskTarget
{
    public CampTarget(string[] s)
        : base(s)
    {
    }

    public override void ProgressUpdate(int progress)
    {
        if (!m_isComplete && progress > 0)
        {
            m_isComplete = true;
        }
    }

    public override void ProgressUpdate()
    {
        this.ProgressUpdate(CampManager.instance.m_campID);
    }

    public override string Target()
    {
        return string.Empty;
    }
}
