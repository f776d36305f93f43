/*
 * Turns raw touches into game input for up to two fingers each frame. A touch that begins over the
 * UI or skill layers is ignored. One that begins over a live character selects that character and
 * calls its OnClick. Any other touch becomes a ground click sent through GameEventManager. When
 * both fingers are ground touches and one moves, the change in their spacing is sent as a camera
 * zoom, and NeedCheck and SetCheck write the one flag that pauses all of it.
 */
using UnityEngine;
using SingleInstance;
using Scene;
using GameSpace;

public class ClickCheck : MonoSingleInstance<ClickCheck>
{
    /// <summary>
    /// Indexed by touch index; true only for a finger whose press began on open ground, which is
    /// what makes it count for pinch zoom.
    /// </summary>
    bool[] m_isDown;
    Vector3[] m_downPos;
    /// <summary>
    /// Position from before the finger's latest move; zero until it moves, which the pinch code
    /// uses to skip fingers that have not moved yet.
    /// </summary>
    Vector3[] m_lastPos;

    bool m_bNeedCheck = true;

    public bool NeedCheck
    {
        get
        {
            return m_bNeedCheck;
        }
        set
        {
            m_bNeedCheck = value;
        }
    }
    void Start()
    {
        m_isDown = new bool[2];
        m_downPos = new Vector3[2];
        m_lastPos = new Vector3[2];
    }


    void Update()
    {
        if (!m_bNeedCheck)
        {
            return;
        }
        // Touches beyond the two array slots are ignored.
        for (int i = 0; i < Input.touchCount && i < m_isDown.Length; i++)
        {
            Touch touch = Input.GetTouch(i);

            switch (Input.touches[i].phase)
            {
                case TouchPhase.Began:
                    m_downPos[i].x = touch.position.x;
                    m_downPos[i].y = touch.position.y;
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(m_downPos[i]);
                    RaycastHit hit;
                    // UI and skill buttons are hit-tested through the UI camera first, so a press
                    // on them never reaches the world.
                    if (Physics.Raycast(ray, out hit, 500, LayerDefault.UILayerID))
                    {

                        m_isDown[i] = false;
                        continue;
                    }
                    if (Physics.Raycast(ray, out hit, 500, LayerDefault.SkillLayerID))
                    {

                        m_isDown[i] = false;
                        continue;
                    }

                    ray = Camera.main.ScreenPointToRay(m_downPos[i]);
                    if (Physics.Raycast(ray, out hit, 500, LayerDefault.CharacterLayerID))
                    {
                        MessageCharacterController c = hit.collider.gameObject.GetComponent<MessageCharacterController>();
                        if (c == null || c.m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE))
                        {
                            // Leaves Update entirely, so later touches and the pinch check are
                            // skipped this frame.
                            return;
                        }
                        SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter = c;
                        c.OnClick();
                        continue;
                    }

                    GameEventManager.instance.OnEvent(GameEventEnum.Input_Click, m_downPos[i]);
                    m_isDown[i] = true;

                    break;
                case TouchPhase.Moved:
                    m_lastPos[i] = m_downPos[i];
                    m_downPos[i].x = touch.position.x;
                    m_downPos[i].y = touch.position.y;
                    break;
                case TouchPhase.Ended:
                    m_isDown[i] = false;
                    m_downPos[i] = Vector3.zero;
                    m_lastPos[i] = Vector3.zero;
                    break;
            }
        }
        if (Input.touchCount == 2 && m_isDown[0] && m_isDown[1])
        {
            if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[1].phase == TouchPhase.Moved)
            {
                if (m_lastPos[0] == Vector3.zero || m_lastPos[1] == Vector3.zero)
                {
                    return;
                }
                float distance0 = Vector3.Distance(m_downPos[0], m_downPos[1]);
                float distance1 = Vector3.Distance(m_lastPos[0], m_lastPos[1]);

                // Positive when the fingers spread apart: a spacing of 100 then 110 gives 10, sent
                // as a zoom of 0.4.
                float dis = distance0 - distance1;

                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(Scene.SceneEventEnum.Camera_Zoom, dis * 0.04f);
            }
        }
    }

    public void SetCheck(bool check)
    {
        m_bNeedCheck = check;
    }
}
