/*
 * Mirrors the show-player-mesh setting on a sprite. It applies the stored flag at Start and on
 * each ShowPlayerMesh event, and raises ShowPlayerTypeChange every time.
 */
using UnityEngine;
using GUIHelper;
using SingleInstance;
using Scene;

public class SeeButton : MonoBehaviour
{
    [SerializeField]
    private UISprite m_spr;

    void Start()
    {
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<bool>(SceneEventEnum.ShowPlayerMesh, See);
        See(SingleInstance.SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<bool>(SceneEventEnum.ShowPlayerMesh, See);
    }

    /// <summary>
    /// The sprite is shown only while the flag is false. The follow-up event fires even when no
    /// sprite is assigned.
    /// </summary>
    void See(bool b)
    {
        SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.ShowPlayerTypeChange);
        if (m_spr != null)
        {
            m_spr.gameObject.SetActive(!b);
        }
    }
}
