/*
 * Window shell. Start names the object and loads the UIRankingList resource; a successful load and
 * every later Show both raise the Show broadcast, so RankingList rebuilds its buttons and lists
 * each time the window opens.
 */
using SingleInstance;
using UnityCommon;
using UnityEngine;

public class UIRankingList : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIRankingList";

    private void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    private void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent(RankingListBroadcast.Show);
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        base.Show();

        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent(RankingListBroadcast.Show);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override bool IsShield() { return true; }

}
