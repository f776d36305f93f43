/*
 * Runs the server-selection screen. Entering starts loading the login scene without keeping the
 * load handle, closes open UI, opens the server-choice panel at once and plays audio; updates do
 * nothing.
 */
using UnityEngine;

using SingleInstance;

public class GS_ChoieServer : GameState
{
    //构造函数
    public GS_ChoieServer()
    {
        m_state = GameStateEnum.Choice_Server;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        CacheScene.Load(CacheSceneFinder.SceneType.Login);

        SingleInstance<UIManager>.instance.CloseAllUI();
        SingleInstance<UIManager>.instance.OpenUI<UIChoiceServer>(PanelShowStyle.Nomal);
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
