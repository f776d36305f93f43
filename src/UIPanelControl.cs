/*
 * Mesh controller for a UI panel. On Show it registers with UIDepthControl and on Hide it leaves,
 * but only when IsJoinPanel is set. On Show it can also add a full-screen collider behind the
 * panel, according to m_box.
 */
using SingleInstance;
using UnityEngine;

public enum PanelBoxStyle
{
    NONE = 0,
    NormalBox = 1,
    BlackBox =2
}
/// <summary>
/// 控制UI显示隐藏
/// </summary>
public class UIPanelControl : MeshControllerBase
{
    private UIPanel m_panel;
    public PanelBoxStyle m_box;
    public bool IsJoinPanel;
    /// <summary>
    /// Collider size of 1920 by 1080, used by both box styles.
    /// </summary>
    Vector3 boxV = new Vector3(1920, 1080, 0);

    private void Awake()
    {
        DontDestroyOnLoad(this);
        m_panel = GetComponent<UIPanel>();
    }

    private void Start()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }

    void Update()
    {
    }

    public UIPanel GetUIPanel()
    {
        return m_panel;
    }

    public UIPanel[] GetUIPanels()
    {
        // The true argument includes inactive child panels.
        return GetComponentsInChildren<UIPanel>(true);
    }

    public void Show()
    {
        if (IsJoinPanel)
        {
            UIDepthControl.instance.JoinPanel(this);
            JoinBoxPanel(true);
        }
    }
    public void Hide()
    {
        if (IsJoinPanel)
        {
            
            UIDepthControl.instance.LeavePanel(this);
            JoinBoxPanel(false);

        }
    }

    void OnDisable()
    {

    }

    void OnEnable()
    {

    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// NormalBox and BlackBox act alike here: on open, a BoxCollider of boxV centred on the object
    /// is added if none exists. An existing collider keeps its size. Closing does nothing, so an
    /// added collider stays after Hide.
    /// </summary>
    protected void JoinBoxPanel(bool isopen)
    {
        
        switch(m_box)
        {
            case PanelBoxStyle.NONE:
                break;
            case PanelBoxStyle.NormalBox:

                BoxCollider boxColliderNormal = GetComponent<BoxCollider>();
                if (isopen && boxColliderNormal == null)
                {
                    NGUITools.AddWidgetCollider(this.gameObject);
                    boxColliderNormal = GetComponent<BoxCollider>();
                    boxColliderNormal.size = boxV;
                    boxColliderNormal.center = Vector3.zero;
                }
                break;

            case PanelBoxStyle.BlackBox:
                BoxCollider boxBlack = GetComponent<BoxCollider>();
                if (isopen && boxBlack == null)
                {
                    NGUITools.AddWidgetCollider(this.gameObject);
                    boxBlack = GetComponent<BoxCollider>();
                    boxBlack.size = boxV;
                    boxBlack.center = Vector3.zero;
                }
                break;

        }
    }
}
