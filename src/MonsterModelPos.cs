/// <summary>
/// Game unit with no behaviour of its own beyond its base constructor.
/// </summary>
public class MonsterModelPos : GameUnitBase
{
    
    public MonsterModelPos()
        : base()
    { 

    }
}
