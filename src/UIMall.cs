/*
 * Opens the mall panel and tells UIMallControl which tab to show. Start loads the resource, and
 * both its load callback and every Show raise Mall_Open with m_type. SetOpenType or SetCommand
 * must therefore run before the panel loads or is shown for the chosen tab to take effect.
 */
using UnityEngine;
using SingleInstance;

public class UIMall : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIMall";

    private bool m_initOver = false;

    private MallType m_type = MallType.Day;

    #region 初始化

    private void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    #region 屏蔽

    //是否遮挡UI
    public override bool IsShield()
    {
        return true;
    }

    #endregion

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Mall_Open, m_type);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void SetCommand(string command)
    {
        var type = 0;
        // A command that is not a whole number leaves m_type unchanged; a number is cast to
        // MallType as is.
        if(!int.TryParse(command, out type))
        {
            type = 0;
        }
        else
        {
            SetOpenType((MallType)type);
        }
    }

    public void SetOpenType(MallType type)
    {
        m_type = type;
    }

    private void MeshInitOver(bool b)
    {
        m_initOver = true;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Mall_Open, m_type);
    }

    #endregion
}
