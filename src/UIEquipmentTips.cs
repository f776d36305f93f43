/*
 * Panel wrapper for the equipment tip. It loads its prefab resource on Start, forwards SetItem to
 * the control's SetData, and on Hide clears the control's pending tips and hides its view.
 */
using UnityEngine;

public class UIEquipmentTips : UIPanelBase<UIEquipmentTipsControl, UIDataInfoBase>
{
    const string Name = "UIEquipmentTips";
    void Start()
    {
        this.name = Name;

        this.InitResource(Name, MeshInitOver);
    }

    public override void Show()
    {
        base.Show();

    }
    public override void Hide()
    {
        base.Hide();
        m_meshController.Clear();
    }
    public void SetItem(Item o,Item n)
    {
        m_meshController.SetData(o,n);
    }
    void MeshInitOver(bool b)
    {

    }
}
