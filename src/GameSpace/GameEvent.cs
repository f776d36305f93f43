/*
 * Declares the game-wide event manager keyed by GameEventEnum, with GEM as its singleton
 * shorthand.
 */
using UnityEngine;

using UnityCommon;
using SingleInstance;

namespace GameSpace
{
    public class GameEventManager : EventControler<GameEventEnum>
    {
    };
}

public class GEM : SingleInstance<GameSpace.GameEventManager>
{

};
