/// <summary>
/// Actor kind held in bits 47 to 51 of an actor id. 1 to 4 are characters (OBJECT_TYPE), which
/// gs2c_actor_disapearlist removes as characters.
/// </summary>
public enum ActorType
{
    Item = 5,
    Trap = 6,
}
