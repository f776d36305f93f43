/*
 * Drives the endless tower panel: it shows one floor at a time from EndlessPurgatoryManager's
 * shared state, lets the player step between floors, buy a bonus, sweep, reset, buy extra attempts
 * or enter a fight, and switches between the single-player and team views. Awake subscribes
 * handlers to UIEventManager events and OnDestroy removes the same set. Init arrives as an event,
 * picks the view and, for the normal view, sets the displayed floor before Refresh redraws it.
 * Button handlers open a UICommonHint dialog, post a message, or send a request through MapServer,
 * and the matching success or fail events update the labels afterwards. The manager's layer field
 * is the floor cursor that navigation, Refresh and sweep results read and write.
 */
using UnityEngine;
using SingleInstance;
using BinaryEditor;

public class EndlessPurgatory : MonoBehaviour {
	[SerializeField]
	private UILabel m_layerNumber;//地狱层数
	[SerializeField]
	private UILabel m_bossName;//boss名字
	[SerializeField]
	private UILabel m_bossLevel;//boss等级
	[SerializeField]
	private UILabel m_fightingText;//战力提升提示
	[SerializeField]
	private UILabel m_fightingLabel;//战力提升
	[SerializeField]
	private UILabel m_reward;//获得提示
	[SerializeField]
	private UILabel m_ruleText;//规则提示
	[SerializeField]
	private UILabel m_ruleLabel;//规则提示
	[SerializeField]
	private UILabel m_plusText;//当前加成提示
	[SerializeField]
	private UILabel m_plusLabel;//当前加成
	[SerializeField]
	private UILabel m_spend;//花费
	[SerializeField]
	private UILabel m_sureSpend;//确定购买花费
	[SerializeField]
	private UILabel m_historyMaxLayerText;//历史最高层数提示
	[SerializeField]
	private UILabel m_historyMaxLayerLabel;//历史最高层数
	[SerializeField]
	private UILabel m_currentLayerText;//今日最高通关层数提示
	[SerializeField]
	private UILabel m_currentLayerLabel;//今日最高通关层数
	[SerializeField]
	private UILabel m_surplusText;//剩余挑战次数提示
	[SerializeField]
	private UILabel m_surplusLabel;//剩余挑战次数
	[SerializeField]
	private UILabel m_sweeps;//扫荡
	[SerializeField]
	private UILabel m_dekaron;//单挑
	[SerializeField]
	private UIButton m_sureBuyButton;
	/// <summary>
	/// Previous-floor arrow; Refresh hides it on floor 1, and m_next below is hidden on the last
	/// floor, matching the bounds kept by LastOnClick and NextOnClick.
	/// </summary>
	[SerializeField]
	private UnityEngine.GameObject m_last;
	[SerializeField]
	private UnityEngine.GameObject m_next;
	[SerializeField]
	private UIButton m_sweepsButton;
	[SerializeField]
	private UIButton m_dekaronButton;
	/// <summary>
	/// Reward slots filled in order from the shown floor's prop list; slots beyond that list's
	/// count are reset, so they don't keep an earlier floor's items.
	/// </summary>
	[SerializeField]
	private Prop[] m_prop;
	[SerializeField]
	private UIGrid m_grid;
	[SerializeField]
	private UISprite m_sprite;
	/// <summary>
	/// Shown by Refresh when the displayed floor is at or below the historical maximum maxLayer.
	/// </summary>
	[SerializeField]
	private UnityEngine.GameObject m_pass;
	[SerializeField]
	private UIButton m_normalButton;
	[SerializeField]
	private UILabel m_normalButtonLabel;
	[SerializeField]
	private UnityEngine.GameObject m_normalContent;
	[SerializeField]
	private UIButton m_teamButton;
	[SerializeField]
	private UILabel m_teamButtonLabel;
	/// <summary>
	/// Team view; tab switching calls its Show and Hide instead of SetActive.
	/// </summary>
	[SerializeField]
	private TeamEndlessPurgatory m_teamContent;


	/// <summary>
	/// Tab label colours: the selected tab's button is disabled and takes m_disabledColor, the
	/// other tab takes m_normalColor.
	/// </summary>
	[SerializeField]
	private Color m_normalColor = Color.white;
	[SerializeField]
	private Color m_disabledColor = Color.white;
	private void Awake(){
		//UI事件注册
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryInit,Init);
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryPlusSuccess,PlusSuccess);
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryPlusFail,PlusFail);
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryBuyTimeSuccess,BuyTimeSuccess);
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryBuyTimeFail,BuyTimeFail);
		UIEventManager.instance.AddEvent(UIEventEnum.PurgatorySweepSuccess,SweepsSuccess);
		// PurgatoryReset takes a bool payload, so it uses the generic overload and must be removed
		// through the same generic overload in OnDestroy.
		UIEventManager.instance.AddEvent<bool>(UIEventEnum.PurgatoryReset,PurgatoryReset);
	}

	private void Start(){
		//文字赋值
		m_fightingText.text = Helpers.Language(10034);
		// Places the value label right after its caption, offset by the caption's width, so the
		// pair reads as one line; the same placement repeats for each caption and value pair
		// below.
		m_fightingLabel.transform.localPosition = m_fightingText.transform.localPosition + m_fightingText.localSize.x * Vector3.right;//文本显示刷新
		m_reward.text = Helpers.Language(10036);
		m_ruleText.text = Helpers.Language(10031);
		m_ruleLabel.text = Helpers.Language(10032);
		// The localized rule text carries literal "/n" sequences, which are turned into real line
		// breaks here.
		m_ruleLabel.text = m_ruleLabel.text.Replace("/n","\n");
		m_plusText.text = Helpers.Language(10028);
		m_plusLabel.transform.localPosition = m_plusText.transform.localPosition + m_plusText.localSize.x * Vector3.right;//文本显示刷新
		m_sureSpend.text = Helpers.Language(10030);
		m_historyMaxLayerText.text = Helpers.Language(10026);
		m_historyMaxLayerLabel.transform.localPosition = m_historyMaxLayerText.transform.localPosition + m_historyMaxLayerText.localSize.x * Vector3.right;//文本显示刷新
		m_currentLayerText.text = Helpers.Language(10040);
		m_currentLayerLabel.transform.localPosition = m_currentLayerText.transform.localPosition + m_currentLayerText.localSize.x * Vector3.right;//文本显示刷新
		m_surplusText.text = Helpers.Language(10037);
		m_surplusLabel.transform.localPosition = m_surplusText.transform.localPosition + m_surplusText.localSize.x * Vector3.right;//文本显示刷新
		// Same choice Refresh makes: the second caption appears only when maxLayer > 0 and
		// currentLayer exceeds it, which is exactly when SweepsOnClick sends a reset instead of a
		// sweep.
		m_sweeps.text = EndlessPurgatoryManager.instance.maxLayer <= 0 || EndlessPurgatoryManager.instance.currentLayer <= EndlessPurgatoryManager.instance.maxLayer ? Helpers.Language (10038) : Helpers.Language(10203) ;
		m_dekaron.text = Helpers.Language(10039);
		m_normalButtonLabel.text = Helpers.Language(360009);
		m_teamButtonLabel.text = Helpers.Language(360001);
	}

	private void OnDestroy(){
		//UI事件卸载
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryInit,Init);
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryPlusSuccess,PlusSuccess);
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryPlusFail,PlusFail);
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryBuyTimeSuccess,BuyTimeSuccess);
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryBuyTimeFail,BuyTimeFail);
		UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatorySweepSuccess,SweepsSuccess);
		UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.PurgatoryReset,PurgatoryReset);
	}

	/// <summary>
	/// 初始化
	/// </summary>
	private void Init(){
		switch (EndlessPurgatoryManager.instance.purgatoryType) {
		case Purgatory_Type.Normal:
			// Clamps the shown floor to the last floor: with layers = 50 and currentLayer = 52 the
			// view opens on 50; with currentLayer = 7 it opens on 7.
			EndlessPurgatoryManager.instance.layer = EndlessPurgatoryManager.instance.currentLayer >= EndlessPurgatoryManager.instance.layers ? EndlessPurgatoryManager.instance.layers : EndlessPurgatoryManager.instance.currentLayer;
			NormalPurgatoryOnClick ();
			break;
		case Purgatory_Type.Team:
			TeamPurgatoryOnClick ();
			break;
		}
		// The type is put back to Normal after dispatch, so a later Init opens the normal view
		// unless the team type is set again first.
		EndlessPurgatoryManager.instance.purgatoryType = Purgatory_Type.Normal;
	}

	/// <summary>
	/// 普通地狱
	/// </summary>
	public void NormalPurgatoryOnClick(){
		// The selected tab's button is disabled so it can't be clicked again; the other tab is
		// re-enabled further down.
		m_normalButton.isEnabled = false;
		m_normalButtonLabel.color = m_disabledColor;
		UISprite normalButtonSprite = m_normalButton.GetComponentInChildren<UISprite>();
		if (normalButtonSprite != null) {
			// Resizes the button sprite to its native pixel size after the state change; the null
			// check allows a button without a child sprite.
			normalButtonSprite.MakePixelPerfect ();
		}
		m_normalContent.SetActive (true);
		Refresh ();

		m_teamButton.isEnabled = true;
		m_teamButtonLabel.color = m_normalColor;
		UISprite teamButtonSprite = m_teamButton.GetComponentInChildren<UISprite>();
		if (teamButtonSprite != null) {
			teamButtonSprite.MakePixelPerfect ();
		}
		m_teamContent.Hide ();
	}

	/// <summary>
	/// 组队地狱
	/// </summary>
	public void TeamPurgatoryOnClick(){
		// The team view opens only when the team tower function is unlocked; otherwise the tabs
		// stay as they are and the unlock requirement is shown instead.
		if (UnlockFunctionManager.instance.IsUnlockByFunctionType (CommonEnum.Function_Type.Team_Tower_Fun)) {
			m_normalButton.isEnabled = true;
			m_normalButtonLabel.color = m_normalColor;
			UISprite normalButtonSprite = m_normalButton.GetComponentInChildren<UISprite>();
			if (normalButtonSprite != null) {
				normalButtonSprite.MakePixelPerfect ();
			}
			m_normalContent.SetActive (false);

			m_teamButton.isEnabled = false;
			m_teamButtonLabel.color = m_disabledColor;
			UISprite teamButtonSprite = m_teamButton.GetComponentInChildren<UISprite>();
			if (teamButtonSprite != null) {
				teamButtonSprite.MakePixelPerfect ();
			}
			m_teamContent.Show ();
		} else {
			UnlockFunctionManager.instance.ShowUnlockTaskName (CommonEnum.Function_Type.Team_Tower_Fun);
		}
	}

	/// <summary>
	/// 刷新
	/// </summary>
	private void Refresh(){
		m_last.SetActive(EndlessPurgatoryManager.instance.layer > 1);
		m_next.SetActive(EndlessPurgatoryManager.instance.layer < EndlessPurgatoryManager.instance.layers);
		// If the manager has no data for this floor, every floor detail keeps its previous
		// contents; only the arrows and the sweep caption are updated.
		EndlessPurgatoryData current = EndlessPurgatoryManager.instance.Get(EndlessPurgatoryManager.instance.layer);
        if (current != null) {
			m_sprite.spriteName = current.sprite;
			m_pass.SetActive(EndlessPurgatoryManager.instance.layer <= EndlessPurgatoryManager.instance.maxLayer);
			m_layerNumber.text = string.Format(Helpers.Language(10027),current.purgatoryLayer);
			m_bossName.text = current.bossName;
			m_bossLevel.text = string.Format(Helpers.Language(10035),current.bossLevel);
			m_fightingLabel.text = current.fighting.ToString();
			// With four slots and a floor listing two props, slots 0 and 1 are set and slots 2 and
			// 3 reset; the grid is then repositioned to lay out the result.
			for (int i = 0; i < m_prop.Length; i++) {
				if (i < current.prop.Count) {
					m_prop [i].Set (current.prop [i]);
				} else {
					m_prop [i].Reset ();
				}
			}
			m_grid.Reposition();
			m_plusLabel.text = string.Format(Helpers.Language(10029),EndlessPurgatoryManager.instance.plus);
			m_spend.text = EndlessPurgatoryManager.instance.cost.ToString();
			m_historyMaxLayerLabel.text = string.Format(Helpers.Language(10033),EndlessPurgatoryManager.instance.maxLayer);
			// Today's cleared floor is clamped to layers as in Init, while the historical maximum
			// above is shown as is.
			m_currentLayerLabel.text = string.Format(Helpers.Language(10033),EndlessPurgatoryManager.instance.currentLayer >= EndlessPurgatoryManager.instance.layers ? EndlessPurgatoryManager.instance.layers : EndlessPurgatoryManager.instance.currentLayer);
			m_surplusLabel.text = EndlessPurgatoryManager.instance.surplus.ToString();
		}
		// Outside the null check, so the sweep or reset caption follows the manager's state even
		// when the floor has no data.
		m_sweeps.text = EndlessPurgatoryManager.instance.maxLayer <= 0 || EndlessPurgatoryManager.instance.currentLayer <= EndlessPurgatoryManager.instance.maxLayer ? Helpers.Language (10038) : Helpers.Language(10203) ;
	}

	/// <summary>
	/// 加成成功
	/// </summary>
	private void PlusSuccess(){
		// Also re-enables the confirm button that SureSpendOnClick disabled when it sent the
		// promote request.
		m_plusLabel.text = string.Format(Helpers.Language(10029),EndlessPurgatoryManager.instance.plus);
		m_spend.text = EndlessPurgatoryManager.instance.cost.ToString();
		m_sureBuyButton.isEnabled = true;
	}

	/// <summary>
	/// 扫荡成功
	/// </summary>
    private void SweepsSuccess() {
        // After a sweep, the view jumps to the new current floor, clamped to layers the same way
        // as in Init.
        EndlessPurgatoryManager.instance.layer = EndlessPurgatoryManager.instance.currentLayer >= EndlessPurgatoryManager.instance.layers ? EndlessPurgatoryManager.instance.layers : EndlessPurgatoryManager.instance.currentLayer;
		// Redraws with the new layer, which moves the arrows, the pass marker and the sweep
		// caption along with it.
		Refresh();
    }

	/// <summary>
	/// 加成失败
	/// </summary>
	private void PlusFail(){
		// Only re-enables the confirm button; the bonus and cost labels keep their previous
		// values.
		m_sureBuyButton.isEnabled = true;
	}

	/// <summary>
	/// 增加进入次数成功
	/// </summary>
	private void BuyTimeSuccess(){
		// Updates only the remaining-attempts label; the rest of the panel is not redrawn.
		m_surplusLabel.text = EndlessPurgatoryManager.instance.surplus.ToString();
	}

	/// <summary>
	/// 增加进入次数失败
	/// </summary>
	private void BuyTimeFail(){
		
	}

	/// <summary>
	/// 上一关
	/// </summary>
	public void LastOnClick(){
		// Keeps layer at 1 or above; Refresh runs either way.
		if (EndlessPurgatoryManager.instance.layer > 1) {
			EndlessPurgatoryManager.instance.layer -= 1;
		}
		Refresh();
	}

	/// <summary>
	/// 下一关
	/// </summary>
	public void NextOnClick(){
		// Keeps layer at most layers; Refresh runs either way.
		if (EndlessPurgatoryManager.instance.layer < EndlessPurgatoryManager.instance.layers) {
			EndlessPurgatoryManager.instance.layer += 1;
		}
		Refresh();
	}

	/// <summary>
	/// 确定花费
	/// </summary>
	public void SureSpendOnClick(){
		string text = string.Empty;
		// Checks run in order: bonus already at maximum, then too little gold for cost, and only
		// then the purchase confirmation.
		if (EndlessPurgatoryManager.instance.isMaxPlus) {
			text = Helpers.Language(10042);
			UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ThreeOption,text,Helpers.Language(70001),delegate {
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			});
		}else if (Helpers.playerData.m_gold < EndlessPurgatoryManager.instance.cost) {
			text = Helpers.Language(100016);
			UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			},Helpers.Language(70339),delegate {
				// The recharge option closes both the hint and this panel before opening recharge,
				// passing this panel's type name along.
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				UIManager.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
				Helpers.instance.OpenRecharge(typeof(UIEndlessPurgatory).ToString());
			});
		}else {
			// The confirmation text is filled with the cost and the bonus gain deltaPlus.
			text = string.Format(Helpers.Language(10041),EndlessPurgatoryManager.instance.cost,EndlessPurgatoryManager.instance.deltaPlus);
			UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
			},Helpers.Language(70001),delegate {
				UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				ProtoNetWorkMessage.c2gs_tower_promote message = new ProtoNetWorkMessage.c2gs_tower_promote();
				MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_tower_promote);
				// Disables the confirm button while the promote request is pending; PlusSuccess or
				// PlusFail re-enables it.
				m_sureBuyButton.isEnabled = false;
			});
		}
	}

	/// <summary>
	/// 扫荡
	/// </summary>
	public void SweepsOnClick(){
		// When a historical maximum exists and today's floor has passed it, the button works as
		// reset: the request is sent and the level and attempt checks are skipped. Example:
		// maxLayer 10 with currentLayer 11 sends a reset; currentLayer 10 falls through to the
		// sweep checks.
		if (EndlessPurgatoryManager.instance.maxLayer > 0 && EndlessPurgatoryManager.instance.currentLayer > EndlessPurgatoryManager.instance.maxLayer) {
			ProtoNetWorkMessage.c2gs_tower_reset message = new ProtoNetWorkMessage.c2gs_tower_reset ();
			MapServer.instance.Send (message, ProtoNetWorkMessage.GameCode.cmd_c2gs_tower_reset);
			return;
		}
		// Blocks the sweep only when both VIP level and player level are under their thresholds;
		// meeting either one lets it continue.
		if (Helpers.playerInfo.m_vipLevel < EndlessPurgatoryManager.instance.sweepVipLevel && Helpers.playerInfo.m_level < EndlessPurgatoryManager.instance.sweepLevel) {
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,EndlessPurgatoryManager.instance.sweepLevelTips);
			return;
		}
		if (EndlessPurgatoryManager.instance.surplus > 0) {
			// A sweep is requested only up to maxLayer; with maxLayer 0 and currentLayer 1, for
			// example, the message branch runs instead.
			if(EndlessPurgatoryManager.instance.currentLayer <= EndlessPurgatoryManager.instance.maxLayer){
				ProtoNetWorkMessage.c2gs_tower_sweep message = new ProtoNetWorkMessage.c2gs_tower_sweep();
				MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_tower_sweep);
			}else{
				UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,Helpers.Language(400025));
			}
		}else {
			string text = string.Empty;
			// With no attempts left, the options are tried in order: an owned 20000202 item, then
			// the daily buy limit, then the currency check, then a paid purchase; the item path
			// and the paid path send the same buy request.
			if (UIHelper.GetItemNumber(20000202) > 0) {
				text = Helpers.Language(40047);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					ProtoNetWorkMessage.c2gs_buy_copy_map_cd message = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
					MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
				});
			} else if (EndlessPurgatoryManager.instance.currentBuyTime >= EndlessPurgatoryManager.instance.currentBuyMaxTime) {
				text = Helpers.Language(10045);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ThreeOption,text,Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				});
			}else if (Helpers.playerData.m_gold < EndlessPurgatoryManager.instance.currentBuySpend && Helpers.playerData.m_bindGold < EndlessPurgatoryManager.instance.currentBindBuySpend) {
				text = Helpers.Language(100016);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70339),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					UIManager.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
					Helpers.instance.OpenRecharge(typeof(UIEndlessPurgatory).ToString());
				});
			}else {
                // Format arguments are the price, the count 1, VIP level, remaining buys and the
                // bound-gold price; with currentBuyMaxTime 5 and currentBuyTime 2 the remaining
                // count shown is 3.
                text = string.Format(Helpers.Language(10043), EndlessPurgatoryManager.instance.currentBuySpend, 1, Helpers.playerData.m_vipLevel, EndlessPurgatoryManager.instance.currentBuyMaxTime - EndlessPurgatoryManager.instance.currentBuyTime, EndlessPurgatoryManager.instance.currentBindBuySpend);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					ProtoNetWorkMessage.c2gs_buy_copy_map_cd message = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
					MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
				});
			}
		}
	}

	/// <summary>
	/// 单挑
	/// </summary>
    public void DekaronOnClick() {
		// Unlike SweepsOnClick there is no reset branch or level gate, and entry is allowed while
		// currentLayer is at most layers rather than maxLayer.
		if (EndlessPurgatoryManager.instance.surplus > 0) {
			if(EndlessPurgatoryManager.instance.currentLayer <= EndlessPurgatoryManager.instance.layers){
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(true, 15);
                ProtoNetWorkMessage.c2gs_pre_enter_copy_map message = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map ();
				// The map id comes from currentLayerMapId, not from the browsed layer, so stepping
				// through floors with the arrows doesn't change which floor is entered.
				message.copy_id = EndlessPurgatoryManager.instance.currentLayerMapId;
				message.enter_type = 1;
				MapServer.instance.Send (message, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
				// The panel is closed right after the entry request is sent, and
				// CurrentPurgatoryData is then given the manager's current value.
				ExitOnClick ();
				CurrentPurgatoryData.instance.Set(EndlessPurgatoryManager.instance.current);
			}else{
				UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,Helpers.Language(401056));
			}
		}else {
			string text = string.Empty;
			// This no-attempts branch repeats SweepsOnClick's purchase flow line for line, so a
			// change to one usually needs the same change in the other.
			if (UIHelper.GetItemNumber(20000202) > 0) {
				text = Helpers.Language(40047);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					ProtoNetWorkMessage.c2gs_buy_copy_map_cd message = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
					MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
				});
			} else if (EndlessPurgatoryManager.instance.currentBuyTime >= EndlessPurgatoryManager.instance.currentBuyMaxTime) {
				text = Helpers.Language(10045);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ThreeOption,text,Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				});
			}else if (Helpers.playerData.m_gold < EndlessPurgatoryManager.instance.currentBuySpend && Helpers.playerData.m_bindGold < EndlessPurgatoryManager.instance.currentBindBuySpend) {
				text = Helpers.Language(100016);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70339),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					UIManager.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
					Helpers.instance.OpenRecharge(typeof(UIEndlessPurgatory).ToString());
				});
			}else {
                text = string.Format(Helpers.Language(10043), EndlessPurgatoryManager.instance.currentBuySpend, 1, Helpers.playerData.m_vipLevel, EndlessPurgatoryManager.instance.currentBuyMaxTime - EndlessPurgatoryManager.instance.currentBuyTime, EndlessPurgatoryManager.instance.currentBindBuySpend);
				UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.FourOption,text,Helpers.Language(70002),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
				},Helpers.Language(70001),delegate {
					UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
					ProtoNetWorkMessage.c2gs_buy_copy_map_cd message = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
					MapServer.instance.Send(message,ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
				});
			}
		}
	}

	/// <summary>
	/// 重置回调
	/// </summary>
    private void PurgatoryReset(bool result) {
        // Re-runs Init only while the normal view is visible, so a reset arriving while the team
        // tab is shown doesn't switch the panel back to the normal tab.
        if (m_normalContent.activeInHierarchy) { 
		    Init();
        }
	}

	/// <summary>
	/// 退出
	/// </summary>
	public void ExitOnClick(){
		// Also called by DekaronOnClick after the entry request goes out.
		UIManager.instance.Close<UIEndlessPurgatory>(PanelShowStyle.Nomal);	
	}
}
