using UnityEngine;
using UnityCommon;

/// <summary>
/// Raises a scene event from UI, for example from a button callback.
/// </summary>
public class SceneEventSender : MonoBehaviour
{
    public Scene.SceneEventEnum m_enum;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 发送事件 UI->制造事件
    /// </summary>
    public void Send()
    {
        SingleInstance.SingleInstance<Scene.SceneEventManager>.instance.OnEvent(m_enum);
    }
}
