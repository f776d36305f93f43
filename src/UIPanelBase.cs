/*
 * Base for UI panels. On Awake it puts the object on the UI layer, attaches it to the UI root at
 * the anchor SetAnchor returns and centres it, then runs the base Awake. m_isMeshSetOver records
 * whether MeshSetOver has already shown the mesh controller.
 */
using UnityEngine;

public class UIPanelBase<T, U> : GameUnitBase<T, U>, IUIPanel where T : UIPanelControl where U : UIDataInfoBase, new()
{
    protected bool m_isMeshSetOver;
    protected bool m_isShow = true;


    protected override void Awake()
    {
        gameObject.layer = LayerDefault.UILayer;
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, SetAnchor());
        transform.localPosition = Vector3.zero;
        base.Awake();
    }

    protected override void MeshSetOver()
    {
        base.MeshSetOver();
        m_isMeshSetOver = true;
        m_meshController.Show();
    }

    public virtual void Hide()
    {
        m_isShow = false;
        if (m_meshController != null)
        {
            m_meshController.Hide();
        }
        // Clearing the flag lets the next Show call the mesh controller again. While the flag is
        // set, Show skips the call because MeshSetOver already made it.
        if (m_isMeshSetOver)
        {
            m_isMeshSetOver = !m_isMeshSetOver;
        }
    }
    public virtual void Show()
    {
        m_isShow = true;
        if (m_meshController != null && !m_isMeshSetOver)
        {
            m_meshController.Show();
        }
    }

    public virtual UIAnchorEnum SetAnchor()
    {
        return UIAnchorEnum.Center;
    }

    public virtual GameObject GetGameObject()
    {
        return gameObject;
    }

    public virtual bool IsShield()
    {
        return false;
    }

    public virtual void SetCommand(string command)
    {

    }
}
