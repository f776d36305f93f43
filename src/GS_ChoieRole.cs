/*
 * Runs the role-selection screen. Entering starts loading the role scene, clears and deletes all
 * UI, and plays audio. Each update then waits until that load finishes, or until there is no load
 * handle, and opens the role-choice panel once.
 */
using UnityEngine;

using SingleInstance;

public class GS_ChoieRole : GameState
{
    private AsyncOperation m_async;
    private bool m_enabled;
    //构造函数
    public GS_ChoieRole()
    {
        m_state = GameStateEnum.Choice_Role;
        SingleInstance<SummonManager>.instance.CloseWorldBoss();
    }
    //进入
    public override void Enter(GameStateData data)
    {
        m_enabled = true;
        m_async = CacheScene.Load(CacheSceneFinder.SceneType.Role);

        SingleInstance<UIManager>.instance.CloseAllUI();
        SingleInstance<UIManager>.instance.DelAllUI();
        AudioPlayHelper.PlayAudio(1000, false);
    }

    //更新
    public override void Update(GameStateData data)
    {
        if (m_enabled)
        {
            if (m_async == null || m_async.isDone)
            {
                // Cleared before the panel opens, so later updates skip this block until Enter
                // runs again.
                m_enabled = false;
                SingleInstance<UIManager>.instance.OpenUI<UIChoiceRole>(PanelShowStyle.Nomal);
            }
        }
    }
    //释放
    public override void Release(GameStateData data)
    {
    }
}
