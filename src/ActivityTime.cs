/*
 * Shows one activity button for whichever of its configured activity types has notice data in
 * ActivityManager, and keeps its time label current. Awake subscribes ActivityNotice to four
 * notice events, Start calls it once and OnDestroy unsubscribes. ActivityNotice stores the record
 * in m_data, picks the button sprite and hides the object when there is no record. Update and
 * ButtonOnClick then read m_data's state and type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityTime : MonoBehaviour
{
    [SerializeField]
    private UITable m_grid;

    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private UISprite m_sprite;

    [SerializeField]
    private UIJumpLabel m_time;

    /// <summary>
    /// Activity types this button can represent. Events for any other type are ignored, and Start
    /// falls back to the first entry, so the list must hold at least one.
    /// </summary>
    [SerializeField]
    private List<Activity_Type> m_type;

    [SerializeField]
    private SpriteArray m_array;

    /// <summary>
    /// Notice record for the shown activity, replaced on each accepted ActivityNotice call. Null
    /// means there is nothing to show, and the object is deactivated.
    /// </summary>
    private ActivityDataBase m_data;

    private void Awake()
    {
        // All four events go to one handler, which re-reads the notice table rather than relying
        // on which event fired.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Activity_Type>(UIEventEnum.ActivityWillOpenNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Activity_Type>(UIEventEnum.ActivityOpenNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Activity_Type>(UIEventEnum.ActivityCloseNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Activity_Type>(UIEventEnum.ActivityNoticeClose, new System.Action<Activity_Type>(ActivityNotice));
    }

    // Use this for initialization
    private void Start()
    {
        // This is the default when no configured type has a non-null notice entry. ActivityNotice
        // then finds no record, or a null one, and hides the object.
        Activity_Type type = this.m_type[0];
        // Takes the first configured type, in the dictionary's enumeration order, whose notice
        // value is non-null.
        foreach (var item in SingleInstance.SingleInstance<ActivityManager>.instance.notice)
        {
            if (item.Value != null && this.m_type.Contains(item.Key))
            {
                type = item.Key;
                break;
            }
        }

        ActivityNotice(type);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Activity_Type>(UIEventEnum.ActivityWillOpenNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Activity_Type>(UIEventEnum.ActivityOpenNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Activity_Type>(UIEventEnum.ActivityCloseNotice, new System.Action<Activity_Type>(ActivityNotice));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Activity_Type>(UIEventEnum.ActivityNoticeClose, new System.Action<Activity_Type>(ActivityNotice));
    }

    private void ActivityNotice(Activity_Type type)
    {
        if (!this.m_type.Contains(type))
            return;

        // A missing key and a stored null both leave m_data null.
        this.m_data = !SingleInstance.SingleInstance<ActivityManager>.instance.notice.ContainsKey(type) ? null : SingleInstance.SingleInstance<ActivityManager>.instance.notice[type];
        if (this.m_data != null)
        {
            // The sprite is chosen from the record's own type, not the event argument. Exchange
            // keeps whatever sprite the button already has.
            switch (this.m_data.type)
            {
                case Activity_Type.SandCityWar:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.SandCityWar];
                    break;
                case Activity_Type.Exchange:
                    break;
                case Activity_Type.ExorciseDemons:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.ExorciseDemons];
                    break;
                case Activity_Type.BraveTrials:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.BraveTrials];
                    break;
                case Activity_Type.Feast:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.Feast];
                    break;
                case Activity_Type.Fam:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.Fam];
                    break;
                case Activity_Type.MonsterSiege:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.MonsterSiege];
                    break;
                case Activity_Type.KungFu:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.KungFu];
                    break;
                case Activity_Type.FamTreasure:
                    this.m_button.normalSprite = this.m_array[DailyActivitySprite.FamTreasure];
                    break;
            }

            this.m_sprite.MakePixelPerfect();
        }
        // Hiding the object also stops Update. bJump is cleared so that Update's Open branch,
        // which checks it, sets the label again. The table is asked to lay out again because this
        // entry may have appeared or vanished.
        this.gameObject.SetActive(this.m_data != null);
        m_time.bJump = false;
        m_grid.repositionNow = true;
    }

    private void Update()
    {
        // Open shows a fixed text, passing true to SetText, only while bJump is false. Close
        // counts down to the daily activity's startTime.
        if (this.m_data != null)
            switch (this.m_data.state)
            {
                case ActivityState_Type.Open:
                    if (!m_time.bJump)
                        this.m_time.SetText(Helpers.Language(10066), true);
                    break;
                case ActivityState_Type.Close:
                    DailyActivityDataBase dailyActivityDataBase = this.m_data as DailyActivityDataBase;
                    // Seconds left until start, clamped at zero; records that are not
                    // DailyActivityDataBase show 0. Example: startTime 1000 and server time 875
                    // give 125 seconds, formatted as 2 and 5. The literal "/n" in the localized
                    // text becomes a real line break.
                    int second = dailyActivityDataBase == null ? 0 : (dailyActivityDataBase.startTime - (int)Helpers.serverTime);
                    second = second <= 0 ? 0 : second;
                    string str = string.Format(Helpers.Language(900238), second / 60, second % 60).Replace("/n", "\n");
                    this.m_time.SetText(str, false);
                    break;
            }
    }

    public void ButtonOnClick()
    {
        // Outside the world map, only a message is raised.
        if (SceneHelper.s_currentMapType != CommonEnum.Map_Type.World_Map)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(10067));
            return;
        }
        // m_data is not null-checked here. ActivityNotice hides this object whenever m_data is
        // null.
        if (this.m_data.state == ActivityState_Type.Open)
        {
            // UI state is cleared before any branch, including types with no case such as
            // Exchange, where nothing further happens.
            SingleInstance.SingleInstance<UIManager>.instance.ClearState();
            switch (this.m_data.type)
            {
                case Activity_Type.SandCityWar:
                    // The guild UI opens with command "4" only when the guild function is unlocked
                    // and the camp ID is non-zero. Otherwise the unlock requirement is shown, or,
                    // if the function is unlocked but the camp ID is 0, a message.
                    if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun)
                        && SingleInstance.SingleInstance<CampManager>.instance.m_campID != 0)
                    {
                        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal).SetCommand("4");
                    }
                    else if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun))
                    {
                        SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Guild_Fun);
                    }
                    else if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 0)
                    {
                        string content = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70180);
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, content);
                    }
                    
                    break;
                case Activity_Type.ExorciseDemons:
                case Activity_Type.BraveTrials:
                case Activity_Type.Feast:
                case Activity_Type.Fam:
                case Activity_Type.MonsterSiege:
                case Activity_Type.KungFu:
                case Activity_Type.FamTreasure:
                    SingleInstance.SingleInstance<ActivityManager>.instance.SkipToDailyActivity(this.m_data);
                    break;
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(900246));
        }
    }
}
