/*
 * One row of the world boss list. It shows a boss name with its level and a killed or alive
 * marker, and it handles selection. Selecting a row sends its boss to the detail view and
 * broadcasts Ref_WorldListBtn, which every row answers by switching to the unselected look. The
 * clicked row then applies the selected look. Rows also refresh their markers on
 * Ref_WorldListState, which WorldBossManager raises after each boss state update.
 */
using UnityEngine;
using SingleInstance;

public class UIWorldBossNode : MonoBehaviour
{
    [SerializeField]
    UILabel m_name;

    [SerializeField]
    GameObject m_selete;
    [SerializeField]
    GameObject m_kill;
    [SerializeField]
    GameObject m_remind;

    WorldBossInfo m_worldBossInfo;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnSelete;

        UIEventManager.instance.AddEvent(UIEventEnum.Ref_WorldListBtn, NoSelete);

        UIEventManager.instance.AddEvent(UIEventEnum.Ref_WorldListState, SetState);
    }

    void OnDestroy()
    {

        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_WorldListBtn, NoSelete);

        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_WorldListState, SetState);
    }


    public void SetInfo(WorldBossInfo info)
    {
        m_worldBossInfo = info;

        MonsterPropertyDef def = MonsterPropertyDefManager.instance.GetDataByID(info.m_def.m_id);

        if ( def != null )
        {
            m_name.text = LanguageManager.instance.GetValueById(info.m_def.m_name) + "(" +def.m_level.ToString() +Helpers.instance.GetLanguageString(950065) + ")";
        }
        else
        {
            // Without a monster property entry, the level falls back to the last two digits of the
            // id. For example, id 3045 shows 45.
            m_name.text = LanguageManager.instance.GetValueById(info.m_def.m_name) + "(" +( info.m_def.m_id % 100 ).ToString() +Helpers.instance.GetLanguageString(950065) + ")";
        }

        m_kill.SetActive(!m_worldBossInfo.m_bAlive);
        m_remind.SetActive(m_worldBossInfo.m_bAlive);
    }


    void SetState()
    {
        m_kill.SetActive(!m_worldBossInfo.m_bAlive);
        m_remind.SetActive(m_worldBossInfo.m_bAlive);
    }


    public void OnSelete( GameObject go )
    {
        UIEventManager.instance.OnEvent<WorldBossInfo>(UIEventEnum.Ref_WorldRight, m_worldBossInfo);
        // This broadcast must come before the restyling, because this row also handles
        // Ref_WorldListBtn. Reversing the order would reset its own highlight.
        UIEventManager.instance.OnEvent(UIEventEnum.Ref_WorldListBtn);

        transform.GetComponent<UISprite>().spriteName = "1fra_hong1";

        transform.GetComponentInChildren<UILabel>().color = new UnityEngine.Color( 0.99607843f, 0.85490197f , 0.4509804f ,1f );

    }


    void NoSelete()
    {
        transform.GetComponent<UISprite>().spriteName = "1fra_hong2";
        transform.GetComponentInChildren<UILabel>().color = new UnityEngine.Color(0.84705883f, 0.84705883f, 0.84705883f , 1f);
    }
    
}
