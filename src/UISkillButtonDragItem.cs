/*
 * Lets a skill button or slot be dragged onto a skill slot to equip that skill, or off a slot to
 * clear it. StartDragging copies the dragged skill and its slot index into statics that
 * OnDragDropRelease reads. The release updates the local slot data, sends a set-skill request and
 * raises refresh events, then destroys the dragged object. While dragging, the item is reparented
 * under m_root, drawn above its neighbours and moved by a delta scaled to the screen ratio.
 */
using UnityEngine;
using SingleInstance;

public class UISkillButtonDragItem : UIDragDropItem
{
    [SerializeField]
    GameObject m_root;

    static SkillDef s_def;
    static int s_index = 0;

    public SkillDef m_def;
    public int m_index;
    bool m_isDrag;

    float scaleheight;

    void Awake()
    {
        //以16：9宽高比为基准，按当前屏幕比例缩放拖动距离。
        float sW = 16f / 9f;
        float cR = (float)Screen.width / (float)Screen.height;
        // For example, at 1920x1080 the ratio is 16:9 and the scale is 1.0; at 2400x1080 it is
        // 1.778 / 2.222 = 0.8, so the same drag moves less on wider screens.
        scaleheight = sW / cR;
    }

    void Start()
    {
        UISkillSlot sS = gameObject.GetComponent<UISkillSlot>();
        if (sS != null)
        {
            m_index = sS.m_index;
        }

    }

    void OnEnable()
    {
        if (m_isDrag)
        {
            // An item that is re-enabled while still marked as dragging is removed at once instead
            // of being shown again.
            DestroyImmediate(gameObject);
        }
    }

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
        transform.parent = m_root.transform;
        UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            // Raising each sprite's depth by 10 draws the dragged item above sprites at the depths
            // it had before.
            sprites[i].depth += 10;
        }
        {
            Transform t = gameObject.transform.FindChild("index");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            m_isDrag = true;
        }
    }
    protected override void StartDragging()
    {
        base.StartDragging();
        s_def = m_def;
        s_index = m_index;
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        m_isDrag = false;
        UISkillSlot slot = surface.GetComponent<UISkillSlot>();
        if (slot)
        {
            SingleInstance<GameGlobalData>.instance.playerData.m_skill.SetSlot(slot.m_index, s_def.m_id);

            ProtoNetWorkMessage.c2gs_set_skill request = new ProtoNetWorkMessage.c2gs_set_skill();
            request.skill_id = s_def.m_id;
            request.position = slot.m_index;   
            SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_set_skill);
            SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Set);
            SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.GuideSkillSlot, true);
        }
        else
        {
            if (m_index != -1)
            {
                // Dropped anywhere but a slot: the slot recorded at drag start is cleared with -1,
                // and position -1 is sent for the skill.
                SingleInstance<GameGlobalData>.instance.playerData.m_skill.SetSlot(s_index, -1);

                ProtoNetWorkMessage.c2gs_set_skill request = new ProtoNetWorkMessage.c2gs_set_skill();
                request.skill_id = s_def.m_id;
                request.position = -1;
                SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_set_skill);
                SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Set);
                SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.GuideSkillSlot, true);
            }
        }
        NGUITools.Destroy(gameObject);
    }
    protected override void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += (Vector3)delta * scaleheight;

    }

}
