using UnityEngine;
using SingleInstance;
using Logic;
using CommonEnum;

/// <summary>
/// 新手引导熔炉界面
/// </summary>
public class UIForge : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    /// <summary>
    /// 资源名称
    /// </summary>
    private const string Name="UIForge";

    /// <summary>
    /// 界面
    /// </summary>
    private ForgeCurrent forge;
    /// <summary>
    /// 显示哪个界面
    /// </summary>
    private int This = 1;
    // Use this for initialization
    void Start()
    {
        // The resource loads asynchronously, so forge stays null until InitOverAction succeeds.
        name = Name;
        InitResource(Name, InitOverAction);
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public override void Show()
    {
        base.Show();

        // Each later Show resets to tab 1. Before loading finishes, Show does nothing here, and
        // the stored index is used instead.
        if (forge != null)
        {
            forge.OpenThisPanel(1);
        }
    }

    /// <summary>
    /// 显示哪个标签
    /// </summary>
    /// <param name="index"></param>
    public void ShowThisPanel(int index)
    {
        if (forge!=null)
        {
            forge.OpenThisPanel(index);
        }
        else
        {
            // The request is kept until loading finishes; the last call before then wins.
            This = index;
        }
    }

    /// <summary>
    /// 是否屏蔽底层界面操作
    /// </summary>
    /// <returns></returns>
    public override bool IsShield()
    {
        return true;
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void Hide()
    {
        base.Hide();
    }

    public override void SetCommand(string command)
    {
        // TryParse writes 0 on failure, so the index is set back to 1. A numeric value outside 1
        // to 7 is passed on as is.
        int index = 1;
        if (!int.TryParse(command, out index))
        {
            index = 1;
        }
        ShowThisPanel(index);
    }

    /// <summary>
    /// 初始化完成
    /// </summary>
    private void InitOverAction(bool b)
    {
        // On a failed load, forge stays null and every later tab request is only stored.
        if (b)
        {
            forge = transform.GetComponentInChildren<ForgeCurrent>();
            forge.OpenThisPanel(This);
        }
    }
}
