/// <summary>
/// Supplies the end NPC's name, set through the write-only endNpcName, as its Target text; it
/// starts empty.
/// </summary>
public class TalkTarget : TaskTarget
{
    private string m_npcName = string.Empty;

    public TalkTarget(string[] s)
        : base(s)
    {
    }

    public string endNpcName
    {
        set
        {
            m_npcName = value;
        }
    }

    public override string Target()
    {
        return m_npcName;
    }
}
