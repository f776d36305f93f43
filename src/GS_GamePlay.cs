/*
 * Runs in-world play. Entering starts a scene change and subscribes Loadcomplete to the
 * scene-change-over event. When it fires, the handler unsubscribes, starts heartbeats, and asks
 * the map server for shop items, skill-bar skills and line info. It then requests guild and arena
 * data when they apply, and finally runs the post-enter hook.
 */
using UnityEngine;

using SingleInstance;
using Scene;
using ProtoNetWorkMessage;

public class GS_GamePlay : GameState
{
    //构造函数
    public GS_GamePlay()
    {
        m_state = GameStateEnum.Game_Play;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        SceneHelper.ChangeScene();
        SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.SceneChangeOver, Loadcomplete);
    }

    //更新
    public override void Update(GameStateData data)
    {
    }
    //释放
    public override void Release(GameStateData data)
    {
    }

    public void Loadcomplete()
    {
        // Removed first so a later scene change does not run these requests again.
        SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.SceneChangeOver, Loadcomplete);
        MonoSingleInstanceDontDestroy<WinMain>.instance.StartSendHearttime();
        c2gs_get_shop_items get_shop = new c2gs_get_shop_items();
        SingleInstance<MapServer>.instance.Send(get_shop, GameCode.cmd_c2gs_get_shop_items);
        //获取商城道具
        c2gs_open_skill get_skill = new c2gs_open_skill();
        SingleInstance<MapServer>.instance.Send(get_skill, GameCode.cmd_c2gs_open_skill);
        //获取技能栏技能信息
        c2gs_get_lines get_lines = new c2gs_get_lines();
        SingleInstance<MapServer>.instance.Send(get_lines, GameCode.cmd_c2gs_get_lines);
        //获取线路信息
        if (SingleInstance<GuildInfo>.instance.m_haveGuild)
        {
            SingleInstance<GuildInfo>.instance.SendMsgToGetGuildInfo();
            //发送获取公会的消息
        }
        // Arena data is requested only once the fight function is unlocked.
        if (SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Fight_Fun))
        {
            SingleInstance<UArenaData>.instance.SendOpenMsg();
        }

        EnterGame.AfterOnEnter();
    }
}
