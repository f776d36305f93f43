/*
 * Panel shell for the strengthening guide: loads its resources on Start and raises
 * Ref_StrongInterFace with the static start and row indexes both after loading and on each Show.
 */
using UnityEngine;

public class UIStrong : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
    private const string Name = @"UIStrong";
    /// <summary>
    /// These fields are static, so callers set them before opening the panel and the values persist
    /// for later opens.
    /// </summary>
    public static int m_startIndex = 1;
    public static int m_rowIndex = 1;

    void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void Show()
    {
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_StrongInterFace,UIStrong.m_startIndex,UIStrong.m_rowIndex);
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void MeshInitOver(bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_StrongInterFace, UIStrong.m_startIndex, UIStrong.m_rowIndex);
    }
}
