/*
 * Static entry points that start a map change, plus globals that describe it. Each ChangeSceneBy
 * method creates a ChangeMap unit and passes it the change type, which later picks the server
 * message in MapChangeOverSendMessage. Each one records that type in CurrentMapType and raises
 * bIsChangeScene. All of them except ChangeScene return at once while that flag is set.
 */
using Common.ResleaseManager;
using Common.Utils;
using CommonEnum;
using Scene;
using UnityCommon;
using UnityEngine;

public class SceneHelper
{ 

    /// <summary>
    /// Kind of the most recently started change.
    /// </summary>
    public static ChangeMapTypeEnum CurrentMapType;
    public static ChangeMapTypeEnum PreMapType;

    //临时全局变量
    public static CommonEnum.Map_Type s_currentMapType;

    /// <summary>
    /// Every entry point raises this flag. While it is true, all entry points except ChangeScene do
    /// nothing, so it must be lowered before the next guarded change.
    /// </summary>
    public static bool bIsChangeScene = false;

    public static void ChangeScene()
    {
        // Enter_Game skips the guard, so it starts a change even while another is running.
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        changeMap.CreateMapType(ChangeMapTypeEnum.Enter_Game);
        CurrentMapType = ChangeMapTypeEnum.Enter_Game;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByPort()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        changeMap.CreateMapType(ChangeMapTypeEnum.Port_Map);
        CurrentMapType = ChangeMapTypeEnum.Port_Map;
        // Portal transfers also close every open UI.
        SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();

        bIsChangeScene = true;
    }

    public static void ChangeSceneByLine()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        // MapChangeOverSendMessage sends Helpers.NextLines as the new line, so set it before
        // calling.
        changeMap.CreateMapType(ChangeMapTypeEnum.Line_Map);
        CurrentMapType = ChangeMapTypeEnum.Line_Map;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByEnterCopyMap()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        // The copy to enter is read from mapData.m_copyMapConfigID.
        changeMap.CreateMapType(ChangeMapTypeEnum.Copy_Map);
        CurrentMapType = ChangeMapTypeEnum.Copy_Map;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByEnterNpc()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        // The target is read from Helpers.NpcMapID.
        changeMap.CreateMapType(ChangeMapTypeEnum.Npc_Map);
        CurrentMapType = ChangeMapTypeEnum.Npc_Map;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByShoes()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        // The request uses the player's position and AutoRealize's pending shoe use.
        changeMap.CreateMapType(ChangeMapTypeEnum.Shoes_Map);
        CurrentMapType = ChangeMapTypeEnum.Shoes_Map;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByReel()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        // Sends a use-item request for RightButton.g_this.m_packagePos.
        changeMap.CreateMapType(ChangeMapTypeEnum.Reel_Map);
        CurrentMapType = ChangeMapTypeEnum.Reel_Map;

        bIsChangeScene = true;
    }

    public static void ChangeSceneByLeaveCopy()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        changeMap.CreateMapType(ChangeMapTypeEnum.LeaveCopy_Map);
        CurrentMapType = ChangeMapTypeEnum.LeaveCopy_Map;

        bIsChangeScene = true;
    }

	public static void ChangeSceneByArena()
	{
        if (bIsChangeScene)
            return;
		ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
		// Arena, activity and guild copy entries send requests with no fields.
		changeMap.CreateMapType(ChangeMapTypeEnum.Arena_Map);
		CurrentMapType = ChangeMapTypeEnum.Arena_Map;

        bIsChangeScene = true;
	}

	public static void ChangeSceneByEnterActivityMap()
	{
        if (bIsChangeScene)
            return;
		ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
		changeMap.CreateMapType(ChangeMapTypeEnum.Activity_Map);
		CurrentMapType = ChangeMapTypeEnum.Activity_Map;

        bIsChangeScene = true;
	}
    public static void ChangeSceneByGuillCopy()
    {
        if (bIsChangeScene)
            return;
        ChangeMap changeMap = GameUnitCreater.CreateGameUnit<ChangeMap>();
        changeMap.CreateMapType(ChangeMapTypeEnum.Guild_Copy_Map);
        CurrentMapType = ChangeMapTypeEnum.Guild_Copy_Map;

        bIsChangeScene = true;
    }
}
