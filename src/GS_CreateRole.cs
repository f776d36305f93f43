/*
 * Runs the role-creation screen. Entering loads the role scene without waiting for it, closes open
 * UI, opens the creation panel immediately and plays the same audio id as role selection.
 */
using UnityEngine;

using SingleInstance;

public class GS_CreateRole : GameState
{
    //构造函数
    public GS_CreateRole()
    {
        m_state = GameStateEnum.Create_Role;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        CacheScene.Load(CacheSceneFinder.SceneType.Role);

        SingleInstance<UIManager>.instance.CloseAllUI();
        SingleInstance<UIManager>.instance.OpenUI<UICreateRole>(PanelShowStyle.Nomal);
        AudioPlayHelper.PlayAudio(1000, false);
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
