/*
 * Right side of the wing panel: it shows the given wing's model, stats, name and level sprite,
 * without cost or progress.
 */
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;

public class UIWingRight : UIWingInfo
{

    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_nameBack;
    [SerializeField]
    private UISprite m_level;
    private WingDef m_def;

    void Awake()
    {
        // Green tag that SetState applies to every stat value on this side.
        m_color = "[09e127]";
    }


    public void Ref(int id)
    {
        WingDef def = WingDefManager.instance.GetDataByID(id);
        if (def == null)
        {
            return;
        }
        SetWing(def);
        m_name.text = LanguageManager.instance.GetValueById(def.m_name);
        m_nameBack.text = LanguageManager.instance.GetValueById(def.m_name);
        SetLevel(m_level, def.m_level);
    }

}
