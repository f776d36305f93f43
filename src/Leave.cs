/*
 * Provides the leave button on instanced maps: OnOpen picks a leave routine from the current map
 * type, ButtonOnClick runs it, and each routine opens a two-button confirmation hint. Each confirm
 * callback sends c2gs_pre_leave_copy_map to the map server. The tower routine also resets tower
 * state and closes the tower result panels. OnClose clears the chosen routine and hides the
 * object, and Awake hides it so it stays invisible until OnOpen.
 */
using UnityEngine;
using ProtoNetWorkMessage;

/// <summary>
/// 离开.
/// </summary>
public class Leave : MonoBehaviour
{
	/// <summary>
	/// 离开操作.
	/// </summary>
	System.Action m_action;

	/// <summary>
	/// 界面初始化.
	/// </summary>
	void Awake ()
	{
		// Starts hidden; only OnOpen shows it.
		this.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// 打开.
	/// </summary>
	public void OnOpen ()
	{
		// The routine is fixed at open time from the map type then current, so one object serves
		// every activity map; Tower and TeamTower share Purgatory, and any other type stores null
		// so the button does nothing.
		switch (SceneHelper.s_currentMapType) {
		case CommonEnum.Map_Type.Tower:
			m_action = Purgatory;
			break;
		case CommonEnum.Map_Type.Feast:
			m_action = Feast;
			break;
		case CommonEnum.Map_Type.Fam:
			m_action = Fam;
			break;
		case CommonEnum.Map_Type.KungFu:
			m_action = KungFu;
			break;
		case CommonEnum.Map_Type.SandCityWar:
			m_action = SandCityWar;
			break;
		case CommonEnum.Map_Type.ExorciseDemons:
			m_action = ExorciseDemons;
			break;
		case CommonEnum.Map_Type.BraveTrials:
			m_action = BraveTrials;
			break;
		case CommonEnum.Map_Type.FamTreasure:
			m_action = FamTreasure;
			break;
		case CommonEnum.Map_Type.TeamTower:
			m_action = Purgatory;
			break;
		default:
			m_action = null;
			break;
		}
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// 关闭.
	/// </summary>
	public void OnClose ()
	{
		// With the routine cleared, a click that arrives after closing does nothing.
		m_action = null;
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// 离开炼狱.
	/// </summary>
	void Purgatory ()
	{
		// The first button only closes the hint; the second closes it and carries out the leave.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (70311), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
			SingleInstance<UIManager>.instance.CloseUI<UIPurgatorySuccess> (PanelShowStyle.Nomal);
			// The map type is read again when confirm is pressed, to pick which unloading
			// lifecycle the tower manager moves to; other types change nothing here.
			switch (SceneHelper.s_currentMapType) {
			case CommonEnum.Map_Type.Tower:
				SingleInstance<EndlessPurgatoryManager>.instance.SetMapLifecycle (MapLifecycle_Type.NoramlUnLoading);
				break;
			case CommonEnum.Map_Type.TeamTower:
				SingleInstance<EndlessPurgatoryManager>.instance.SetMapLifecycle (MapLifecycle_Type.TeamUnLoading);
				break;
			}
			// 关闭自动战斗
			SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight (false, 15f);
			SingleInstance<TimeTaskManager>.instance.RemoveTask (SingleInstance<EndlessPurgatoryManager>.instance.delay);
			SingleInstance<UIManager>.instance.CloseUI<UIPurgatorySuccess> (PanelShowStyle.Nomal);
			SingleInstance<UIManager>.instance.CloseUI<UIPurgatoryFail> (PanelShowStyle.Nomal);
		});
	}

	/// <summary>
	/// 离开盛宴.
	/// </summary>
	void Feast ()
	{
		// Same confirm pattern as the tower routine, but only the pre-leave request is sent and no
		// local state changes.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (730018), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}

	/// <summary>
	/// 离开世界BOSS
	/// </summary>
	void Fam ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (900247), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}

	/// <summary>
	/// 离开比武.
	/// </summary>
	void KungFu ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (730027), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}
	
	/// <summary>
	/// 离开铁血沙城.
	/// </summary>
	void SandCityWar ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (901304), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}
	
	/// <summary>
	/// 离开捉妖.
	/// </summary>
	void ExorciseDemons ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (901403), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}
	
	/// <summary>
	/// 离开奇闻试炼.
	/// </summary>
	void BraveTrials ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (901404), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}
	
	/// <summary>
	/// 离开门派珍宝.
	/// </summary>
	void FamTreasure ()
	{
		// Differs from Feast only in the prompt text.
		SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, Helpers.Language (901405), Helpers.Language (70002), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
		}, Helpers.Language (70001), () => {
			SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
			c2gs_pre_leave_copy_map c = new c2gs_pre_leave_copy_map ();
			SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_pre_leave_copy_map);
		});
	}
	
	/// <summary>
	/// 按钮响应.
	/// </summary>
	public void ButtonOnClick ()
	{
		// The routine is null when the map type had none or the panel was closed.
		if (m_action != null)
			m_action ();
	}
}
