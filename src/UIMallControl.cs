/*
 * Drives the mall window. On Mall_Open it shows the tab buttons that have goods, picks a tab and
 * clicks it; on Mall_SeleteButtonClick it switches between the DayNode view and the shared
 * UIGoldNode list used by the other tabs. Gold and bound gold labels are filled in Awake and again
 * on every MainPlayerMoneyChange. All three handlers are registered in Awake and removed in
 * OnDestroy. Close clears MallManager.b_openMall before asking UIManager to close UIMall.
 */
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class UIMallControl : MonoBehaviour
{
    #region 成员字段

    [SerializeField] private DayNode m_day;
    [SerializeField] private UIGoldNode m_gold;
	/// <summary>
	/// Extra part of the window, shown together with the UIGoldNode list and hidden with the
	/// DayNode view.
	/// </summary>
	[SerializeField] private GameObject m_other;

    [SerializeField] private DayButton m_dayButton;
    [SerializeField] private GoldButton m_goldButton;
    [SerializeField] private PointButton m_pointButton;
    [SerializeField] private DrugButton m_drugButton;
    [SerializeField] private GemsButton m_gemsButton;

    [SerializeField] private UIMallInfo m_info;

    [SerializeField] private UILabel m_goldNum;
    [SerializeField] private UILabel m_bindGoldNum;

	/// <summary>
	/// Second pair of currency labels, filled with the same values as m_goldNum and m_bindGoldNum.
	/// </summary>
	[SerializeField] private UILabel m_goldNumD;
    [SerializeField] private UILabel m_bindGoldNumD;

    [SerializeField] private GameObject m_buyPanel;

    [SerializeField] private GameObject m_tips;
    [SerializeField] private UILabel m_tipBtn;

    [SerializeField]
    private UIGrid m_grid;


	#endregion

	#region 生命周期


	void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<MallType>(UIEventEnum.Mall_Open, Open);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.Mall_SeleteButtonClick, Ref);

        // InitData ignores its PlayerData argument and reads both amounts through UIHelper.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, this.InitData);

        // Clicking m_tips runs OpenTips, which fills the tip text again each time.
        UIEventListener.Get(m_tips).onClick = OpenTips;

        // Fills the labels now rather than waiting for the first money change event.
        InitData(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);

        m_tips.SetActive(false);
        // [u] and [/u] are NGUI underline tags around the text of language entry 930042.
        m_tipBtn.text = "[u]"+Helpers.Language(930042)+"[/u]";

    }

    private void InitData(PlayerData data)
    {
        m_goldNum.text = UIHelper.GetGold();
        m_bindGoldNum.text = UIHelper.GetBindGold();

		m_goldNumD.text = UIHelper.GetGold();
		m_bindGoldNumD.text = UIHelper.GetBindGold();
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, this.InitData);

        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<MallType>(UIEventEnum.Mall_Open, Open);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.Mall_SeleteButtonClick, Ref);
    } 
    #endregion

    #region 显示方法


        /// <summary>
        /// 打开，初始化按钮
        /// </summary>
        private void Open(MallType type)
        {
            // Each tab button is shown only when MallManager returns a non-empty list for its
            // type. defaultType starts at Day and moves on to Gold, Gems, Drug and finally Point
            // each time the current type has no items, e.g. Day empty and Gold filled gives Gold;
            // Point is chosen whenever the four before it are empty.
            var defaultType = MallType.Day;

            //精华商店处理
            var items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Day);
            m_dayButton.gameObject.SetActive(items != null && items.Count > 0);
            defaultType = (items == null || items.Count <= 0) ? MallType.Gold : MallType.Day;

            items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Gold);
            m_goldButton.gameObject.SetActive(items != null && items.Count > 0);
            if (defaultType == MallType.Gold)
            {
                defaultType = (items == null || items.Count <= 0) ? MallType.Gems : MallType.Gold;
            }

            items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Gems);
            m_gemsButton.gameObject.SetActive(items != null && items.Count > 0);
            if (defaultType == MallType.Gems)
            {
                defaultType = (items == null || items.Count <= 0) ? MallType.Drug : MallType.Gems;
            }

            items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Drug);
            m_drugButton.gameObject.SetActive(items != null && items.Count > 0);
            if (defaultType == MallType.Drug)
            {
                defaultType = (items == null || items.Count <= 0) ? MallType.Point : MallType.Drug;
            }

            //特权商店处理
            items = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Point);
            m_pointButton.gameObject.SetActive(items != null && items.Count > 0);



            //按钮大小重新排列，
            m_grid.repositionNow = true;

            //按钮打开默认状态
            var mark = false;
            // The requested type is tried first. Only the Day case checks that its button is
            // visible, so a Day request with no day goods leaves mark false.
            switch (type)
            {
                case MallType.Day:
                    {
                        if (m_dayButton.gameObject.activeSelf)
                        {
                            m_dayButton.Click();
                            mark = true;
                        }
                    }
                    break;
                case MallType.Gold:
                    {
                        m_goldButton.Click();
                        mark = true;
                    }
                    break;
                case MallType.Drug:
                    {
                        m_drugButton.Click();
                        mark = true;
                    }
                    break;
                case MallType.Gems:
                    {
                        m_gemsButton.Click();
                        mark = true;
                    }
                    break;
                case MallType.Point:
                    {
                        m_pointButton.Click();
                        mark = true;
                    }
                    break;
            }
            // Falls back to the defaultType worked out above when the requested tab was not
            // clicked.
            if (!mark)
            {
                switch (defaultType)
                {
                    case MallType.Day:
                        {
                            if (m_dayButton.gameObject.activeSelf)
                            {
                                m_dayButton.Click();
                                mark = true;
                            }
                        }
                        break;
                    case MallType.Gold:
                        {
                            m_goldButton.Click();
                            mark = true;
                        }
                        break;
                    case MallType.Drug:
                        {
                            m_drugButton.Click();
                            mark = true;
                        }
                        break;
                    case MallType.Gems:
                        {
                            m_gemsButton.Click();
                            mark = true;
                        }
                        break;
                    case MallType.Point:
                        {
                            m_pointButton.Click();
                            mark = true;
                        }
                        break;
                }
            }
            // Each open starts with the buy panel closed, whichever tab was clicked.
            m_buyPanel.SetActive(false);
        }

        /// <summary>
        /// 根据不同分类，显示获取不同逻辑页面
        /// </summary>
        private void Ref(int i)
        {
            // i comes from the Mall_SeleteButtonClick event: 1 shows the DayNode view, 2 to 5 fill
            // the shared UIGoldNode list with GetMallItem(i), and any other value changes nothing.
            switch (i)
            {
                case 1:
                    m_day.gameObject.SetActive(true);
                    m_gold.gameObject.SetActive(false);
					m_other.SetActive(false);
                    MallData[] rData = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem((int)MallType.Day).ToArray();
                    m_day.SetMallData(rData);
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    {
                        m_day.gameObject.SetActive(false);
                        m_gold.gameObject.SetActive(true);
						m_other.SetActive(true);
						var data = SingleInstance.SingleInstance<MallManager>.instance.GetMallItem(i);
                        // A null or empty result still goes through SetList, as an empty list with
                        // a count of zero.
                        if (data == null || data.Count == 0)
                        {
                            m_gold.SetList(new List<MallData>());
                        }
                        else
                        {
                            m_gold.SetList(data);
                        }
                    }
                    break;
            }
        }

        //打开Tips
        public void OpenTips(GameObject go)
        {
            m_tips.SetActive(true);
            // The language text holds line breaks as the two characters /n, which are replaced
            // with real newlines; the target label is the first UILabel under the child named
            // GameObject.
            m_tips.transform.FindChild("GameObject").GetComponentInChildren<UILabel>().text = Helpers.Language(930041).Replace("/n", "\n");
        }

        public void CloseTips()
        {
            m_tips.SetActive(false);
        }
        #endregion
    


    #region 功能按钮

    public void Close()
    {
        SingleInstance.SingleInstance<MallManager>.instance.b_openMall = false;
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIMall>();
    }
    #endregion
}
