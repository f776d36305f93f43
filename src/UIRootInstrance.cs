/*
 * Acts as a singleton that takes over the scene's "UI Root". Awake caches its nine anchor
 * transforms and the UI camera, then places the root under this object. Other code attaches panels
 * to the anchors with JoinPanel and saves and restores anchor visibility with GetState and
 * SetState. It also hides groups of anchors with ShieldAllUI and ShieldUIByBottomBtns, creates the
 * shared background and spin-mouse objects under Center on first use, and switches input to a
 * separate guide camera. Most methods assume that Awake found the root and its anchors.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIRootInstrance : SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>
{
    /// <summary>
    /// 当前分辨率
    /// </summary>
    public int ManualWidth = 1920;

    public int ManualHeight = 1080;

    public UIRoot m_UIRoot;

    public Transform BottomRight;
    public Transform Bottom;
    public Transform BottomLeft;

    public Transform Left;
    public Transform TopLeft;
    public Transform Top;
    public Transform TopRight;
    public Transform Right;

    public Transform Center;

    public Camera UICamera;


    public Camera GuideCamera;

    /// <summary>
    /// When set, ShieldAllUI leaves Bottom to the bottom-button logic, keeps the bottom group
    /// hidden, and raises OpenBox when the UI is shown.
    /// </summary>
    public bool bIsBottomFlag;

    public HideAndroidButtons androidControl;

    /// <summary>
    /// If "UI Root" is absent, Find returns null, and the exception is caught and logged, leaving
    /// every field unset. An anchor path that is not found just leaves that field null.
    /// </summary>
    void Awake()
    {
        try
        {
            m_UIRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
            Bottom = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(Bottom)");
            BottomRight = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(BottomRight)");
            BottomLeft = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(BottomLeft)");
            Left = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(Left)");
            TopLeft = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(TopLeft)");
            Top = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(Top)");
            TopRight = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(TopRight)");
            Right = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(Right)");
            Center = m_UIRoot.transform.FindChild("Camera/Anchor/Panel/Anchor(Center)");
            // Reparenting makes the root share this object's lifetime and hierarchy.
            m_UIRoot.transform.parent = this.transform;
            UICamera = m_UIRoot.transform.FindChild("Camera").GetComponent<Camera>();
            androidControl = gameObject.AddComponent<HideAndroidButtons>();
        }
        catch (Exception ex)
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Default, ex.Message, true);
        }
    }

    private GameObject m_backbg;
    /// <summary>
    /// Snapshot of the nine anchors' own active flags, meant to be passed back to SetState. It
    /// throws if any anchor is null or if two anchor fields refer to the same object.
    /// </summary>
    public Dictionary<GameObject, bool> GetState()
    {
        Dictionary<GameObject, bool> dic = new Dictionary<GameObject, bool>();
        dic.Add(Bottom.gameObject, Bottom.gameObject.activeSelf);
        dic.Add(BottomRight.gameObject, BottomRight.gameObject.activeSelf);
        dic.Add(BottomLeft.gameObject, BottomLeft.gameObject.activeSelf);
        dic.Add(Left.gameObject, Left.gameObject.activeSelf);
        dic.Add(TopLeft.gameObject, TopLeft.gameObject.activeSelf);
        dic.Add(Top.gameObject, Top.gameObject.activeSelf);
        dic.Add(TopRight.gameObject, TopRight.gameObject.activeSelf);
        dic.Add(Right.gameObject, Right.gameObject.activeSelf);
        dic.Add(Center.gameObject, Center.gameObject.activeSelf);
        return dic;
    }
    /// <summary>
    /// Applies each saved flag as is; anchors missing from the dictionary are left untouched.
    /// </summary>
    public void SetState(Dictionary<GameObject, bool> state)
    {
        foreach(var a in state)
        {
            a.Key.SetActive(a.Value);
        }
    }
    public void JoinPanel(GameObject go)
    {
        go.transform.parent = this.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// An enum value with no case here, or an anchor that is null, falls back to parenting under
    /// this object.
    /// </summary>
    public void JoinPanel(GameObject go, UIAnchorEnum _anchor)
    {
        Transform anchor = null;
        switch (_anchor)
        {
            case UIAnchorEnum.Bottom:
                anchor = Bottom;
                break;
            case UIAnchorEnum.BottomLeft:
                anchor = BottomLeft;
                break;
            case UIAnchorEnum.BottomRight:
                anchor = BottomRight;
                break;
            case UIAnchorEnum.Center:
                anchor = Center;
                break;
            case UIAnchorEnum.Left:
                anchor = Left;
                break;
            case UIAnchorEnum.Right:
                anchor = Right;
                break;
            case UIAnchorEnum.Top:
                anchor = Top;
                break;
            case UIAnchorEnum.TopLeft:
                anchor = TopLeft;
                break;
            case UIAnchorEnum.TopRight:
                anchor = TopRight;
                break;
        }
        if (anchor == null)
        {
            JoinPanel(go);
            return;
        }
        go.transform.parent = anchor;
        go.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// The first call loads "UI/ShowBg" and centers it under Center; later calls only toggle it.
    /// </summary>
    public void ShowBg(bool isopen)
    {
        if(m_backbg != null) 
            NGUITools.SetActive(m_backbg,isopen);
        else
        {
            m_backbg = Instantiate(Resources.Load("UI/ShowBg")) as GameObject;
            m_backbg.transform.parent = Center;
            m_backbg.transform.localScale = Vector3.one;
            m_backbg.transform.localPosition = Vector3.zero;
            NGUITools.SetActive(m_backbg, isopen);
        }
    }
    private GameObject m_mouse;
    /// <summary>
    /// One shared instance is created on first use; each call retargets it and moves it to _pos.
    /// </summary>
    public void UseMouse(Vector3 _pos, Transform _target)
    {
        if (m_mouse == null)
        {
            m_mouse = Instantiate(Resources.Load("UI/SpinMouse")) as GameObject;
            m_mouse.transform.parent = Center;
        }
        SpinWithMouse spin = m_mouse.GetComponent<SpinWithMouse>();
        spin.target = _target;
        m_mouse.transform.localPosition = _pos;
        m_mouse.SetActive(true);
    }
    /// <summary>
    /// Only valid after UseMouse has created the object.
    /// </summary>
    public void UnUseMouse()
    {
        m_mouse.SetActive(false);
    }

    /// <summary>
    /// Center is never touched. With bIsBottomFlag set, ShieldAllUI(true) shows only the top, left
    /// and right anchors, fires OpenBox, and then ShieldUIByBottomBtns(false) hides Bottom,
    /// BottomRight, BottomLeft and Right again.
    /// </summary>
    public void ShieldAllUI(bool b)
    {
        if(!bIsBottomFlag)
            Bottom.gameObject.SetActive(b);
        BottomRight.gameObject.SetActive(b);
        BottomLeft.gameObject.SetActive(b);

        Top.gameObject.SetActive(b);
        TopRight.gameObject.SetActive(b);
        TopLeft.gameObject.SetActive(b);

        Right.gameObject.SetActive(b);
        Left.gameObject.SetActive(b);
        if(b && bIsBottomFlag)
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.OpenBox);
        if(bIsBottomFlag)
            ShieldUIByBottomBtns(false);
    }
    public void ShieldUIByBottomBtns(bool b)
    {
        Bottom.gameObject.SetActive(b);
        BottomRight.gameObject.SetActive(b);
        BottomLeft.gameObject.SetActive(b);
        Right.gameObject.SetActive(b);
    }

    /// <summary>
    /// An empty pos gives false. Otherwise pos is a path below Camera/Anchor/Panel, and trans is
    /// assigned only when that child exists.
    /// </summary>
    public bool CheakPos(string pos, ref Transform trans)
    {
        if (pos == string.Empty)
            return false;
        var str = string.Format("Camera/Anchor/Panel/{0}", pos);
        var _child = m_UIRoot.transform.FindChild(str);
        if (_child == null)
            return false;
        trans = m_UIRoot.transform.FindChild(str);
        return true;
    }

    /// <summary>
    /// Calls with the flag already in effect do nothing: true when the guide camera exists, false
    /// when it does not.
    /// </summary>
    public void CheakGuideCamera(bool b)
    {
        if (b)
        {
            if (GuideCamera == null)
            {

                GuideCamera = new GameObject("GuideCamera").AddComponent<Camera>();
                GuideCamera.gameObject.AddComponent<UICamera>();
                GuideCamera.transform.parent = m_UIRoot.transform.parent;
                GuideCamera.transform.localScale = Vector3.one;
                GuideCamera.gameObject.layer = LayerMask.NameToLayer("Guide");
                // CopyFrom overwrites every camera setting, so the culling mask and depth are set
                // after it. Depth 1 draws after cameras of lower depth.
                GuideCamera.CopyFrom(this.UICamera);
                GuideCamera.cullingMask = 2048;
                GuideCamera.depth = 1;
                // Input goes through the guide camera's UICamera until it is destroyed, which
                // re-enables this one.
                UICamera.GetComponent<UICamera>().enabled = false;
            }
        }
        else
        {
            if (GuideCamera != null)
            {
                DestroyImmediate(GuideCamera.gameObject);
                UICamera.GetComponent<UICamera>().enabled = true;
            }
        }
    }

    void FixedUpdate()
    {
    }
}
