/*
 * The last scene-change state: Enter marks the operation area as usable, restores the main UI,
 * opens or removes panels that depend on the map type, resumes music and auto actions, and then
 * finishes loading through Close. Close runs at once when Helpers.OneFaceLoading is true, and
 * otherwise from a timer task two seconds later. Close hides the loading UI, clears the
 * changing-map flag, broadcasts the scene-change-over, minimap, line and map-name events, and sets
 * up the guide, line button, arena timer, auto fight, teleport effect and pathing. OneFaceLoading
 * is read at the start of Enter and again in Close, and Close sets it to true, so every Enter
 * after the first Close takes the immediate path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class SceneChangeOperationOver : SceneState
    {
        public SceneChangeOperationOver()
        {

        }
        public override void Enter(SceneStateData data)
        {
            ClickCheck s = SingleInstance.MonoSingleInstance<ClickCheck>.GetInstance();
            // The flag on the shared state data is set before any UI opens.
            data.m_operationOver = true;
            //加载UI

            UIMain ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMain>();
            // UIMain is opened here only when it is not already present; Close opens it again in
            // every case.
            if (ui == null)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMain>(PanelShowStyle.Nomal);
            }

            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMessage>(PanelShowStyle.Nomal);

            // Only one of two paths runs: with the flag false, Close is queued for two seconds
            // later; with it true, Close is called directly once the loading bar reaches full
            // below.
            if (!SingleInstance.SingleInstance<Helpers>.instance.OneFaceLoading)
            {
                SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(Close, 2.0f);
            }

            SingleInstance.SingleInstance<FocusManager>.instance.Check(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);

            MapDef md = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            // Map types 2, 7 and 4 get the copy-info panel; on any other map, a copy-info panel
            // left over from the previous map is deleted. A null definition counts as "other".
            if (md != null && (md.m_type == 2 || md.m_type == 7 || md.m_type == 4))
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICopyInfoFace>(PanelShowStyle.Nomal);
            }
            else
            {
                UICopyInfoFace u = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UICopyInfoFace>();
                if (u != null)
                {
                    SingleInstance.SingleInstance<UIManager>.instance.DelUI<UICopyInfoFace>();
                }
            }

            // Map type 5 opens the fairyland panel, and its init event is raised only after the
            // panel has been opened; other maps delete any fairyland panel still present.
            if(md != null && md.m_type == 5)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIcopyFairyland>(PanelShowStyle.Nomal);
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_fairylandInit);
            }
            else
            {
                UIcopyFairyland u = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIcopyFairyland>();
                if (u != null)
                {
                    SingleInstance.SingleInstance<UIManager>.instance.DelUI<UIcopyFairyland>();
                }
            }


            // The bottom reminders are shown on every map type except FightLand.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.BottomRemindsActive, SceneHelper.s_currentMapType != CommonEnum.Map_Type.FightLand);//战场不显示底部提示

            // Each of the listed map types opens the target panel; TeamTower also raises StateSet
            // with false. World_Map closes the target panel instead, and may reopen the purgatory
            // panel.
            switch (SceneHelper.s_currentMapType)
            {
                case CommonEnum.Map_Type.Tower:
                case CommonEnum.Map_Type.Feast:
                case CommonEnum.Map_Type.Fam:
                case CommonEnum.Map_Type.KungFu:
                case CommonEnum.Map_Type.SandCityWar:
                case CommonEnum.Map_Type.ExorciseDemons:
                case CommonEnum.Map_Type.BraveTrials:
                case CommonEnum.Map_Type.FamTreasure:
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.OpenTarget);
                    break;

                case CommonEnum.Map_Type.TeamTower:
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.OpenTarget);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.StateSet,false);
                    break;
                case CommonEnum.Map_Type.World_Map:
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CloseTarget);
                    // For either unloading lifecycle, the lifecycle goes back to None, all UI is
                    // closed and the purgatory panel reopens in Normal or Team mode. Any other
                    // lifecycle value does nothing here.
                    switch (SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.mapLifecycle)
                    {
                        case MapLifecycle_Type.NoramlUnLoading:                                         //普通副本------返回自定义地图
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SetMapLifecycle(MapLifecycle_Type.None);
                            SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.purgatoryType = Purgatory_Type.Normal;
                            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
                            break;
                        case MapLifecycle_Type.TeamUnLoading:                                           //组队副本-------返回自定义地图
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SetMapLifecycle(MapLifecycle_Type.None);
                            SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.purgatoryType = Purgatory_Type.Team;
                            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
                            break;
                    }
                    break;
                default:
                    break;
            }

            // If the main character is already in the dead state on arrival, the camera is
            // switched to grey.
            if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState().KindOf(
                CharacterStateType.DEAD_STATE))
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.Camera_Gray,true);
            }

            // The call is made only for its effect; the returned instance is not kept.
            SingleInstance.SingleInstance<TeamManager>.GetInstance();

            // The map config gives the music ID; when no config exists for this map, the music is
            // left as it was.
            MapconfigDef md1 = SingleInstance.SingleInstance<MapconfigDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal);

            if (md1 != null)
            {
                AudioPlayHelper.PlayMusic(md1.m_musicID);
            }

            SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.Work = true;

            // The loading bar is set to full before the possible direct Close, which may close
            // that same loading UI.
            data.m_loadingUI.SetPer(1);
            if (SingleInstance.SingleInstance<Helpers>.instance.OneFaceLoading)
            {
                Close(data);
            }

            //通知主控角色 更新目标控制器

            SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, null);
        }
        /// <summary>
        /// Nothing runs per frame or on release; all work happens in Enter and in Close.
        /// </summary>
        public override void Update(SceneStateData data)
        {
        }
        public override void Release(SceneStateData data)
        {
        }

        private void Close(object o)
        {
            // The cast gives null for anything that is not a SceneStateData; data is used only in
            // the OneFaceLoading branch.
            SceneStateData data = o as SceneStateData;

            // The flag is read again when Close runs: if true, the loading UI held in the state
            // data is closed; if false, the UILoading panel is closed through the UI manager.
            if (SingleInstance.SingleInstance<Helpers>.instance.OneFaceLoading)
            {
                 data.m_loadingUI.close();
            }
            else
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UILoading>(PanelShowStyle.Nomal);
            }

            // The changing-map flag is cleared before SceneChangeOver is raised, so listeners of
            // that event already see the map change as finished.
            SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap = false;

            SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.SceneChangeOver);
            // The minimap event carries the current map ID together with the SceneGroup value for
            // that ID.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int, string>(UIEventEnum.MinMapChange, SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID, SingleInstance.SingleInstance<SceneGroup>.instance.Get(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID));
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.LineChange, SingleInstance.SingleInstance<Helpers>.instance.CurrentLines);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShowMapName);

            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);

            //切换场景之后重新开始进行引导
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.OverGuideDic.Count.Equals(0))
            {
                // The guide restarts from index 1 with no current group, but only when
                // OverGuideDic is empty.
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex = 1;
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup = null;
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide();
            }
            // UIMain is opened here in every case, even if Enter already opened it.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMain>(PanelShowStyle.Nomal);

            MapDef mdd = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            // On map types 2, 5, 7 and 4 the line-select button is disabled, and the arena timer
            // event's second argument is true only for type 7. On other maps, the listed types
            // leave both the button and the timer untouched, while the rest enable the button and
            // send true, false.
            if (mdd != null && (mdd.m_type == 2 || mdd.m_type == 5 || mdd.m_type == 7 || mdd.m_type == 4))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.EnableSeleteLineButton, false);
                if (mdd.m_type == 7)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, bool>(UIEventEnum.ArenaTopRightTimeOut, false, true);
                }
                else
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, bool>(UIEventEnum.ArenaTopRightTimeOut, false, false);
                }
            }
            else
            {
                switch (SceneHelper.s_currentMapType)
                {
                    case CommonEnum.Map_Type.Tower:
                    case CommonEnum.Map_Type.Feast:
                    case CommonEnum.Map_Type.KungFu:
                    case CommonEnum.Map_Type.SandCityWar:
                    case CommonEnum.Map_Type.ExorciseDemons:
                    case CommonEnum.Map_Type.BraveTrials:
                    case CommonEnum.Map_Type.FamTreasure:
                    case CommonEnum.Map_Type.TeamTower:
                        break;

                    default:
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.EnableSeleteLineButton, true);
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, bool>(UIEventEnum.ArenaTopRightTimeOut, true, false);
                        break;
                }
            }


            // Tower and TeamTower skip auto fight. Copy_Map finds the first copy definition for
            // the current map and starts auto fight with true when its m_mapType is 3, else false,
            // with 15 in both cases; no match means no auto fight. Any other map resumes auto
            // fight only if it was on and task automation is off.
            switch (SceneHelper.s_currentMapType)
            {
                case CommonEnum.Map_Type.Tower:
                case CommonEnum.Map_Type.TeamTower: break;
                case CommonEnum.Map_Type.Copy_Map:
                    //开启巅峰手动打开自动战斗
                    var list = new List<Copy_infoDef>(SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data.Values);
                    foreach (var item in list)
                    {
                        if (item.m_mapID == SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID)
                        {
                            if (item.m_mapType == 3)
                            {
                                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(true, 15);//进入副本就开启自动战斗
                            }
                            else
                            {
                                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15);//进入副本就开启自动战斗
                            }
                            break;
                        }
                    }

                    break;
                default:
                    //切换场景之后重新开始进行自动战斗
                    if (SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.AutoFightState && !SingleInstance.SingleInstance<TaskAutoProcess>.instance.enabledTask)
                    {
                        SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15);
                    }
                    break;
            }

            // The arena panel opens only on map type 1 with IsBeginFight set, and clearing the
            // flag right after keeps it from opening again on the next map change.
            if (SingleInstance.SingleInstance<Helpers>.instance.IsBeginFight && mdd != null && mdd.m_type == 1)
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIArena>(PanelShowStyle.Nomal);
                SingleInstance.SingleInstance<Helpers>.instance.IsBeginFight = false;
            }

            //任务状态中切换场景停止自动拾取 
            if (SingleInstance.SingleInstance<AutoPick>.instance.enabled)
            {
                SingleInstance.SingleInstance<AutoPick>.instance.Stop();
                SingleInstance.SingleInstance<TaskAutoProcess>.instance.Stop();
            }

            // Set after the first Close, so later scene changes call Close directly from Enter
            // instead of waiting two seconds.
            SingleInstance.SingleInstance<Helpers>.instance.OneFaceLoading = true;

            // For the listed change-map types, the named effect is played and parented to the main
            // character with unit scale and zero local offset, so it sits on the character and
            // follows it.
            switch (SceneHelper.CurrentMapType)
            {
                case ChangeMapTypeEnum.Line_Map:
                case ChangeMapTypeEnum.Copy_Map:
                case ChangeMapTypeEnum.Npc_Map:
                case ChangeMapTypeEnum.Shoes_Map:
                case ChangeMapTypeEnum.Reel_Map:
                case ChangeMapTypeEnum.LeaveCopy_Map:
                case ChangeMapTypeEnum.Arena_Map:
                case ChangeMapTypeEnum.Activity_Map:
                case ChangeMapTypeEnum.Guild_Copy_Map:
                    {
                        ParticleSystemBase p = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("chuansong_buff", 1);
                        p.transform.parent = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.transform;
                        p.transform.localScale = Vector3.one;
                        p.transform.localPosition = Vector3.zero;
                    }
                    break;
                default:
                    break;
            }

            // The strong panel opens once, with its start index of 2 and row of 3 set before
            // opening; the flag is cleared afterwards whether or not it was set.
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.m_bShowUpFighting)
            {
                UIStrong.m_startIndex = 2;
                UIStrong.m_rowIndex = 3;
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIStrong>(PanelShowStyle.Nomal);
            }
            SingleInstance.SingleInstance<GameGlobalData>.instance.m_bShowUpFighting = false;
            // The main character's next-way search is delayed by half a second through the timer
            // task manager.
            SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask((object ov) =>
            {
                SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.FindNextWay();
            }, 0.5f);
            
            SceneHelper.bIsChangeScene = false;

            SingleInstance.SingleInstance<GlobalServer>.instance.DisConnect();

            // A pending run-dead request calls Send on the dead state only if the character is
            // still dead; the request flag is cleared either way.
            if (SingleInstance.SingleInstance<Helpers>.instance.IsRunDead)
            {
                CharacterState<CharacterStateType, MainCharacterController> states = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState();
                if (states.KindOf(CharacterStateType.DEAD_STATE))
                {
                    MainCharacterDeadState mss = states as MainCharacterDeadState;
                    mss.Send();
                }
                SingleInstance.SingleInstance<Helpers>.instance.IsRunDead = false;
            }
        }
    }
}
