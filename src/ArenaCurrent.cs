/*
 * Drives the arena panel from the shared UArenaData singleton. The ArenaOpen event fills the
 * attempts and own-rank labels, rebuilds the pooled battle-record rows and the reward row, and
 * starts a coroutine that respawns up to three opponent models. A challenge button sends a begin
 * request for the matching opponent's rank, or opens a purchase prompt when no attempts remain.
 * The change button sends a change request and locks itself for a short countdown. The
 * ArenaChangePlayer event rebuilds the opponent slots, and the ArenaMsg event refreshes the
 * attempts label. All three subscriptions are made in Awake and removed in OnDestroy.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using CommonEnum;
using UnityCommon;
using ProtoNetWorkMessage;

public class ArenaCurrent : MonoBehaviour
{
    #region 编辑器共享变量
    [SerializeField]
    protected List<UILabel> OpponentsName;
    [SerializeField]
    protected List<UILabel> OpponentsLevel;
    [SerializeField]
    protected List<UILabel> OpponentsRank;
    [SerializeField]
    protected List<UILabel> OpponentsFight;
    [SerializeField]
    protected List<GameObject> OpponentsModelPos;
    [SerializeField]
    protected List<GameObject> OpponentsChallengeBtn;
    [SerializeField]
    protected UILabel MineRank;
    [SerializeField]
    protected UILabel RecordItem;
    [SerializeField]
    protected UIPanel RecordPanel;
    [SerializeField]
    protected UIGrid RecordGrid;
    [SerializeField]
    protected List<UISprite> WardIcon;
    [SerializeField]
    protected List<UISprite> WardQua;
    [SerializeField]
    protected List<UILabel> WardNum;
    [SerializeField]
    protected UILabel DegreeValue;
    [SerializeField]
    protected UILabel ChangeValue;
    [SerializeField]
    protected UIButton ChangeBtn;
    #endregion
    /// <summary>
    /// Pool of cloned record rows kept across opens; rows are reused by index and hidden rather
    /// than destroyed, so the list only grows to the largest message count seen.
    /// </summary>
    List<GameObject> RecordList = new List<GameObject>();
    /// <summary>
    /// Opponent models spawned by InitModel; each rebuild destroys them all before creating new
    /// ones.
    /// </summary>
    List<GameObject> PlayerList = new List<GameObject>();
    /// <summary>
    /// Replaced with the manager's table in Start, so a reward lookup made before Start runs finds
    /// no definitions and shows an empty reward row.
    /// </summary>
    Dictionary<int, ArenaDef> ArenaDefs = new Dictionary<int, ArenaDef>();
    /// <summary>
    /// Reused buffer that InitReward clears and GetRankByRewardItem refills on every open.
    /// </summary>
    List<Item> Rewards = new List<Item>();
    /// <summary>
    /// Gate for the change button: false while the countdown runs, true again when ChangeTime
    /// reaches zero.
    /// </summary>
    bool ChangeOk = true;
    /// <summary>
    /// Seconds left on the change cooldown; ChangeTime decrements it once a second and resets it to
    /// 3.
    /// </summary>
    int time = 3;
    #region mono behaviour
    private void Awake()
    {
        // Subscribing in Awake rather than Start means events raised between the two are already
        // handled.
        UIEventManager.instance.AddEvent(UIEventEnum.ArenaOpen, new Action(this.ArenaOpen));
        UIEventManager.instance.AddEvent(UIEventEnum.ArenaChangePlayer, new Action(this.ChangePlayerHandler));
        UIEventManager.instance.AddEvent(UIEventEnum.ArenaMsg, new Action(ChangeNum));   
    }

	// Use this for initialization
	void Start ()
    {
        foreach(GameObject obj in OpponentsChallengeBtn)
        {
            // A button's position in OpponentsChallengeBtn is the opponent index that
            // ChallengeBtnCallBack looks up, so this list must follow the same order as the
            // Challenge_Players slots.
            UIEventListener.Get(obj).onClick = new UIEventListener.VoidDelegate(ChallengeBtnCallBack);
        }
        ArenaDefs = ArenaDefManager.instance.data;
	}

    void OnDestroy()
    {
        // A new Action over the same instance method compares equal to the one added in Awake, so
        // this removes that registration.
        UIEventManager.instance.RemoveEvent(UIEventEnum.ArenaOpen, new Action(this.ArenaOpen));
        UIEventManager.instance.RemoveEvent(UIEventEnum.ArenaChangePlayer, new Action(this.ChangePlayerHandler));
        UIEventManager.instance.RemoveEvent(UIEventEnum.ArenaMsg, new Action(ChangeNum));  
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
    #endregion
    #region
    void ArenaOpen() 
    {
        ArenaOpenBy();
    }
    void ArenaOpenBy()
    {
        DegreeValue.text = UArenaData.instance.Degree.ToString();
        MineRank.text = UArenaData.instance.Rank.ToString();
        InitMsg();
        // Models are built in a coroutine so the hold-on overlay can stay up for one frame while
        // they are created.
        StartCoroutine(InitModel());
    }
    IEnumerator InitModel()
    {
        NetworkHelper.OpenHoldOn();
        // Old models are destroyed first so repeated opens or changes do not stack models under
        // the same anchors.
        foreach(GameObject player in PlayerList)
        {
            GameObject.Destroy(player);
        }
        PlayerList.Clear();
        //根据所有信息，创建最多三个人的信息
        for(int i=0;i<UArenaData.instance.Challenge_Players.Count;i++)
        {
            Challenge_Player player = UArenaData.instance.Challenge_Players[i];
            // Only the first three opponents get UI slots; any beyond that are ignored, and the
            // label and anchor lists need at least as many entries as opponents shown.
            if (i < 3)
            {
                OpponentsName[i].text = player.m_name;
                OpponentsRank[i].text = player.m_rank.ToString() + Helpers.instance.GetLanguageString(950053);
                OpponentsLevel[i].text = player.m_level.ToString();
                OpponentsFight[i].text = player.m_fight.ToString();
                //Model
                PlayerModel m_player = GameUnitCreater.CreateGameUnit<PlayerModel>();
                if (m_player != null)
                {
                    // Sex is fixed to Male for every opponent model, whatever their career; the
                    // career value is cast straight to Career_Type.
                    m_player.SetEquipment((CommonEnum.Career_Type)player.m_career, CommonEnum.Sex_Type.Male, player.m_coat, player.m_weapon, player.m_weapon_strong, player.m_wing, 0);
                    // Parenting before setting the local transform makes the scale, rotation and
                    // offset relative to the slot anchor.
                    m_player.transform.parent = OpponentsModelPos[i].transform;
                    m_player.transform.localScale = new Vector3(150, 150, 150);
                    m_player.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    m_player.transform.localPosition = new Vector3(0, 0, -100);
                    PlayerList.Add(m_player.gameObject);
                }
            }
        }
        // One frame passes before the overlay closes, so it stays up across the frame in which the
        // models were created.
        yield return null;
        NetworkHelper.CloseHoldOn();
    }

    void InitMsg()
    {
        // Hiding every pooled row first means that when there are fewer messages than rows, the
        // extra rows stay hidden.
        if(RecordList.Count>0)
        {
            foreach(GameObject obj in RecordList)
            {
                obj.SetActive(false);
            }
        }
        //Msg
        for (int i = 0; i < UArenaData.instance.Challenge_Msgs.Count; i++)
        {
            Challenge_Msg msg = UArenaData.instance.Challenge_Msgs[i];
            // Rows that already exist are refilled in place; past the pool's end a new row is
            // cloned. Both branches build the text the same way.
            if(i<RecordList.Count)
            {
                UILabel label = RecordList[i].GetComponent<UILabel>();
                string win = string.Empty;
                string add_rank = string.Empty;
                // Any positive m_win selects the first result string; zero or negative selects the
                // second.
                if (msg.m_win > 0)
                {
                    win = Helpers.instance.GetLanguageString(70334);
                }
                else
                {
                    win = Helpers.instance.GetLanguageString(70335);
                }
                // The sign of m_rank picks one of three rank-change strings. For example, m_rank =
                // -5 takes the last branch and later formats the magnitude 5 via Mathf.Abs.
                if (msg.m_rank > 0)
                {
                    add_rank = Helpers.instance.GetLanguageString(70336);
                }
                else if (msg.m_rank == 0)
                {
                    add_rank = Helpers.instance.GetLanguageString(70338);
                }
                else
                {
                    add_rank = Helpers.instance.GetLanguageString(70337);
                }
                // A rank change of zero uses a three-argument template with no number; a nonzero
                // change adds the absolute change as a fourth argument.
                if (msg.m_rank == 0)
                {
                    // An empty m_name switches to an alternate template, but m_mirrorname is the
                    // name formatted in both cases.
                    if (msg.m_name.Equals(string.Empty))
                        label.text = string.Format(Helpers.instance.GetLanguageString(70702), msg.m_mirrorname, win, add_rank);
                    else
                        label.text = string.Format(Helpers.instance.GetLanguageString(70343), msg.m_mirrorname, win, add_rank);
                }
                else
                {
                    if (msg.m_name.Equals(string.Empty))
                        label.text = string.Format(Helpers.instance.GetLanguageString(70701), msg.m_mirrorname, win, add_rank, Mathf.Abs(msg.m_rank));
                    else
                        label.text = string.Format(Helpers.instance.GetLanguageString(70333), msg.m_mirrorname, win, add_rank, Mathf.Abs(msg.m_rank));
                }
                RecordList[i].SetActive(true);
            }
            else
            {
                // New rows are clones of the RecordItem template, placed under the grid at a local
                // origin with unit scale so the grid can lay them out.
                GameObject item = Instantiate(RecordItem.gameObject) as GameObject;
                item.transform.parent = RecordGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                UILabel label = item.GetComponent<UILabel>();
                string win = string.Empty;
                string add_rank = string.Empty;
                if (msg.m_win > 0)
                {
                    win = Helpers.instance.GetLanguageString(70334);
                }
                else
                {
                    win = Helpers.instance.GetLanguageString(70335);
                }
                if (msg.m_rank > 0)
                {
                    add_rank = Helpers.instance.GetLanguageString(70336);
                }
                else if (msg.m_rank == 0)
                {
                    add_rank = Helpers.instance.GetLanguageString(70338);
                }
                else
                {
                    add_rank = Helpers.instance.GetLanguageString(70337);
                }
                if (msg.m_rank == 0)
                {
                    if (msg.m_name.Equals(string.Empty))
                        label.text = string.Format(Helpers.instance.GetLanguageString(70702), msg.m_mirrorname, win, add_rank);
                    else
                        label.text = string.Format(Helpers.instance.GetLanguageString(70343), msg.m_mirrorname, win, add_rank);
                }
                else
                {
                    if (msg.m_name.Equals(string.Empty))
                        label.text = string.Format(Helpers.instance.GetLanguageString(70701), msg.m_mirrorname, win, add_rank, Mathf.Abs(msg.m_rank));
                    else
                        label.text = string.Format(Helpers.instance.GetLanguageString(70333), msg.m_mirrorname, win, add_rank, Mathf.Abs(msg.m_rank));
                }
                item.SetActive(true);
                RecordList.Add(item);
            }
            
        }
        // Asks the grid to lay out its children again so shown and hidden rows are re-stacked.
        RecordGrid.repositionNow = true;
        InitReward();
    }
	
    void InitReward()
    {
        Rewards.Clear();
        GetRankByRewardItem(ref Rewards);
        // WardIcon's count drives the loop, so WardQua and WardNum need at least as many entries;
        // slots past the reward count are blanked rather than hidden.
        for (int i = 0; i < WardIcon.Count; i++)
        {
            if (i < Rewards.Count)
            {
                WardIcon[i].spriteName = Rewards[i].Icon;
                WardQua[i].spriteName = Helpers.instance.GetQualityIconName(Rewards[i].Quality);
                WardNum[i].text = Rewards[i].number.ToString();
            }
            else
            {
                WardIcon[i].spriteName = string.Empty;
                WardQua[i].spriteName = string.Empty;
                WardNum[i].text = string.Empty;
            }
        }
    }
    /// <summary>
    /// 挑战按钮的回调
    /// </summary>
    /// <param name="sender"></param>
    void ChallengeBtnCallBack(GameObject sender)
    {
        // With no attempts left, the button opens a purchase prompt instead of challenging, and
        // the method returns without sending a begin request.
        if(UArenaData.instance.Degree<=0)
        {
	        // If the player holds any of item 20000201, a plain confirm prompt is shown with no
	        // cost breakdown and no purchase-limit check.
	        if(UIHelper.GetItemNumber(20000201)>0){
	            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.COIN_BUY, Helpers.instance.GetLanguageString(40046), Helpers.instance.GetLanguageString(70002),
	                        () => {
	                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
	                        }, Helpers.instance.GetLanguageString(70001),
	                        () => {
	                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
	                            c2gs_buy_challenge_arena msg = new c2gs_buy_challenge_arena();
	                            MapServer.instance.Send(msg, GameCode.cmd_c2gs_buy_challenge_arena);
	                        });
	        }else{
	            int iCoin = UArenaData.instance.GetCoinNum();
	            int iVipLevel = GameGlobalData.instance.playerData.m_vipLevel;
	            int buyNum = UArenaData.instance.BuyNum;
	            int allBuyNum = UArenaData.instance.VipCanBuyNum[iVipLevel];
	            int gd = UArenaData.instance.GetBindGoldNum();
	             // The purchase limit for the current VIP level is checked by equality, so the
	             // prompt is blocked only when the used count exactly equals the limit.
	             if (allBuyNum == buyNum)
	             {
	                    UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950054));
	                    return; 
	             }
	            // Template arguments are the coin count, 1, the VIP level, purchases left and
	            // bound gold. For example, a limit of 5 with 2 used shows 3 left. The literal "/n"
	            // in the text is turned into a real newline.
	            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.COIN_BUY,
	                        string.Format(Helpers.instance.GetLanguageString(10043).Replace("/n", "\n"), iCoin, 1, iVipLevel, allBuyNum-buyNum, gd), Helpers.instance.GetLanguageString(70002),
	            () =>
	            {
	                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
	            }, Helpers.instance.GetLanguageString(70001),
	            () =>
	            {
	                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
	                c2gs_buy_challenge_arena msg = new c2gs_buy_challenge_arena();
	                MapServer.instance.Send(msg, GameCode.cmd_c2gs_buy_challenge_arena);
	            });
	   }
            
            return;
        }
        // Stays 0 if the sender matches none of the registered buttons, and 0 is then sent as the
        // rank.
        int rank = 0;
        for(int i=0;i<OpponentsChallengeBtn.Count;i++)
        {
            if(OpponentsChallengeBtn[i].Equals(sender))
            {
                rank = UArenaData.instance.Challenge_Players[i].m_rank;
                // The chosen opponent's name is stored on the shared data object so later arena
                // code can read it.
                UArenaData.instance.m_currentplayername = UArenaData.instance.Challenge_Players[i].m_name;
                break;
            }
        }
        c2gs_begin_start_arena msg2 = new c2gs_begin_start_arena();
        msg2.rank = rank;
        MapServer.instance.Send(msg2, GameCode.cmd_c2gs_begin_start_arena);
    }
    /// <summary>
    /// 改变挑战者
    /// </summary>
    void ChangePlayerHandler()
    {
        // Rebuilds only the opponent slots and models; the record list and rewards are left
        // untouched.
        StartCoroutine(InitModel());
    }
    /// <summary>
    /// 改变挑战次数
    /// </summary>
    void ChangeNum() 
    {
        DegreeValue.text = UArenaData.instance.Degree.ToString();
    }


    /// <summary>
    /// Each matching definition's m_items is read as ';'-separated pairs of comma-separated
    /// integers. For example, "101,5;102,1;" yields two items, and the empty segment after the
    /// trailing ';' is skipped. A segment without two integer fields makes int.Parse or the index
    /// throw.
    /// </summary>
    void GetRankByRewardItem(ref List<Item> items)
    {
        foreach (int tr_id in ArenaDefs.Keys)
        {
            int min_rank = ArenaDefs[tr_id].m_min_rank;
            int max_rank = ArenaDefs[tr_id].m_max_rank;
            // Both bounds are inclusive, and every definition whose range holds the rank
            // contributes, so overlapping ranges add their items together.
            if (UArenaData.instance.Rank >= min_rank && UArenaData.instance.Rank <= max_rank)
            {
                string[] rankitems = ArenaDefs[tr_id].m_items.Split(';');
                for (int ii = 0; ii < rankitems.Length; ii++)
                {
                    if (!string.IsNullOrEmpty(rankitems[ii]))
                    {
                        string[] rankitem = rankitems[ii].Split(',');
                        Item g = new Item(int.Parse(rankitem[0]), int.Parse(rankitem[1]));
                        if (g != null)
                            items.Add(g);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 更换挑战者的回调
    /// </summary>
    public void ChangeBtnCallBack()
    {
        // Clicks during the cooldown do nothing, so only one change request is sent per countdown.
        if (ChangeOk)
        {
            c2gs_change_arena msg = new c2gs_change_arena();
            MapServer.instance.Send(msg, GameCode.cmd_c2gs_change_arena);
            ChangeBtn.isEnabled = false;
            ChangeOk = false;
            ChangeValue.text = time.ToString();
            ChangeValue.color = Color.red;
            // The first tick comes after one second and then every second. Starting from 3, the
            // label shows 3, 2, 1, and the button re-enables on the third tick.
            InvokeRepeating("ChangeTime", 1f, 1f);
        }
    }

    void ChangeTime()
    {
        time--;
        if (time <= 0)
        {
            ChangeBtn.isEnabled = true;
            ChangeOk = true;
            // Reset here so the next click starts the countdown from 3 again.
            time = 3;
            ChangeValue.text = Helpers.instance.GetLanguageString(950055);
            ChangeValue.color = Color.white;
            // Stops the repeating call; otherwise ChangeTime would keep firing and decrement below
            // zero.
            CancelInvoke("ChangeTime");
        }
        else
        {
            ChangeValue.text = time.ToString();
        }
    }
    /// <summary>
    /// 购买次数的回调
    /// </summary>
    public void BuyBtnCallBack()
    {
        // Buying is refused while attempts remain, so purchases are only offered once Degree drops
        // to zero or below.
        if(UArenaData.instance.Degree>0)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950056));
            return;
        }
	    // Same prompt flow as the out-of-attempts branch of ChallengeBtnCallBack, except the
	    // limit-reached message uses a different string.
	    if(UIHelper.GetItemNumber(20000201)>0){
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.COIN_BUY, Helpers.instance.GetLanguageString(40046), Helpers.instance.GetLanguageString(70002),
                        () => {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        }, Helpers.instance.GetLanguageString(70001),
                        () => {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            c2gs_buy_challenge_arena msg = new c2gs_buy_challenge_arena();
                            MapServer.instance.Send(msg, GameCode.cmd_c2gs_buy_challenge_arena);
                        });
	    }else{
            int iCoin = UArenaData.instance.GetCoinNum();
            int iVipLevel = GameGlobalData.instance.playerData.m_vipLevel;
            int buyNum = UArenaData.instance.BuyNum;
            int allBuyNum = UArenaData.instance.VipCanBuyNum[iVipLevel];
            int gd = UArenaData.instance.GetBindGoldNum();
             if (allBuyNum == buyNum)
             {
                    UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(10045));
                    return; 
             }
        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.COIN_BUY,
                    string.Format(Helpers.instance.GetLanguageString(10043).Replace("/n", "\n"), iCoin, 1, iVipLevel, allBuyNum - buyNum, gd), Helpers.instance.GetLanguageString(70002),
        () =>
        {
            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
        }, Helpers.instance.GetLanguageString(70001),
        () =>
        {
            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            c2gs_buy_challenge_arena msg = new c2gs_buy_challenge_arena();
            MapServer.instance.Send(msg, GameCode.cmd_c2gs_buy_challenge_arena);
        });
           
        return;
	    }
    }
    /// <summary>
    /// 关闭按钮的回调
    /// </summary>
    public void CloseBtnCallBack()
    {
        // Closes the panel through UIManager by the UIArena type rather than acting on this
        // component directly.
        UIManager.instance.Close<UIArena>(PanelShowStyle.Nomal);
    }
    #endregion
}
