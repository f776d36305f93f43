/*
 * Runs the recent-server screen. Entering loads the login scene without waiting, closes and also
 * deletes all UI, opens the recent-server panel and plays the server-screen audio.
 */
using UnityEngine;

using SingleInstance;

public class GS_RecentServer : GameState
{
    //构造函数
    public GS_RecentServer()
    {
        m_state = GameStateEnum.Recent_Server;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        CacheScene.Load(CacheSceneFinder.SceneType.Login);

        SingleInstance<UIManager>.instance.CloseAllUI();
        SingleInstance<UIManager>.instance.DelAllUI();
        SingleInstance<UIManager>.instance.OpenUI<UIRecentServer>(PanelShowStyle.Nomal);
        AudioPlayHelper.PlayAudio(1006, false);
    }

    //更新
    public override void Update(GameStateData data)
    {

    }

    //释放
    public override void Release(GameStateData data)
    {
    }
}
