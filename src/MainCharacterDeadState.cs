/*
 * Drives the main character while it is dead. Enter plays a death sound chosen by career, grays
 * the camera, closes state effects and starts the dead animation on the body and the wing; outside
 * FightLand maps it also schedules ShowDeadMessage two seconds later. ShowDeadMessage may set
 * CommonHint auto-send and then calls Send, which picks the revive prompt by map type. When the
 * player answers, Send sends a c2gs_recover_life request with the chosen recover type. A
 * revive-king buff whose timer is zero or expired skips the prompt, and CdTimeUp sends a stand-up
 * request four seconds later. Release undoes the animator flags and the gray camera.
 */
using UnityCommon;
using UnityCommon.DebugTools;
using ProtoNetWorkMessage;
using UnityEngine;
using SingleInstance;
using Scene;

public class MainCharacterDeadState : CharacterState<CharacterStateType, MainCharacterController>
{
    bool m_isDeadAnimationOver = false;
    /// <summary>
    /// Static, so every instance shares one pending dead message. A later Enter overwrites the
    /// handle, and the static Clear is the only code here that cancels it.
    /// </summary>
    static TimeTask g_deadEvent = null;
    /// <summary>
    /// Handle of the four-second revive-king timer, removed again by CdTimeUp once it fires.
    /// </summary>
    TimeTask task;
    public MainCharacterDeadState(bool isDeadAnimationOver)
    {
        m_isDeadAnimationOver = isDeadAnimationOver;
    }
    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.DEAD_STATE;
    }
    public override CharacterStateType GetType()
    {
        return CharacterStateType.DEAD_STATE;
    }

    public override void Enter(MainCharacterController data)
    {
        // Career 2 takes one death sound, and every other career takes the other.
        if (data.m_info.m_career == 2)
        {
            AudioPlayHelper.PlaySFX(2003);
        }
        else
        {
            AudioPlayHelper.PlaySFX(2004);
        }
        // Release sends the matching false event to restore the camera.
        SceneEventManager.instance.OnEvent(SceneEventEnum.Camera_Gray, true);
        data.CloseAllStateEffect();//关闭状态闪烁特效
        DebugHelper.Log(DebugTypeEnum.Move,"dead",true);
        data.Play("dead");
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", true);
        }

        //战场不弹出各类提示框
        if (SceneHelper.s_currentMapType != CommonEnum.Map_Type.FightLand)
            g_deadEvent = TimeTaskManager.instance.AddTask(ShowDeadMessage, 2f);
    }
    public override void Update(MainCharacterController data)
    {
        
    }
    /// <summary>
    /// Clears both the dead and deadOver flags on the body and the wing, so the next state starts
    /// from a clean animator. The pending dead message is not cancelled here.
    /// </summary>
    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("dead", false);
        data.SetAnimator("deadOver", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", false);
            data.m_wing.SetAnimator("deadOver", false);
        }
        SceneEventManager.instance.OnEvent(SceneEventEnum.Camera_Gray, false);
    }
    public override void OnEvent(MainCharacterController machine, string data)
    {
    }
    /// <summary>
    /// Raises only the dead animator flag again on the body and the wing; the sounds, the camera
    /// change and the delayed message from Enter are not repeated.
    /// </summary>
    public override void ResetAnimat(MainCharacterController data)
    {
        data.SetAnimator("dead", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("dead", true);
        }
    }
    public override bool IsCanMove()
    {
        return false;
    }
    public override bool IsCanSkill()
    {
        return false;
    }

    /// <summary>
    /// Timer callback for the two-second delay. Tower, KungFu and TeamTower maps leave
    /// CommonHint.m_autoSend as it is; every other map sets it before Send builds the prompt.
    /// </summary>
    void ShowDeadMessage(object o)
    {
        switch (SceneHelper.s_currentMapType)
        {
            case CommonEnum.Map_Type.Tower:
            case CommonEnum.Map_Type.KungFu:
            case CommonEnum.Map_Type.TeamTower:
                break;
            default:
                CommonHint.m_autoSend = true;
                break;
        }
        Send();
    }

    public void Send()
    {
        // While the loading UI is open, no dialog is built; Helpers.instance.IsRunDead is set
        // instead and the method returns.
        if (UIManager.instance.GetUI<UILoading>() != null)
        {
            Helpers.instance.IsRunDead = true;
            return;
        }

        //针对活动及组队塔的替换复活道具显示
        var itemList = GameGlobalData.instance.playerData.m_items.GetPackageIDItem(46000000);
        string messageTips = string.Empty;//提示消息
        string okMessage = string.Empty;//按钮提示消息
        int type = (int)CommonEnum.RecoverLife.OwnCashOfLog;
        // The revive item count is the sum of count.number over every stack of package ID
        // 46000000; for example, stacks of 2 and 3 put 5 into text 70105. Without items, text
        // 70106 is filled with the gold cost and m_buff_Lift instead. This text becomes the body
        // of the default dialog.
        if (itemList.Count > 0)
        {
            //拥有道具的站起
            type = (int)CommonEnum.RecoverLife.OwnCityItem;
            okMessage = LanguageManager.instance.GetValueById(70105);
            int itemCount = 0;
            foreach (var v in itemList)
            {
                itemCount += v.count.number;
            }
            okMessage = string.Format(okMessage, itemCount);
        }
        else
        {
            //不拥有道具的花钻石复活
            type = (int)CommonEnum.RecoverLife.OwnCashOfLog;
            okMessage = string.Format(LanguageManager.instance.GetValueById(70106), Helpers.globalVariable.m_recoverLifeGold,Helpers.globalVariable.m_buff_Lift);
        }

        // Tower and TeamTower show nothing. KungFu offers only a delayed revive, and only if its
        // activity data is found. Every other map gets the full revive dialog.
        switch (SceneHelper.s_currentMapType)
        {
            case CommonEnum.Map_Type.Tower:
            case CommonEnum.Map_Type.TeamTower:
                break;
            case CommonEnum.Map_Type.KungFu:
                KungFuActivityData data = ActivityManager.instance.GetActivity(Activity_Type.KungFu) as KungFuActivityData;
                if (data != null)
                {
                    UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.CommonHint, string.Format(Helpers.Language(30109), data.name),Helpers.Language(30110),()=> 
                    {
                        c2gs_recover_life reMessage = new c2gs_recover_life();
                        reMessage.recover_type = (int)CommonEnum.RecoverLife.Delay;
                        MapServer.instance.Send(reMessage, GameCode.cmd_c2gs_recover_life);
                        UIManager.instance.CloseUI<UICommonHint>();
                    });
                }

          
                break;
            default:
                // Before the dialog opens, all UI is closed and shielded and a running guide is
                // ended.
                UIManager.instance.CloseAllUI();
                MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
                if (UGuideData.instance.IsGuideIng)
                    UIEventManager.instance.OnEvent(UIEventEnum.OverGuide);

                Item item = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(CommonEnum.EquipPart.FuHuoKing);

                //拥有复活之王
                if (item != null && MainCharacterBuffs.instance.HaveBuff(item.Param1))
                {
                    Buff buff = MainCharacterBuffs.instance.GetBuff(item.Param1);   
                    if (buff != null)
                    {
                        // With a revive-king buff active, a KingServerTime of 0, or one not after
                        // Helpers.serverTime, schedules a stand-up request through CdTimeUp after
                        // four seconds and shows no dialog. A timer still in the future falls
                        // through to the dialog.
                        if (WinMain.instance.KingServerTime == 0)
                        {
                            //当时间为0的时候，复活冷却时间应该为4秒
                            UIEventManager.instance.OnEvent(UIEventEnum.ArenaTopRightTimeOut, false, true);
                            task = TimeTaskManager.instance.AddTask(CdTimeUp, 4);
                            return;
                        }
                        else if ((WinMain.instance.KingServerTime - Helpers.serverTime) <= 0)
                        {
                            //当设置的时间已经过期了，如上
                            UIEventManager.instance.OnEvent(UIEventEnum.ArenaTopRightTimeOut, false, true);
                            task = TimeTaskManager.instance.AddTask(CdTimeUp, 4);
                            return;
                        }
                    }
                }

                string okCash = LanguageManager.instance.GetValueById(70103);
                string canelValue = LanguageManager.instance.GetValueById(70104);
                string delayMessage = LanguageManager.instance.GetValueById(730022);
                BuffDef buffDef = BuffDefManager.instance.GetDataByID(6);
                // The dialog has three buttons. The first always asks for a cash revive (OwnCash),
                // the second revives with items or gold as chosen above, and the third asks for a
                // delayed revive.
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.ImitationColossalHint, okMessage, okCash, () =>
                {
                    c2gs_recover_life reMessage = new c2gs_recover_life();
                    reMessage.recover_type = (int)CommonEnum.RecoverLife.OwnCash;
                    MapServer.instance.Send(reMessage, GameCode.cmd_c2gs_recover_life);
                    UIManager.instance.CloseUI<UICommonHint>();
                }
                , UICommonHintSprite.ReviveRed, canelValue,
                () =>
                {
                    // Uses the item list and type chosen when Send ran: OwnCityItem when items
                    // exist, otherwise OwnCashOfLog after a gold check.
                    if (itemList.Count > 0)
                    {
                        //复活道具大于0的直接使用道具复活
                        c2gs_recover_life reMessage = new c2gs_recover_life();
                        reMessage.recover_type = type;
                        MapServer.instance.Send(reMessage, GameCode.cmd_c2gs_recover_life);
                        UIManager.instance.CloseUI<UICommonHint>();
                    }
                    else
                    {
                        long cashNumber = GameGlobalData.instance.playerData.m_gold;
                        // Gold at or above m_recoverLifeGold is enough; for example, a cost of 20
                        // with 20 gold sends the request.
                        if (cashNumber >= Helpers.globalVariable.m_recoverLifeGold)
                        {
                            c2gs_recover_life reMessage = new c2gs_recover_life();
                            reMessage.recover_type = type;
                            MapServer.instance.Send(reMessage, GameCode.cmd_c2gs_recover_life);
                            UIManager.instance.CloseUI<UICommonHint>();
                        }
                        else
                        {
                            // Without enough gold, the first button calls Send again to rebuild
                            // the whole prompt, and the second closes all UI and opens recharge.
                            UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.OkAndCanelHint, LanguageManager.instance.GetValueById(100016), LanguageManager.instance.GetValueById(70002),Send, LanguageManager.instance.GetValueById(100032),
                            () =>
                            {
                                UIManager.instance.CloseAllUI();
                                Helpers.instance.OpenRecharge(typeof(UICommonHint).ToString());
                            });
                        }
                    }   
                }, UICommonHintSprite.Color_Green, delayMessage, () =>
                {
                    c2gs_recover_life daleyMessag = new c2gs_recover_life();
                    daleyMessag.recover_type = (int)CommonEnum.RecoverLife.Delay;
                    MapServer.instance.Send(daleyMessag, GameCode.cmd_c2gs_recover_life);
                    UIManager.instance.CloseUI<UICommonHint>();
                    GameGlobalData.instance.m_bShowUpFighting = true;//延迟复活的时候强制显示战斗力界面      
                }, UICommonHintSprite.Color_Yellow, string.Empty, string.Empty);
                break;
        }

    }
    /// <summary>
    /// Cancels the pending two-second dead message, if there is one, and forgets its handle so
    /// ShowDeadMessage will not run. Calling it with nothing pending does nothing.
    /// </summary>
    public static void Clear()
    {
        if (g_deadEvent != null)
        {
            TimeTaskManager.instance.RemoveTask(g_deadEvent);
            g_deadEvent = null;
        }
    }

    /// <summary>
    /// Fires once after four seconds: it asks the server for a StandAwayBuff revive and drops the
    /// timer handle.
    /// </summary>
    void CdTimeUp(object o)
    {
        c2gs_recover_life reMessage = new c2gs_recover_life();
        reMessage.recover_type = (int)CommonEnum.RecoverLife.StandAwayBuff;
        MapServer.instance.Send(reMessage, GameCode.cmd_c2gs_recover_life);
        TimeTaskManager.instance.RemoveTask(task);
    }
}
