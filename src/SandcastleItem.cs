/*
 * Fills one row of siege rewards and sets its claim button. SetData decodes the reward string into
 * entries, each split on ',' into an item id and a count, and fills that many slots from the fixed
 * slot array. It moves the used slots into the grid and parks the unused ones under the grid's
 * parent, so the grid lays out only visible slots. The claim button sends the second '_' field of
 * this object's name, and clicking a slot opens item tips for the item that matches the slot name.
 */
using System;
using UnityEngine;
using ProtoNetWorkMessage;
public class SandcastleItem : MonoBehaviour
{
    [SerializeField]
    UIButton drawBtn;
    [SerializeField]
    GameObject getOver;
    [SerializeField]
    GameObject[] rewards;
    [SerializeField]
    UIGrid grid;
    /// <summary>
    /// Stays null until SetData succeeds; it is indexed by slot position.
    /// </summary>
    private Item[] items;
    // Use this for initialization
    void Start()
    {
        foreach (var go in rewards)
        {
            UIEventListener.Get(go).onClick = RewardsShowCallBack;
        }

    }
    public void SetData(string _rewards,int state)
    {
        var reward = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(_rewards);
        // Too many entries: the method logs and returns, leaving the slots and the button state as
        // they were.
        if (reward.Length > rewards.Length)
        {
            Debug.LogError("配置出错,城战奖励最多5个");
            return;
        }
        // Any decode or lookup failure is swallowed here, and the button state below is still
        // applied.
        try
        {
            items = new Item[reward.Length];
            for (var i = 0; i < rewards.Length; i++)
            {
                if (i < reward.Length)
                {
                    // An entry such as "1001,5" gives [1001, 5]: item 1001 is shown with the count
                    // 5.
                    var str = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(reward[i], ',');
                    var item = new Item(str[0]);
                    items[i] = item;
                    rewards[i].transform.FindChild("icon").GetComponent<UISprite>().spriteName = item.Icon;
                    rewards[i].transform.FindChild("qua").GetComponent<UISprite>().spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(item.Quality);
                    rewards[i].transform.FindChild("num").GetComponent<UILabel>().text = str[1].ToString();
                    rewards[i].transform.parent = grid.transform;
                    rewards[i].SetActive(true);
                }
                else
                {
                    // Moved out of the grid so that the reposition below skips hidden slots.
                    rewards[i].transform.parent = grid.transform.parent.transform;
                    rewards[i].SetActive(false);
                }
            }
            grid.repositionNow = true;
        }
        catch(Exception)
        {
        }
        drawBtn.gameObject.SetActive(true);
        // 0 means claimable: the button is shown and enabled. 1 hides both the button and the done
        // marker. Any other value shows the done marker only.
        if(state.Equals(0))
        {
            getOver.SetActive(false);
            drawBtn.isEnabled = true;
        }
        else if(state.Equals(1))
        {
            getOver.SetActive(false);
            drawBtn.gameObject.SetActive(false);
        }
        else
        {
            getOver.SetActive(true);
            drawBtn.gameObject.SetActive(false);
        }
    }

    public void DrawBtnCallBack()
    {
        var name = gameObject.name;
        // The second '_' field of the object's name is the award id sent to the server.
        var id = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(name, '_');
        SingleInstance.SingleInstance<GuildInfo>.instance.SendGetShabakeAward(id[1]);
    }

    private void RewardsShowCallBack(GameObject sender)
    {
        var str = sender.name;
        if (str.StartsWith("reward") && str.Contains("_"))
        {
            var ids = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(str, '_');
            // The slot number in the name is 1-based, so "reward_1" maps to items[0].
            if(ids.Length>1&&items!=null && ids[1]-1 < items.Length)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, items[ids[1] - 1], false);
            }
        }
    }
}
