/*
 * Runs an on-screen joystick through UIEventListener press and drag callbacks. Pressing shows the
 * joystick at the touch point, marks Helpers.m_isJoykeyPress, and stops auto pathfinding, auto
 * pick and the auto task. Dragging builds up an offset, turns it into a unit direction, moves the
 * knob up to 195 units from the center and broadcasts ControlKey_Move. Releasing the press, a
 * scene change or StopJoyControl raises ControlKey_Stop. StopJoyControl also blocks dragging until
 * StartJoyControl arrives.
 */
using UnityEngine;
using Scene;

public class ControlKey : MonoBehaviour
{
    public GameObject m_Joy;
    public GameObject m_Click;
    public Transform m_key;
    public Transform m_dizuo;
    /// <summary>
    /// Drag offset built up since the last press; Press and release set it back to zero.
    /// </summary>
    Vector3 m_dirOff;
    bool m_isPress;
    /// <summary>
    /// Unit direction sent with every ControlKey_Move; it is zero until the first drag.
    /// </summary>
    public Vector3 m_dir;
    UISprite m_spr;
    UIWidget m_wig;

    public void Awake()
    {
        UIEventListener listener = UIEventListener.Get(this.gameObject);
        listener.onDrag = Drag;
        listener.onPress = Press;
        m_dirOff = new Vector3();
        m_dir = new Vector3();

        m_wig = gameObject.GetComponent<UIWidget>();
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.SceneChange, Stop);
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StopJoyControl, StopControl);
        SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent(SceneEventEnum.StartJoyControl, StartControl);
    }
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.SceneChange, Stop);
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StopJoyControl, StopControl);
        SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent(SceneEventEnum.StartJoyControl, StartControl);
    }
    /// <summary>
    /// This flag blocks only Drag; Press and release still run while it is set.
    /// </summary>
    bool m_bStopControl;
    void StopControl()
    {
        // DragEnd runs before the flag is set, so ControlKey_Stop fires and any movement in
        // progress is stopped.
        DragEnd(null);
        m_bStopControl = true;
    }
    void StartControl()
    {
        m_bStopControl = false;
    }

    void OnEnable()
    {
        // The joystick starts fully transparent each time it is enabled, then fades in to
        // the idle alpha.
        UIWidget[] all = m_Joy.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < all.Length; i++)
        {
            all[i].color = new Color(all[i].color.r, all[i].color.g, all[i].color.b, 0f);
        }
        UICommon.UICommonMethod.TweenColorBegin(m_Joy, 1f, 0.05f);

        // Forces the object onto the ControlKey layer whenever it is enabled, and again in Start.
        if (this.gameObject != null && this.gameObject.layer != LayerMask.NameToLayer("ControlKey"))
        {
            this.gameObject.layer = LayerMask.NameToLayer("ControlKey");
        }

    }

    void Start()
    {
        m_spr = m_key.GetComponent<UISprite>();
        // The knob rests at 0.4 alpha; Drag sets it to full alpha.
        m_spr.color = new Color(1f, 1f, 1f, 0.4f);
        // m_locaPos is the knob's rest position; Press and release move the knob back to it.
        m_locaPos = new Vector3(3.2f, -2f, 0f);
        m_key.localPosition = m_locaPos;

        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.BottomLeft);
        UICommon.UICommonMethod.TweenColorBegin(m_Joy, 1f, 0.05f);

        if (this.gameObject != null && this.gameObject.layer != LayerMask.NameToLayer("ControlKey"))
        {
            this.gameObject.layer = LayerMask.NameToLayer("ControlKey");
        }
    }

    void Drag(GameObject go, Vector2 v)
    {
        if (!m_isPress || m_bStopControl)
            return;
        m_spr.color = new Color(1f, 1f, 1f, 1f);
        // Drag deltas add up. For example, (30,0) then (0,40) gives an offset of (30,40), a
        // direction of (0.6,0.8), a distance of 50 and the knob at (30,40). An offset of (300,400)
        // is clamped from 500 to 195, which puts the knob at (117,156).
        m_dirOff.x += v.x;
        m_dirOff.y += v.y;
        m_dir = m_dirOff.normalized;

        float distance = Mathf.Sqrt(m_dirOff.sqrMagnitude);
        if (distance > 195f)
            distance = 195f;

        m_key.localPosition = m_dir * distance;

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Vector3>(UIEventEnum.ControlKey_Move, m_dir);
    }

    void DragEnd(GameObject go)
    {
        m_isPress = false;
        SingleInstance.SingleInstance<Helpers>.instance.m_isJoykeyPress = false;
        // DragEnd does not move the knob or change the joystick's visibility; it only clears the
        // press state and raises the stop event.
        m_dirOff = m_locaPos;

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ControlKey_Stop);
    }
    Vector3 m_locaPos;
    void Press(GameObject go, bool b)
    {
        if (b)
        {
            m_isPress = true;
            SingleInstance.SingleInstance<Helpers>.instance.m_isJoykeyPress = true;
            SetVisiable(true);
			Vector2 touchPos = UICamera.currentTouch.pos;
			// Moves the joystick base to the widget touch point, with y negated and fixed offsets
			// of -40 and +54.
			m_Joy.transform.localPosition = new Vector3(m_wig.GetTouchPoint().x-40f, -m_wig.GetTouchPoint().y+54f, 0f);
            // Pressing the joystick cancels automatic pathfinding, raises TaskFindWayBreakOff, and
            // stops auto pick and the auto task, so manual control takes over.
            if (SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.AutoMoveState)
            {
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TaskFindWayBreakOff);
            }

            SingleInstance.SingleInstance<AutoPick>.instance.Stop();
            SingleInstance.SingleInstance<TaskAutoProcess>.instance.Stop();
        }
        else
        {
            m_isPress = false;
            SingleInstance.SingleInstance<Helpers>.instance.m_isJoykeyPress = false;
            SetVisiable(false);

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ControlKey_Stop);
        }

        // Both press and release re-center the knob and clear the offset, so every drag starts
        // from zero.
        m_key.localPosition = m_locaPos;
        m_dirOff = Vector3.zero;
    }

    void Stop()
    {
        DragEnd(null);
    }



    void Select(GameObject obj,bool b_select)
    {
        // On deselect this does the same reset as a release, and also logs an error.
        if (!b_select)
        {
           
            m_isPress = false;
            SingleInstance.SingleInstance<Helpers>.instance.m_isJoykeyPress = false;
            SetVisiable(false);

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ControlKey_Stop);
            m_key.localPosition = m_locaPos;
            m_dirOff = Vector3.zero;


            Debug.LogError("选中状态取消");
        }
    }

    void SetVisiable(bool visiable)
    {
        if (visiable)
        {
            // The pressed and released fades differ only in the last argument, 1 versus 0.05; 0.05
            // matches the idle value used in OnEnable and Start.
            UICommon.UICommonMethod.TweenColorBegin(m_Joy, 0.5f, 1f);
        }
        else
        {
            UICommon.UICommonMethod.TweenColorBegin(m_Joy, 0.5f, 0.05f);
        }
    }

    void FixedUpdate()
    {

    }
}
