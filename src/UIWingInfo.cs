/*
 * Shared base for the wing panels: it shows a wing's 3D model under m_pos, up to seven stat rows
 * from the wing's m_showList, and a level sprite. SetWing rebuilds the model only when the mesh
 * name changes, then fills the stat rows through SetState and GetState. Subclasses set m_color to
 * tint the stat values.
 */
using System;
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;

public class UIWingInfo : MonoBehaviour
{
    [SerializeField]
    protected GameObject m_pos;
    [SerializeField]
    protected UILabel[] m_states;
    [SerializeField]
    protected UILabel[] m_statesValue;
    public UIWingMesh m_mesh;
    /// <summary>
    /// Name of the mesh now shown; SetWing compares it to skip rebuilding the same model.
    /// </summary>
    protected string m_wingMeshName = string.Empty;
    protected string m_color = string.Empty;

    /// <summary>
    /// Level sprites in order, read by SetLevel at index level - 1.
    /// </summary>
    protected static string[] m_levelSprName = new string[10]
	{
        "icon_yijie",
        "icon_erjie",
        "icon_sanjie",
        "icon_sijie",
        "icon_wujie",
        "icon_liujie",
        "icon_qijie",
        "icon_bajie",
        "icon_jiujie",
        "icon_shijie1"
		
	};

    void OnDestroy()
    {
        
    }

    protected void SetWing(WingDef def)
    {
        if (def != null)
        {
            

            if (m_wingMeshName != def.m_meshName)
            {
                m_wingMeshName = def.m_meshName;
                if (m_mesh != null)
                {
                    // The old model is destroyed before its replacement is created, so only one
                    // model sits under m_pos.
                    GameObject.DestroyImmediate(m_mesh.gameObject);
                }
                m_mesh = GameUnitCreater.CreateGameUnit<UIWingMesh>();
                // Set right after creation, because UIWingMesh loads this resource in its Start,
                // which runs later.
                m_mesh.m_resourceName = def.m_meshName;
                m_mesh.transform.parent = m_pos.transform;
                m_mesh.transform.localPosition = Vector3.zero;
            }

            SetState(def);
        }
    }

    protected void SetState(WingDef def)
    {
        char ch2 = ';';
        char ch = ',';
        string[] strArray = def.m_showList.Split(ch2);
        // m_showList must hold exactly seven ';'-separated "v1,v2" entries, one per row; any other
        // count leaves every row unchanged.
        if (strArray.Length == 7)
        {
            for (int i = 0; i < 7; i++)
            {
                string[] strArray2 = strArray[i].Split(ch);
                int v1 = int.Parse(strArray2[0]);
                int v2 = int.Parse(strArray2[1]);
                GetState(def, i, v1, v2);
            }
        }
    }

    /// <summary>
    /// v1 picks which stat the row shows, from 1 to 9; other values leave the name label as it is.
    /// A v2 of 1 shows the wing's own value after m_color, so entry "2,1" shows the attack label
    /// and "m_atk_min-m_atk_max". Any other v2 is treated as a language id whose text fills the
    /// value label, and both labels get the gray color tag. The return value is always empty.
    /// </summary>
    protected string GetState(WingDef def,int index,int v1,int v2)
    {
        string bar = string.Empty;
        if (v2 != 1)
        {
            bar = "[6b6d6e]";
            m_statesValue[index].text = bar + LanguageManager.instance.GetValueById(v2);
        }
        switch (v1)
        {
            case 1:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(50001);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + def.m_hp;
                }
                break;
            case 2:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(30001);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + def.m_atk_min + "-" + def.m_atk_max;
                }
                break;
            case 3:
                 m_states[index].text = bar + LanguageManager.instance.GetValueById(30002);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color +def.m_magic_min + "-" + def.m_magic_max;
                }
                break;
            case 4:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(30005);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + (def.m_dow_min) + "-" + def.m_dow_max;
                }
                break;
            case 5:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(30003);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + def.m_def;
                }
                break;
            case 6:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(30004);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color +def.m_magic_def;
                }
                break;
            case 7:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(30012);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + def.m_add_speed;
                }
                break;
            case 8:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(50006);
                 if (v2 == 1)
                 {
                     m_statesValue[index].text = m_color + def.m_suck_blood;
                 }
                 break;
            case 9:
                m_states[index].text = bar + LanguageManager.instance.GetValueById(50004);
                if (v2 == 1)
                {
                    m_statesValue[index].text = m_color + def.m_ignore_def;
                }
                break;
 
        }
        return string.Empty;
    }

    /// <summary>
    /// Level 1 maps to "icon_yijie" and level 10 to "icon_shijie1"; the level must be between 1 and
    /// 10.
    /// </summary>
    protected void SetLevel(UISprite sp, int level)
    {
        sp.spriteName = m_levelSprName[level-1];
    }

}
