/*
 * Builds one layer of the solo or team purgatory from its config row. Both constructors look up
 * the Copy_infoDef map entry for the row. They parse a "monsterId,count;..." string into
 * TargetMonster kill targets keyed by position, and keep the first monster found as the shown
 * boss. They also parse "itemId,count;..." pairs into PropData rewards. Solo rows take the boss
 * and reward strings from the map entry, while team rows take them from their own fields. After
 * construction only the pass flag can change.
 */
using System.Collections.Generic;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

/// <summary>
/// 无尽炼狱层数
/// </summary>
public class EndlessPurgatoryData
{
    /// <summary>
    /// 炼狱层
    /// </summary>
    private int m_purgatoryLayer;
    /// <summary>
    /// 战斗力主城中的战斗力
    /// </summary>
    private int m_fighting;
    /// <summary>
    /// 显示地图的ID，获取消耗体力和获取经验
    /// </summary>
    private Copy_infoDef m_copy;
    /// <summary>
    /// 怪物展示数据显示
    /// </summary>
    private MonsterPropertyDef m_boss;
    /// <summary>
    /// 奖励的道具
    /// </summary>
    private List<PropData> m_prop;
    /// <summary>
    /// 炼狱定义
    /// </summary>
    private Kilo_towerDef m_def;
    /// <summary>
    /// 组队炼狱定义
    /// </summary>
    private TeamCopyDef m_teamDef;
    /// <summary>
    /// 是否已经成功通关了
    /// </summary>
    private bool m_isPass;
    /// <summary>
    /// 增加杀死怪物的目标
    /// </summary>
    private Dictionary<int, TargetMonster> m_dic;

    /// <summary>
    /// Solo layer: the layer number and fighting value come from the Kilo_towerDef row, and
    /// m_copyId selects the map entry.
    /// </summary>
    public EndlessPurgatoryData(Kilo_towerDef def)
    {
        m_prop = new List<PropData>();
        m_dic = new Dictionary<int, TargetMonster>();
        m_isPass = false;
        m_def = def;

        if (m_def != null)
        {
            m_purgatoryLayer = m_def.m_layer;
            m_fighting = m_def.m_fighting;

            m_copy = Copy_infoDefManager.instance.GetDataByID(m_def.m_copyId);
            if (m_copy != null && !string.IsNullOrEmpty(m_copy.m_boss_id))
            {
                // Example: "101,5;102,3" gives key 0 for monster 101 needing 5 kills and key 1 for
                // 102 needing 3. Entries without exactly two parts are skipped but still use up
                // their index, so keys can have gaps. int.Parse throws on a non-numeric part.
                string[] boss = m_copy.m_boss_id.Split(';');
                for (int i = 0; i < boss.Length; i++)
                {
                    string[] bossPara = boss[i].Split(',');
                    if (bossPara.Length == 2)
                    {
                        MonsterPropertyDef monster = MonsterPropertyDefManager.instance.GetDataByID(int.Parse(bossPara[0]));
                        if (monster != null)
                        {
                            TargetMonster targetMonster = new TargetMonster(monster.m_name, int.Parse(bossPara[1]));
                            m_dic.Add(i, targetMonster);
                            // The boss is taken only from index 0. If that monster is not found,
                            // m_boss stays null and bossName, bossLevel and sprite fall back to
                            // empty or 0.
                            if (i == 0)
                            {
                                m_boss = monster;
                            }
                        }
                        else
                        {
                            DebugHelper.LogError(DebugTypeEnum.OtherLog, "没找到怪物", true);
                        }
                    }
                }
            }

            if (m_copy != null && !string.IsNullOrEmpty(m_copy.m_items_zs))
            {
                string[] items = m_copy.m_items_zs.Split(';');
                foreach (string eachItem in items)
                {
                    string[] para = eachItem.Split(',');
                    // Reward entries need at least two parts, and extra parts are ignored.
                    // "2001,10" becomes PropData(2001, 10, false).
                    if (para.Length >= 2)
                    {
                        PropData data = new PropData(int.Parse(para[0]), int.Parse(para[1]), false);
                        m_prop.Add(data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Team layer: the layer number is m_count, and the monster and item strings come from the
    /// TeamCopyDef row itself. They are parsed only when its map entry exists.
    /// </summary>
    public EndlessPurgatoryData(TeamCopyDef def)
    {
        m_prop = new List<PropData>();
        m_dic = new Dictionary<int, TargetMonster>();
        m_isPass = false;
        m_teamDef = def;

        if (m_teamDef != null)
        {
            m_purgatoryLayer = m_teamDef.m_count;
            m_fighting = m_teamDef.m_fighting;

            m_copy = Copy_infoDefManager.instance.GetDataByID(m_teamDef.m_copyId);
            if (m_copy != null && !string.IsNullOrEmpty(m_teamDef.m_monster))
            {
                string[] boss = m_teamDef.m_monster.Split(';');
                for (int i = 0; i < boss.Length; i++)
                {
                    string[] bossPara = boss[i].Split(',');
                    if (bossPara.Length == 2)
                    {
                        MonsterPropertyDef monster = MonsterPropertyDefManager.instance.GetDataByID(int.Parse(bossPara[0]));
                        if (monster != null)
                        {
                            TargetMonster targetMonster = new TargetMonster(monster.m_name, int.Parse(bossPara[1]));
                            m_dic.Add(i, targetMonster);
                            if (i == 0)
                            {
                                m_boss = monster;
                            }
                        }
                        else
                        {
                            DebugHelper.LogError(DebugTypeEnum.OtherLog, "没找到怪物", true);
                        }
                    }
                }
            }

            if (m_copy != null && !string.IsNullOrEmpty(m_teamDef.m_items))
            {
                string[] items = m_teamDef.m_items.Split(';');
                foreach (string eachItem in items)
                {
                    string[] para = eachItem.Split(',');
                    if (para.Length >= 2)
                    {
                        PropData data = new PropData(int.Parse(para[0]), int.Parse(para[1]), false);
                        m_prop.Add(data);
                    }
                }
            }
        }
    }

    public int purgatoryLayer
    {
        get
        {
            return m_purgatoryLayer;
        }
    }

    public int fighting
    {
        get
        {
            return m_fighting;
        }
    }

    public int mapId
    {
        get
        {
            // Only a solo layer has m_def, so mapId is 0 for team layers and teamMapId is 0 for
            // solo layers.
            return m_def == null ? 0 : m_def.m_copyId;
        }
    }

    public int teamMapId
    {
        get
        {
            return m_teamDef == null ? 0 : m_teamDef.m_copyId;
        }
    }

    public Copy_infoDef copy
    {
        get
        {
            return m_copy;
        }
    }

    public string bossName
    {
        get
        {
            // The boss fields read from the monster config of the first boss entry; they are empty
            // or 0 when no boss was resolved.
            return m_boss == null ? string.Empty : m_boss.m_name;
        }
    }

    public int bossLevel
    {
        get
        {
            return m_boss == null ? 0 : m_boss.m_level;
        }
    }

    public string sprite
    {
        get
        {
            return m_boss == null ? string.Empty : m_boss.m_head;
        }
    }

    public List<PropData> prop
    {
        get
        {
            return m_prop;
        }
    }

    public bool isPass
    {
        get
        {
            return m_isPass;
        }
    }

    public Dictionary<int, TargetMonster> monster
    {
        get
        {
            // Returns the live dictionary, which CurrentPurgatoryData keeps and mutates; it is not
            // a copy.
            return m_dic;
        }
    }

    public void SetIsPass(bool isPass)
    {
        m_isPass = isPass;
    }
}
