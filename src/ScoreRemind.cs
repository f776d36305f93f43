/*
 * Entry-button marker for the integral activity. The object shows only while the activity is open,
 * re-laying out its grid, and its remind child shows when a wheel can be spun or a shop item
 * bought.
 */
using UnityEngine;
using SingleInstance;

public class ScoreRemind : MonoBehaviour
{
    [SerializeField]
    protected GameObject m_Remind;
    [SerializeField]
    protected UIGrid m_Grid;
    /// <summary>
    /// Subscribing in Awake rather than OnEnable keeps the handlers alive while ScoreBtnState has
    /// the object deactivated, so an open event can show it again.
    /// </summary>
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.ScoreOpenClose, ScoreBtnState);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ScoreRemind, RemindState);
    }
    void Start()
    {
        // Applies the current state, because the events may have fired before this object
        // subscribed.
        ScoreBtnState(SingleInstance<IntegralDataMgr>.instance.BScoreIsOpen);
        RemindState();
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.ScoreOpenClose,ScoreBtnState);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ScoreRemind, RemindState);
    }

    private void ScoreBtnState(bool state)
    {
        this.gameObject.SetActive(state);
        m_Grid.repositionNow = true;
    }

    private void RemindState()
    {
        m_Remind.SetActive(SingleInstance<IntegralDataMgr>.instance.CanScore || SingleInstance<IntegralDataMgr>.instance.CanByScoreItem);
    }
}
