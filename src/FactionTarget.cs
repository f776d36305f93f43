/*
 * Completion mirrors the last reported value and can revert; the parameterless update reports 1
 * when GuildInfo holds a league id above 0, else 0.
 */
using SingleInstance;

public class FactionTarget : TaskTarget
{
    public FactionTarget(string[] s)
        : base(s)
    {
    }

    public override void ProgressUpdate(int progress)
    {
        m_isComplete = progress > 0 ? true : false;
    }

    public override void ProgressUpdate()
    {
        this.ProgressUpdate(GuildInfo.instance.m_leagueId > 0 ? 1 : 0);
    }

    public override string Target()
    {
        return string.Empty;
    }
}
