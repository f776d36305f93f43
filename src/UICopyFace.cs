/*
 * Guild boss copy screen: a grid of bosses, a detail pane for the selected one and a begin button.
 * Init builds one MonsterItem per boss definition the first time it is shown. Clicking an entry
 * selects it and calls SetData. SetData stores the boss as GuildInfo.m_currentDef, fills the
 * details, rewards and model, and sets currentState from the copy progress. BeginCallBack and
 * UpdateState both read these values. Server updates arrive through the Guild_CopyUpdateState
 * event.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class UICopyFace : GameUnitBase
{
    /// <summary>
    /// Guards Init so the grid is built only once for each instance.
    /// </summary>
    private bool bInit = false;

    [SerializeField]
    protected UIPanel MonsterPanel;
    [SerializeField]
    protected UIGrid MonsterGrid;
    [SerializeField]
    protected GameObject MonsterChoose;
    [SerializeField]
    protected MonsterItem Monsteritem;
    [SerializeField]
    protected UILabel LevelValue;
    [SerializeField]
    protected UILabel NameValue;
    [SerializeField]
    protected UILabel FightValue;
    [SerializeField]
    protected UILabel CoinValue;
    [SerializeField]
    protected GameUnitBase ModelPos;
    [SerializeField]
    protected GameObject BeginBtn;
    [SerializeField]
    protected UILabel BeginBtnLabel;
    [SerializeField]
    protected GameObject Rule;
    [SerializeField]
    protected GameObject RuleTips;
    [SerializeField]
    protected UILabel RuleLabel;
    [SerializeField]
    protected GameObject Coin;
    [SerializeField]
    protected GameObject CoinSprite;
    [SerializeField]
    protected UILabel OpenLevel;
    [SerializeField]
    protected GameObject Kill;
    [SerializeField]
    protected GameObject m_ef;
    [SerializeField]
    protected List<GameObject> Rewards;

    private List<MonsterItem> mMonsterList = new List<MonsterItem>();
    /// <summary>
    /// The reward items parsed by the last SetData; reward slot clicks look them up by slot number.
    /// </summary>
    private List<Item> mRewardsItem = new List<Item>();

    /// <summary>
    /// Copy state for the shown boss, taken from m_copyInfo: 0 not started, 1 started, anything
    /// else finished; 0 when absent.
    /// </summary>
    private int currentState = 0;
    private GameObjectResourceCreater creart;
	// Use this for initialization
	void Start () {
        // Each reward slot shares one handler, which finds its slot from the object's name.
        for (int i = 0; i < Rewards.Count; i++)
        {
            UIEventListener.Get(Rewards[i]).onClick += RewardItemCallBack;
        }
        UIEventListener.Get(Rule).onClick += RuleCallBack;

        UIEventListener.Get(BeginBtn).onClick += BeginCallBack;
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.Guild_CopyUpdateState, UpdateState);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        bInit = false;
        mMonsterList.Clear();
        UIEventListener.Get(Rule).onClick -= RuleCallBack;
        for (int i = 0; i < Rewards.Count; i++)
        {
            UIEventListener.Get(Rewards[i]).onClick -= RewardItemCallBack;
        }
        UIEventListener.Get(BeginBtn).onClick -= BeginCallBack;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.Guild_CopyUpdateState, UpdateState);
    }

    public void OnShow()
    {
        // The flag is cleared on every show.
        SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe = false;
        if (!bInit)
        {
            Init();
        }
        else
        {
             
            mMonsterList.ForEach(x => {
                x.UpdateState();
            });
        }
        gameObject.SetActive(true);
 
        // Always selects the first entry, so the list must not be empty; the first entry is picked
        // even when it is hidden by the server level limit.
        MonsterItemCallBack(mMonsterList[0].gameObject);
    }

    public void OnHide()
    {
        // Clears the selected look on every entry, so the next OnShow can select again.
        mMonsterList.ForEach(x => {
            x.SetStateToFalse();
        });

        gameObject.SetActive(false);

    }

    void Init()
    {
        if (!bInit)
        {
            // Definition ids are taken as running from 1 to the number of definitions.
            for (int i = 1; i <= SingleInstance.SingleInstance<LeaguebossDefManager>.instance.data.Count; i++)
            {

                GameObject child = Instantiate(Monsteritem.gameObject) as GameObject;
                child.transform.parent = MonsterGrid.transform;
                child.transform.localPosition = Vector3.zero;
                child.SetActive(true);
                child.transform.localScale = Vector3.one;
                // The click handler gets the entry's root object, and MonsterItemCallBack reads
                // the MonsterItem from it.
                UIEventListener.Get(child).onClick += MonsterItemCallBack;
                MonsterItem item = child.GetComponent<MonsterItem>();
                item.SetData(i);
                mMonsterList.Add(item);

                // Bosses above the server level limit are built and listed but kept hidden.
                if (item.CurrentDef.m_copy_monster_level > SingleInstance.SingleInstance<Helpers>.instance.curServerLvLimit)
                {
                    child.SetActive(false);
                }
            }

            // Asks the grid to lay out the new children.
            MonsterGrid.repositionNow = true;
        }
        bInit = true;
    }

    /// <summary>
    /// 更新怪物挑战状态
    /// </summary>
    /// <param name="_id"></param>
    void UpdateState(int _id)
    {
        // Only an update for the boss now shown refreshes the detail pane; the entry's own state
        // is refreshed on the next OnShow.
        if (_id.Equals(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_id))
        {
            MonsterItem t = mMonsterList.Find(x => { return x.ID.Equals(_id); });
            if (t != null)
            {
                SetData(t.CurrentDef);
            }
        }
    }

    
    void MonsterItemCallBack(GameObject sender)
    {
        MonsterItem item = sender.GetComponent<MonsterItem>();
        if (item != null)
        {
            // Other entries are reset only when this entry was newly chosen, so clicking the
            // selected entry again does nothing to them.
            if (item.UpdateChoose(MonsterChoose))
            {
                mMonsterList.ForEach(x => {
                    if (x != item)
                    {
                        x.SetStateToFalse();
                    }
                });
            }
            // The details are rebuilt even on a repeat click, which also rebuilds the model.
            SetData(item.CurrentDef);
        }
    }

    void RewardItemCallBack(GameObject sender)
    {
        // Slot names are expected to look like Reward_N, with N counted from 1; for example,
        // Reward_3 gives index 2.
        if (sender.name.StartsWith("Reward"))
        {
            int index = int.Parse(sender.name.Split('_')[1])-1;
            // Slots with no parsed reward do nothing when clicked.
            if (index<mRewardsItem.Count)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, mRewardsItem[index], false);
            }
        }
    }

    void RuleCallBack(GameObject sender)
    {
        RuleTips.SetActive(true);
        string str = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900222);
        // The language text marks line breaks with the literal two characters /n.
        RuleLabel.text = str.Replace("/n", "\n");
    }
    void BeginCallBack(GameObject sender)
    {
        // A copy that has not been started: role 0 may not start it, and any cost is confirmed
        // first.
        if (currentState.Equals(0))
        {
            if(SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900227));
                return;
            }
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_copy_needcoin > 0)
            {
                string leftStr = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001);
                string rightStr = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002);
                // The left button confirms and sends the start request, and the right button only
                // closes the hint.
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HT_GuildCopyHint, string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900253), SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_copy_needcoin), rightStr, () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, leftStr, () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<GuildInfo>.instance.SendCopyLeague(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_id);
                });
                return;
            }
            // With no cost, the request is sent straight away; any hint still open is closed
            // first.
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            SingleInstance.SingleInstance<GuildInfo>.instance.SendCopyLeague(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_id);
        }
        else if(currentState.Equals(1))
        {
            // The copy is already started, so the button asks to enter it.
            SingleInstance.SingleInstance<GuildInfo>.instance.SendPreEnterCopyLeague(SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef.m_id);
        }
        else
        {
            // Any other state means the copy is finished, and the player is only told so.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900231));
        }
    }
    public void CloseRuleTipsCallBack()
    {
        RuleTips.SetActive(false);
        
    }

    void SetData(LeaguebossDef _def)
    {
        if (_def == null)
        {
            return;
        }
        // Stored globally because BeginCallBack and UpdateState act on this definition rather than
        // on a parameter.
        SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDef = _def;//当前挑战的怪物
        mRewardsItem.Clear();
            NameValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(_def.m_copy_monster_name);
            LevelValue.text = _def.m_copy_monster_level.ToString();
            // A locked boss hides the cost, shows the opening level and disables the button.
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_level < _def.m_opencopy_level)
            {
                Coin.SetActive(false);
                CoinSprite.SetActive(false);
                CoinValue.gameObject.SetActive(false);
                OpenLevel.gameObject.SetActive(true);
                OpenLevel.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900252), _def.m_opencopy_level);
                BeginBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "1button_fuhuo";
                BeginBtn.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {

                Coin.SetActive(true);
                CoinSprite.SetActive(true);
                CoinValue.gameObject.SetActive(true);
                OpenLevel.gameObject.SetActive(false);
                // With no cost, the coin display is hidden again after being shown just above.
                if (_def.m_copy_needcoin > 0)
                {
                    CoinValue.text = _def.m_copy_needcoin.ToString();
                }
                else
                {
                    Coin.SetActive(false);
                    CoinSprite.SetActive(false);
                    CoinValue.gameObject.SetActive(false);

                }
                // Red when the guild fund is less than the cost; for example, a fund of 80 against
                // a cost of 100 shows red.
                if (SingleInstance.SingleInstance<GuildInfo>.instance.m_fund >= _def.m_copy_needcoin)
                {
                    CoinValue.color = Color.white;
                }
                else
                {
                    CoinValue.color = Color.red;
                }
                BeginBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "1button_lv";
                BeginBtn.GetComponent<UIButton>().isEnabled = true;
            }
            FightValue.text = _def.m_copy_fight.ToString();

            // The highlight effect shows only for state 1 and is turned back on below.
            m_ef.SetActive(false);
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo.ContainsKey(_def.m_id))
        {
            // Kept for BeginCallBack, which branches on the same values.
            currentState = SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo[_def.m_id];
            Kill.SetActive(false);
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo[_def.m_id].Equals(0))
            {
                if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0))
                {
                    BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900250);
                }
                else
                {
                    BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(60103);
                }
            }
            else if (SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo[_def.m_id].Equals(1))
            {
                BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900228);
                m_ef.SetActive(true);
            }
            else
            {
                Kill.SetActive(true);
                BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900251);
            }
        }
        else
        {
            currentState = 0;
            Kill.SetActive(false);
            if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0))
            {
                BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900250);
            }
            else
            {
                BeginBtnLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(60103);
            }
        }

            string[] rewards = null;
            // The reward list depends on career: 1 reads the zs field, 2 the fs field and 3 the ds
            // field.
            int i = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career;
            switch (i)
            {
                case 1:
                    rewards = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(_def.m_copy_reward_zs);
                    break;
                case 3:
                    rewards = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(_def.m_copy_reward_ds);
                    break;
                case 2:
                    rewards = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(_def.m_copy_reward_fs);
                    break;
            }
            // Rewards beyond the number of slots are dropped.
            for (int j = 0; j < rewards.Length; j++)
            {
                if (j < Rewards.Count)
                {
                    // Each entry is read as id,count; for example, "1001,5" gives an item with id
                    // 1001 and count 5. An entry that fails to parse is skipped.
                    string[] item = rewards[j].Split(',');
                    int id = 0;
                    int count = 0;
                    bool bs = int.TryParse(item[0], out id);
                    bool bn = int.TryParse(item[1], out count);
                    if (bs && bn)
                    {
                        Item itm = new Item(id, count);
                        mRewardsItem.Add(itm);
                        Rewards[j].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = itm.Icon;
                        Rewards[j].transform.FindChild("Quality").GetComponent<UISprite>().spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(itm.Quality);
                        Rewards[j].transform.FindChild("Num").GetComponent<UILabel>().text = itm.number.ToString();
                    }
                }
            }

        //异步加载怪物资源
            ModelPos.transform.localScale = new Vector3((float)_def.m_copy_monster_scale, (float)_def.m_copy_monster_scale, (float)_def.m_copy_monster_scale);
            // The old model is destroyed at once, so the new one loaded below becomes child 0.
            if (ModelPos.transform.childCount > 0 && ModelPos.transform.GetChild(0) != null)
            {
                DestroyImmediate(ModelPos.transform.GetChild(0).gameObject);
            }
            // The creater is given Create and CreateAction as callbacks for building and finishing
            // the load.
            creart = new GameObjectResourceCreater(_def.m_copy_monster_modelname, ModelPos, Create, CreateAction);
    }
        
    /// <summary>
    /// Handed to the creater as its create callback; it needs creart to be set, which SetData does
    /// first.
    /// </summary>
    void Create()
    {
        creart.Create();
    }

    void CreateAction(bool b)
    {
        if (b)
        {
            // On success the model's own scale is reset, so its size comes only from the ModelPos
            // scale set in SetData.
            if (ModelPos.transform.childCount > 0 && ModelPos.transform.GetChild(0) != null)
            {
                ModelPos.transform.GetChild(0).localScale = Vector3.one;
            }
            // Puts ModelPos on the UI layer, so the model is drawn with the interface.
            UICommon.UICommonMethod.SetLayer(ModelPos.gameObject, LayerMask.NameToLayer("UI"));
        }
    }
}
