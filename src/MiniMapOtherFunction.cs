/*
 * Handlers for the minimap's side buttons. SeeButton, LeaderBoard and SetButton first check
 * SceneHelper.s_currentMapType. On FightLand, Tower or TeamTower maps they only post a localized
 * NewMessage and return, and on any other map they carry out their action. The mail button skips
 * that check and opens its panel through the BottomBtns UI event.
 */
using UnityCommon.DebugTools;
using UnityEngine;
using SingleInstance;
using DataTable;
using CommonEnum;
using Scene;

public class MiniMapOtherFunction : MonoBehaviour {
    public void SeeButton()
    {
        switch (SceneHelper.s_currentMapType)
        {
            case Map_Type.FightLand:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                return;
            case Map_Type.Tower:
            case Map_Type.TeamTower:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                return;
            default:
                // Flips the shared global flag and broadcasts the new value, so ShowPlayerMesh
                // listeners receive the resulting state rather than a toggle request; two presses
                // restore the original value.
                GameGlobalData.instance.m_isShowPlayerMesh = !GameGlobalData.instance.m_isShowPlayerMesh;
                SceneEventManager.instance.OnEvent<bool>(SceneEventEnum.ShowPlayerMesh, GameGlobalData.instance.m_isShowPlayerMesh);
                break;
        }       
    }

    public void LeaderBoard()
    {
        switch (SceneHelper.s_currentMapType)
        {
            case Map_Type.FightLand:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                return;
            case Map_Type.Tower:
            case Map_Type.TeamTower:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                return;
            default:
                // The UI state is cleared before the ranking panel is opened or the unlock hint is
                // shown.
                UIManager.instance.ClearState();
                // The ranking panel opens when the function is unlocked, or when its unlock record
                // has a task id of zero or less; otherwise the player is shown the name of the
                // task that unlocks it.
                if (UnlockFunctionManager.instance.IsUnlockByFunctionType(Function_Type.Ranking_Fun) || UnlockDefManager.instance.GetDataByID((int)Function_Type.Ranking_Fun).m_taskId <= 0)
                {
                    UIManager.instance.Open<UIRankingList, UIMain>(false, false, PanelShowStyle.Nomal);
                }
                else
                {
                    UnlockFunctionManager.instance.ShowUnlockTaskName(Function_Type.Ranking_Fun);
                }
                break;
        }      
    }

    public void SetButton()
    {
        switch (SceneHelper.s_currentMapType)
        {
            case Map_Type.FightLand:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                return;
            case Map_Type.Tower:
            case Map_Type.TeamTower:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                return;
            default:
                // Opens the system panel and switches it straight to the base settings tab.
                UIManager.instance.OpenUI<UISystem>(PanelShowStyle.Nomal).ShowType(SettingBtnType.BaseSetting);
                break;
        }
    }

    public void EMaillButton()
    {
        // The panel is not opened here: true and a callback that opens UISocial are passed to the
        // BottomBtns event, and that event's handler decides when the callback runs.
        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true, () => UIManager.instance.OpenUI<UISocial>(PanelShowStyle.CenterScaleBigNomal));
    }
}
