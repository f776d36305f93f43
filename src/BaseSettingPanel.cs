/*
 * Runs the basic settings panel: music and sound volume sliders, and two three-way choices, one
 * for how many characters are shown and one for image quality. Values live in the LocallySaveFile
 * singleton. Sliders write volumes there and apply them through AudioPlayHelper. Toggle clicks go
 * through SetScreenToggle or SetImgToggle, which set the radio state, the kept type and the saved
 * level. Start wires the click handlers and raises Init so InitPanel restores saved choices, and
 * every enable raises Update_Music so the sliders show the saved volumes.
 */
using UnityEngine;
using GameCommonData;


/// <summary>
/// 基础设置面板
/// </summary>
public class BaseSettingPanel : MonoBehaviour {

    private AudioSource m_musicSource;
    [SerializeField]
    private UISlider m_musicSlider;
    [SerializeField]
    private UISlider m_soundSlider;
    /// <summary>
    /// 当然显示界面选中toggle
    /// </summary>
    private UIToggle m_curScreenTog;
    [SerializeField]
    private UIToggle m_screenLow;
    [SerializeField]
    private UIToggle m_screenMid;
    [SerializeField]
    private UIToggle m_screenHigh;

    /// <summary>
    /// Current choices; both start at Mid and are overwritten from the saved levels in InitPanel.
    /// </summary>
    private SettingTogType m_screenType = SettingTogType.Mid;
    private SettingTogType m_imgType = SettingTogType.Mid;
    /// <summary>
    /// 当前图像质量选中Toggle
    /// </summary>
    private UIToggle m_curImgTog;


    [SerializeField]
    private UIToggle m_ImgLow;
    [SerializeField]
    private UIToggle m_ImgMid;
    [SerializeField]
    private UIToggle m_ImgHigh;


	void OnEnable () 
    {
        // Subscribed on each enable and removed on disable, then raised at once so this panel's
        // own handler refreshes the sliders right away.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Update_Music, FindAudioManager);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Update_Music);
	}

    void OnDisable()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Update_Music, FindAudioManager);
    }

    private void FindAudioManager()
    {
        // soundVolume feeds the music slider and sfxVolume the sound slider, matching what the
        // slider callbacks write.
        m_musicSlider.value = SingleInstance.SingleInstance<LocallySaveFile>.instance.soundVolume;
        m_soundSlider.value = SingleInstance.SingleInstance<LocallySaveFile>.instance.sfxVolume;
    }


    void Start()
    {
        // NGUI click listeners, rather than the toggles' own change events, decide the choice, so
        // every click goes through SetScreenToggle or SetImgToggle.
        UIEventListener.Get(m_screenLow.gameObject).onClick = ScreenLowClick;
        UIEventListener.Get(m_screenMid.gameObject).onClick = ScreenMidClick;
        UIEventListener.Get(m_screenHigh.gameObject).onClick = ScreenHighClick;
        UIEventListener.Get(m_ImgLow.gameObject).onClick = ImgLowClick;
        UIEventListener.Get(m_ImgMid.gameObject).onClick = ImgMidClick;
        UIEventListener.Get(m_ImgHigh.gameObject).onClick = ImageHighClick;
        // This panel raises Init only here, after the click handlers are wired; unlike the
        // volumes, the saved choices are not re-read on later enables.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Init, InitPanel);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Init);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Init, InitPanel);
    }

    public void OnShow(bool b)
    {
        NGUITools.SetActive(this.gameObject, b);
    }

    #region 控件回调

    public void MusicSliderOnChange()
    {
        // Saves first, then applies the saved value to the music channel.
        SingleInstance.SingleInstance<LocallySaveFile>.instance.soundVolume = m_musicSlider.value;
        AudioPlayHelper.SetMusicVol(SingleInstance.SingleInstance<LocallySaveFile>.instance.soundVolume);
    }

    public void SoundSliderOnChange()
    {
        SingleInstance.SingleInstance<LocallySaveFile>.instance.sfxVolume = m_soundSlider.value;
        AudioPlayHelper.SetSFXVol(SingleInstance.SingleInstance<LocallySaveFile>.instance.sfxVolume);
    }
    
    #endregion

    private void InitPanel()
    {
        // Saved levels are cast straight to SettingTogType; a value matching no case falls back to
        // Low in both switches below.
        m_imgType = (SettingTogType)SingleInstance.SingleInstance<LocallySaveFile>.instance.qualityLevel;
        m_screenType = (SettingTogType)SingleInstance.SingleInstance<LocallySaveFile>.instance.screenNumLevel;
        switch (m_imgType)
        {
            case SettingTogType.Low:
                m_curImgTog = m_ImgLow;
                break;
            case SettingTogType.Mid:
                m_curImgTog = m_ImgMid;
                break;
            case SettingTogType.High:
                m_curImgTog = m_ImgHigh;
                break;
            default:
                m_curImgTog = m_ImgLow;
                break;
        }
        switch (m_screenType)
        {
            case SettingTogType.Low:
                m_curScreenTog = m_screenLow;
                break;
            case SettingTogType.Mid:
                m_curScreenTog = m_screenMid;
                break;
            case SettingTogType.High:
                m_curScreenTog = m_screenHigh;
                break;
            default:
                m_curScreenTog = m_screenLow;
                break;
        }

        // Going through the setters keeps the toggles, kept types, global ShowPlayerType and saved
        // levels in step, just as a click would.
        SetImgToggle(m_curImgTog);
        SetScreenToggle(m_curScreenTog);
        ImgOnChange(); 
    }

    /// <summary>
    /// 可见人数设置少
    /// </summary>
    protected void ScreenLowClick(GameObject sender)
    {
        SetScreenToggle(m_screenLow);
    }

    /// <summary>
    /// 可见人数设置中
    /// </summary>
    protected void ScreenMidClick(GameObject sender)
    {
        SetScreenToggle(m_screenMid);
    }

    /// <summary>
    /// 可见人数设置多
    /// </summary>
    protected void ScreenHighClick(GameObject sender)
    {
        SetScreenToggle(m_screenHigh);
    }

    /// <summary>
    /// 图像质量设置低
    /// </summary>
    protected void ImgLowClick(GameObject sender)
    {
        SetImgToggle(m_ImgLow);
    }
    
    /// <summary>
    /// 图像质量设置中
    /// </summary>
    protected void ImgMidClick(GameObject sender)
    {
        SetImgToggle(m_ImgMid);
    }
    
    /// <summary>
    /// 图像质量设置高
    /// </summary>
    protected void ImageHighClick(GameObject sender)
    {
        SetImgToggle(m_ImgHigh);
    }

    private void SetScreenToggle(UIToggle toggle)
    {
        // All three are cleared before one is set, so at most one stays on. Matching is by
        // GameObject name, so the toggles need distinct names; a toggle matching none leaves all
        // three off and m_screenType unchanged.
        m_screenLow.Set(false);
        m_screenMid.Set(false);
        m_screenHigh.Set(false);
        if (toggle.name.Equals(m_screenLow.name))
        {
            m_screenLow.Set(true);
            m_screenType = SettingTogType.Low;
        }
        else if (toggle.name.Equals(m_screenMid.name))
        {
            m_screenMid.Set(true);
            m_screenType = SettingTogType.Mid;
        }
        else if (toggle.name.Equals(m_screenHigh.name))
        {
            m_screenHigh.Set(true);
            m_screenType = SettingTogType.High;
        }//显示角色的类型改变
        // Publishes the choice to the game data singleton, then saves it as a level.
        SingleInstance.SingleInstance<GameGlobalData>.instance.ShowPlayerType = m_screenType;
        ScreenNumOnChange();
    }

    private void SetImgToggle(UIToggle toggle)
    {
        // Same clear-then-match-by-name rule as SetScreenToggle, applied to the image quality
        // toggles.
        m_ImgLow.Set(false);
        m_ImgMid.Set(false);
        m_ImgHigh.Set(false);
        if (toggle.name.Equals(m_ImgLow.name))
        {
            m_ImgLow.Set(true);
            m_imgType = SettingTogType.Low;
        }
        else if (toggle.name.Equals(m_ImgMid.name))
        {
            m_ImgMid.Set(true);
            m_imgType = SettingTogType.Mid;
        }
        else if (toggle.name.Equals(m_ImgHigh.name))
        {
            m_ImgHigh.Set(true);
            m_imgType = SettingTogType.High;
        }
        ImgOnChange();
    }

    private void ScreenNumOnChange()
    {
        // Saved levels are 1, 2 and 4 for Low, Mid and High; any other type leaves the stored
        // level untouched.
        switch (m_screenType)
        {
            case SettingTogType.Low:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.screenNumLevel = 1;
                break;
            case SettingTogType.Mid:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.screenNumLevel = 2;
                break;
            case SettingTogType.High:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.screenNumLevel = 4;
                break;
        }
    }
    private void ImgOnChange()
    {
        // Same 1, 2, 4 mapping as the screen setting, stored as the quality level.
        switch (m_imgType)
        {
            case SettingTogType.Low:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.qualityLevel = 1;
                break;
            case SettingTogType.Mid:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.qualityLevel = 2;
                break;
            case SettingTogType.High:
                SingleInstance.SingleInstance<LocallySaveFile>.instance.qualityLevel = 4;
                break;
        }
    }
}
