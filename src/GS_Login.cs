/*
 * Runs the login screen. Entering cancels any login still in progress, then clears effects, the
 * object pool and all UI. It opens the login panel, loads the login scene, and opens the protocol
 * panel as well when the saved protocol flag is 0. Last, it plays login audio and applies the
 * saved music and effects volumes.
 */
using UnityEngine;

using SingleInstance;


public class GS_Login : GameState
{
    //构造函数
    public GS_Login()
    {
        m_state = GameStateEnum.Login;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        // Signing out and clearing the flag lets a login that was cut short start over from this
        // screen.
        if (MonoSingleInstanceDontDestroy<AllSDKManager>.instance.b_IsLogining)
        {
            SingleInstance<GoogleManager>.instance.LoginOut();
            //登陆中的时候返回登录界面。
            MonoSingleInstanceDontDestroy<AllSDKManager>.instance.b_IsLogining = false;
        }
        SingleInstance<EffectManager>.instance.Remove();
        SingleInstance<Common.Pool.Unity.PoolManager>.instance.Clear();
        SingleInstance<UIManager>.instance.CloseAllUI();
        SingleInstance<UIManager>.instance.DelAllUI();
        SingleInstance<UIManager>.instance.OpenUI<UILogin>(PanelShowStyle.Nomal);
        CacheScene.Load(CacheSceneFinder.SceneType.Login);
        Debug.LogError("LocallySaveData.instance.B_FristProtocol " + LocallySaveData.instance.B_FristProtocol);
        // A value of 0 means the protocol panel opens in addition to the login panel.
        if (LocallySaveData.instance.B_FristProtocol == 0)
        {
            SingleInstance<UIManager>.instance.OpenUI<UIBangziProtocol>(PanelShowStyle.Nomal);
        }
        AudioPlayHelper.PlayAudio(1006, true);
        // Volumes come from saved settings, so they apply before any in-game change.
        AudioPlayHelper.SetMusicVol(LocallySaveData.instance.soundVolume);
        AudioPlayHelper.SetSFXVol(LocallySaveData.instance.sfxVolume);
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
