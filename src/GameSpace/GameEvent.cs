using UnityEngine;

using UnityCommon;
using SingleInstance;

namespace GameSpace
{
    public class GameEventManager : EventControler<GameEventEnum>
    {
        public static GameEventManager instance { get { return SingleInstance.SingleInstance<GameEventManager>.instance; } }
    };
}

/// <summary>
/// Short alias for the event manager singleton.
/// </summary>
public class GEM : SingleInstance<GameSpace.GameEventManager>
{

};
