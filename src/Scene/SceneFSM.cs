/*
 * A state machine whose states are SceneState objects sharing one SceneStateData.
 */
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class SceneFSM : FSMMachine<SceneStateData, SceneState>
    {
        
    }
}
