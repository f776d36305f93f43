/*
 * Shows or hides the party object as the EnableSeleteLineButton event says, subscribing on Awake
 * and unsubscribing on OnDestroy with the same handler.
 */
using UnityEngine;
using SingleInstance;

public class UICopyMapMode : MonoBehaviour
{
    [SerializeField]
    private GameObject m_copyMapInfo;

    [SerializeField]
    private GameObject m_party;
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.EnableSeleteLineButton, Enable);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.EnableSeleteLineButton, Enable);
    }

    private void Enable(bool b)
    {
        // Only m_party follows the event's value.
        m_party.SetActive(b);
    }

}
