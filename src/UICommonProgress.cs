/*
 * Runs one timed progress bar at a time. CommonProgressControl.ProgressActive stores the duration,
 * title and callback and opens UICommonProgress. Once loaded, the panel raises the slider every
 * 0.02 s until it is full, then closes and reports true through OverProgress. Bebreak stops early
 * and reports false.
 */
using System;
using UnityEngine;


/// <summary>
/// 通用进度条控制
/// </summary>
public class CommonProgressControl : SingleInstance.SingleInstance<CommonProgressControl>
{
    // 进度条完成回调委托
    public delegate void ProgressOver(bool state);
    public ProgressOver progressOver = null;
    // 要显示的描述文字
    public string Testing = string.Empty;
    // 进度总计时间
    public float Timeing = 0;
    // 进度条活动状态
    public bool progressActive;

    public bool ProgressActive(float _time, string _title = "", ProgressOver active = null)
    {
        // While a run is active a new request is refused and its callback is never stored.
        if (progressActive)
        {
            return false;
        }
        Timeing = _time;
        Testing = _title;
        progressOver = active;
        progressActive = true;
        UIManager.instance.OpenUI<UICommonProgress>(PanelShowStyle.Nomal);
        return true;
    }

    public void Bebreak()
    {
        UIManager.instance.GetUI<UICommonProgress>().Bebreak();
    }

    public void OverProgress(bool state)
    {
        if (progressOver != null)
        {
            // The callback is cleared and progressActive reset after it runs, so it fires at most
            // once per run and may start a new run only from outside this call.
            progressOver(state);
        }
        progressOver = null;
        Testing = string.Empty;
        Timeing = 0;
        progressActive = false;
    }
}


public class UICommonProgress : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UICommonProgress";
    protected UISlider m_progress;
    protected UILabel m_title;

    void Start()
    {
        name = UICommonProgress.Name;
        
        InitResource(Name, InitResourceOver);
    }

    private void InitResourceOver(bool b)
    {
        if (b)
        {
            try
            {
                // If either child is not found the exception is logged, the field stays null and
                // Show draws nothing.
                m_progress = transform.FindChild(Name + "(Clone)/Slider").GetComponent<UISlider>();
                m_title = transform.FindChild(Name + "(Clone)/Title").GetComponent<UILabel>();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Show();
        }
    }

    public override void Show()
    {
        if (m_progress != null && m_title != null && CommonProgressControl.instance.progressActive)
        {
            base.Show();
            m_progress.value = 0;
            m_title.text = CommonProgressControl.instance.Testing;
            // Calls activeProgress by name every 0.02 s starting at once.
            InvokeRepeating("activeProgress", 0, 0.02f);
            
        }
    }

    public void Bebreak()
    {
        CancelInvoke("activeProgress");
        CommonProgressControl.instance.OverProgress(false);
        UIManager.instance.CloseUI<UICommonProgress>(PanelShowStyle.Nomal);
    }

    private void activeProgress()
    {
        // The check runs before the step, so the panel closes on the tick after the value reaches
        // 1.
        if (m_progress.value >= 1f)
        {
            CancelInvoke("activeProgress");
            UIManager.instance.CloseUI<UICommonProgress>(PanelShowStyle.Nomal);
            CommonProgressControl.instance.OverProgress(true);
        }
        // Step = 1 / (Timeing / 0.02): with Timeing 2 that is 0.01 per tick, about 100 ticks or 2
        // s to fill.
        m_progress.value += 1 / (CommonProgressControl.instance.Timeing/0.02f);
    }
}
