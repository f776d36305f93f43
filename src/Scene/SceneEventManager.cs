/*
 * A scene-event dispatcher keyed by SceneEventEnum, with SEM as its shorter singleton wrapper.
 */
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class SceneEventManager : EventControler<SceneEventEnum>
    {
        public SceneEventManager()
        { 

        }
    }
}
public class SEM : SingleInstance.SingleInstance<Scene.SceneEventManager>
{
    public SEM() { }
}
