/*
 * Drives a two-column dreamland panel. A DreamlandShow event restarts a coroutine that fills the
 * left list from DreamlandDefManager and selects one entry. Each DreamlandOnClick event makes the
 * clicked button current and redraws the right side with its text, its reward props and a go
 * button coloured by whether the player meets its VIP and level needs. m_current is the state that
 * the refresh, click and go methods share. The go path sends a copy-map enter request, or asks
 * first when the player's VIP is too low; the recharge branch stores the map id in
 * UIDreamland.dreamlandId so the next fill reselects that entry.
 */
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class DreamlandPanel : MonoBehaviour
{
    [SerializeField] private UILabel m_title;
    [SerializeField] private UIPanel m_panel;
    [SerializeField] private UIGrid m_gridButton;
    [SerializeField] private List<DreamlandButton> m_dreamlandButton;
    [SerializeField] private UILabel m_content;
    [SerializeField] private UILabel m_tips;
    [SerializeField] private List<Prop> m_prop;
    [SerializeField] private UILabel m_gotoText;
    [SerializeField] private UIGrid m_gridProp;
    [SerializeField] private SpriteArray m_spriteArray;
    [SerializeField] private UIButton m_button;

    /// <summary>
    /// Button whose entry fills the right side; it is null until the first selection and changes
    /// only through ActivityButtonOnClick or the resets in RefreshLeft.
    /// </summary>
    private DreamlandButton m_current;

    /// <summary>
    /// Sets the fixed localized labels and subscribes to the show and click events; OnDestroy
    /// removes the same two handlers, so the two lists must stay matched.
    /// </summary>
    private void Awake()
    {
        m_title.text = Helpers.Language(401150);
        m_tips.text = Helpers.Language(900225);
        m_gotoText.text = Helpers.Language(30087);

        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.DreamlandShow, Show);
        SingleInstance<UIEventManager>.instance.AddEvent<DreamlandButton>(UIEventEnum.DreamlandOnClick, ActivityButtonOnClick);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.DreamlandShow, Show);
        SingleInstance<UIEventManager>.instance.RemoveEvent<DreamlandButton>(UIEventEnum.DreamlandOnClick, ActivityButtonOnClick);
    }

    /// <summary>
    /// Restarts the left-list fill and scrolls the panel back to the top; stopping by name first
    /// keeps two fills from running side by side, and resetting the spring target keeps an active
    /// SpringPanel from pulling the view back to an old position.
    /// </summary>
    private void Show()
    {
        StopCoroutine("RefreshLeft");
        StartCoroutine("RefreshLeft");

        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;

        var sp = m_panel.GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.target = Vector3.zero;
        }
    }

    /// <summary>
    /// Fills the buttons from all dreamland definitions, one every 0.05 seconds, and selects the
    /// entry whose map id is UIDreamland.dreamlandId, or the first entry when that id is 0.
    /// </summary>
    private IEnumerator RefreshLeft()
    {
        var list = new List<DreamlandDef>(SingleInstance<DreamlandDefManager>.instance.data.Values);

        Helpers.Constitute(ref m_dreamlandButton, list.Count, true);

        m_gridButton.Reposition();
        for (int i = 0; i < m_dreamlandButton.Count; i++)
        {
            m_dreamlandButton[i].UnInit();
        }

        var id = UIDreamland.dreamlandId;
        // The requested id is used up here, so a later show without a new request falls back to
        // the first entry.
        UIDreamland.dreamlandId = 0;

        for (int i = 0; i < m_dreamlandButton.Count; i++)
        {
            // Entries whose minimum level is above the server level cap are left uninitialised and
            // are not selected.
            if (list[i].m_minlevel > SingleInstance<Helpers>.instance.curServerLvLimit) continue;
            if (i < list.Count)
            {
                m_dreamlandButton[i].Init(list[i]);
            }

            if (id > 0)
            {
                if (list[i].m_mapid == id)
                {
                    // Cleared first so that ActivityButtonOnClick, if reached, finds no earlier
                    // button to return to normal.
                    m_current = null;
                    m_dreamlandButton[i].ButtonOnClick();

                    // Scrolls just far enough that the selected row's bottom edge meets the bottom
                    // of the view: with cellHeight 100, i 4 and a view 300 high, the offset is 500
                    // - 300 = 200; for i 1 it is -100, which clamps to 0 because that row is
                    // already in view.
                    var offsetY = m_gridButton.cellHeight*(i + 1) - m_panel.GetViewSize().y;
                    offsetY = offsetY > 0 ? offsetY : 0;

                    m_panel.transform.localPosition = Vector3.up*offsetY;
                    // Position and clip offset move by the same amount in opposite directions, so
                    // the clip region stays in place while the content shifts.
                    m_panel.clipOffset = Vector3.down*offsetY;

                    var sp = m_panel.GetComponent<SpringPanel>();
                    if (sp != null)
                    {
                        sp.target = Vector3.up*offsetY;
                    }
                }
            }
            else if (i == 0)
            {
                m_current = null;
                m_dreamlandButton[0].ButtonOnClick();
            }

            // Waiting inside the loop spreads the fill over several frames; ten buttons take about
            // half a second.
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Redraws the right side from m_current and does nothing when there is no current button or it
    /// has no data.
    /// </summary>
    private void RefreshRight()
    {
        if (m_current != null && m_current.data != null)
        {
            // The localized text stores line breaks as the two characters /n, which are turned
            // into real newlines here.
            m_content.text = Helpers.Language(m_current.data.m_info).Replace("/n", "\n");

            // m_items is a list of prop ids split on either ',' or ';', and each id is shown with
            // count 1, so "101,102;103" gives three props; every piece must be an integer, because
            // int.Parse throws otherwise.
            var str = m_current.data.m_items.Split(',', ';');
            var prop = new List<PropData>();
            for (int j = 0; j < str.Length; j++)
            {
                prop.Add(new PropData(int.Parse(str[j]), 1, false));
            }

            Helpers.Constitute(ref m_prop, prop.Count, false);
            // Slots beyond the new prop count are reset so that props from the previous entry do
            // not stay on screen.
            for (int i = 0; i < m_prop.Count; i++)
            {
                if (i < prop.Count)
                {
                    m_prop[i].Set(prop[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }

            m_gridProp.Reposition();
            // The button is green only when both the VIP and the level requirement are met;
            // failing either one gives red.
            m_button.normalSprite = m_current.data.m_vip <= Helpers.playerData.m_info.m_vipLevel && m_current.data.m_level <= Helpers.playerData.m_info.m_level
                ? m_spriteArray[UIDailyActivitySprite.ButtonGreen]
                : m_spriteArray[UIDailyActivitySprite.ButtonRed];
        }
    }

    #region 按钮点击方法
    /// <summary>
    /// Returns the old selection to normal and marks the clicked button disabled before redrawing,
    /// so the selected look moves from the old button to the new one.
    /// </summary>
    private void ActivityButtonOnClick(DreamlandButton button)
    {
        if (m_current != null)
        {
            m_current.Normal();
        }

        m_current = button;
        m_current.Disabled();

        RefreshRight();
    }
    #endregion

    #region 控件点击方法
    /// <summary>
    /// When the player's VIP level is below the entry's, a hint is shown first; otherwise the
    /// request is sent at once. The hint's lambdas read m_current when pressed, not when the hint
    /// opens.
    /// </summary>
    public void GotoOnClick()
    {
        if (m_current != null && m_current.data != null )
        {
            if (m_current.data.m_vip > Helpers.playerData.m_info.m_vipLevel)
            {
                // Not enough gold: the hint's second button closes both panels, opens recharge
                // with UIDreamland's type name, and saves the map id so that the next fill
                // reselects this entry.
                if(m_current.data.m_gold > Helpers.playerData.m_gold)
                {
                    string content = string.Format(Helpers.Language(100048), m_current.data.m_gold, m_current.data.m_vip);
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.CountPack, content, Helpers.Language(70002), () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, Helpers.Language(70339), () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        SingleInstance<UIManager>.instance.CloseUI<UIDreamland>(PanelShowStyle.Nomal);
                        SingleInstance<Helpers>.instance.OpenRecharge(typeof(UIDreamland).ToString());
                        UIDreamland.dreamlandId = m_current.data.m_mapid;
                    });
                }
                else
                {
                    // Enough gold: the second button confirms and enters. Both hint texts take the
                    // gold cost and then the VIP level as format arguments.
                    string content = string.Format(Helpers.Language(100049), m_current.data.m_gold, m_current.data.m_vip);
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.CountPack, content, Helpers.Language(70002), () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, Helpers.Language(70001), () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        Goto();
                    });
                }
            }
            else
            {
                Goto();
            }
        }
    }

    /// <summary>
    /// Sends the pre-enter request for the current entry's copy and then closes the panel;
    /// m_current must be set, which both callers check.
    /// </summary>
    private void Goto()
    {
        ProtoNetWorkMessage.c2gs_pre_enter_copy_map req = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
        req.copy_id = m_current.data.m_copyid;
        req.enter_type = 5;
        SingleInstance<MapServer>.instance.Send(req, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
        this.ExitOnClick();
    }

    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.Close<UIDreamland>(PanelShowStyle.Nomal);
    }
    #endregion
}
