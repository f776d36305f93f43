using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

/// <summary>
/// Tracks which tier of the strengthening, gem and star set bonuses the player has reached, and
/// announces a tier when it is newly reached. It also reports fight stat changes.
/// </summary>
public class MessageProperties : SingleInstance<MessageProperties>
{
    public List<int> strengTerm; //强化
    public List<int> gemTerm; //宝石列表
    public List<int> startTerm; //升星

    /// <summary>
    /// These hold the last recorded tier index. OpenPanel compares TargetInt against them so that
    /// each tier is announced once.
    /// </summary>
    private int curStreng = -1; //强化的进度，-1啥也没解锁
    private int curGem = -1; //宝石等级进度
    private int curStart = -1; //升星进度

    /// <summary>
    /// Expects SetData to have set currentType and TargetInt. Fires the unlock only when TargetInt
    /// is above the recorded progress, then recomputes that progress.
    /// </summary>
    public void OpenPanel()
    {
        if (TargetInt < 0)
        {
            return;
        }
        if (currentType.Equals(1) || currentType.Equals(3)) //强化和升星
        {
            if (currentType.Equals(1) && TargetInt <= curStreng)
            {
                return;
            }
            else if (currentType.Equals(3) && TargetInt <= curStart)
            {
                return;
            }

            // The record id is type, career and threshold written one after another as decimal
            // digits. For example, type 1, career 2 and threshold 15 give 1215. int.Parse throws
            // if those digits exceed the int range.
            var globaldata = currentType == 1 ? strengTerm : startTerm;
            //获取套装属性表
            var propData = Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}", currentType, Career, globaldata[TargetInt])));
            if (propData != null)
            {
                // m_terms must parse as an int. A missing record sends no event and leaves
                // progress unchanged.
                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.UnLock_Property, currentType, int.Parse(propData.m_terms));
                // Recomputing progress here is what keeps the same tier from firing again on the
                // next SetData.
                if (currentType.Equals(1))
                    InitData1();
                else
                    InitData3();
            }
        }
        else //宝石等级
        {
            if (TargetInt <= curGem)
            {
                return;
            }
            // Builds the id the same way as the other branch, with type 2 as the first digits.
            var globaldata = gemTerm;
            //获取套装属性表
            var propData = Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}", currentType, Career, globaldata[TargetInt])));

            if (propData != null)
            {
                UIEventManager.instance.OnEvent<int, int>(UIEventEnum.UnLock_Property, currentType, int.Parse(propData.m_terms));
                InitData2();
            }
        }
    }

    private int currentType;
    private EquipMent[] EquipItems;
    private bool isAllEquip = false; //是否装备已经穿戴齐全
    private int TargetInt;
    private int GemNumLevel;
    private List<PropertiesDate> dic1 = new List<PropertiesDate>(); // 变化属性列表
    private int Career;

    /// <summary>
    /// Must run before SetData, because the threshold lists are created here. It computes the
    /// starting progress so that tiers already held are not announced later.
    /// </summary>
    public void Init()
    {
        Career = Helpers.playerInfo.m_career; //角色职业
        strengTerm = new List<int>();
        gemTerm = new List<int>();
        startTerm = new List<int>();

        string Term = Helpers.globalVariable.m_properties;
        //解析数据
        string[] EquipMaxIndex = SingleInstance<Helpers>.instance.NormalDecode(Term);
        // An empty decode leaves all three lists empty and all progress at -1.
        if (EquipMaxIndex.Length <= 0)
        {
            Debug.LogError("策划配置有问题啊,全局表套装属性条件字段");
            return;
        }
        // A parse failure, or indexing an empty threshold list with [0], lands in the catch. That
        // also skips any InitData calls that had not run yet.
        try
        {
            //强化
            if (EquipMaxIndex.Length >= 1)
            {
                // Segment order is fixed: 0 is strengthening, 1 is gems, 2 is stars. Each segment
                // is a comma-separated list of thresholds.
                string Streng = EquipMaxIndex[0];
                int[] StrengEquip = SingleInstance<Helpers>.instance.NormalDecodeToInt(Streng, ',');
                for (int i = 0; i < StrengEquip.Length; i++)
                {
                    strengTerm.Add(StrengEquip[i]);
                }
            }
            else
            {
                Debug.LogError("全局字段所有套装属性都没配置");
            }

            if (EquipMaxIndex.Length >= 2)
            {
                //宝石
                string Gem = EquipMaxIndex[1];
                int[] GemsEquip = SingleInstance<Helpers>.instance.NormalDecodeToInt(Gem, ',');
                for (int i = 0; i < GemsEquip.Length; i++)
                {
                    gemTerm.Add(GemsEquip[i]);
                }
            }
            else
            {
                Debug.LogError("全局字段宝石套装属性没配置");
            }

            //升星
            if (EquipMaxIndex.Length >= 3)
            {
                string Start = EquipMaxIndex[2];
                int[] StartEquip = SingleInstance<Helpers>.instance.NormalDecodeToInt(Start, ',');
                for (int i = 0; i < StartEquip.Length; i++)
                {
                    startTerm.Add(StartEquip[i]);
                }
            }
            else
            {
                Debug.LogError("全局字段升星套装属性没配置");
            }

            InitData1();
            InitData2();
            InitData3();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// The lowest strengthening level over slots 0 to 10 decides the tier. A single empty slot
    /// among them means no tier.
    /// </summary>
    private void InitData1()
    {
        isAllEquip = true; //装备已经穿齐
        EquipItems = Helpers.playerData.m_equips.m_equips;
        var intereg = new List<int>(); //装备等级集合
        for (int i = 0; i < EquipItems.Length; i++)
        {
            // Only the first 11 slots count. Any later slots are ignored.
            if (i >= 11)
            {
                continue;
            }
            if (EquipItems[i] == null || EquipItems[i].m_Item == null)
            {
                isAllEquip = false;
                break;
            }
            intereg.Add(int.Parse(EquipItems[i].m_Item.StrongLevel));
        }

        if (isAllEquip)
        {
            // The ascending sort makes intereg[0] the minimum. An equipment array with no slots
            // leaves intereg empty, and that index throws.
            intereg.Sort((int t1, int t2) => { return t1 != t2 ? t1.CompareTo(t2) : 0; });
            int mineq = intereg[0];
            if (mineq < strengTerm[0])
            {
                curStreng = -1;
            }
            else
            {
                // The loop never breaks, so the highest met index wins, and the last index is
                // never stored. For example, thresholds 5, 10, 15 with a minimum of 12 give 1.
                for (int i = 0; i < strengTerm.Count; i++)
                {
                    if (mineq >= strengTerm[i])
                    {
                        if (i != strengTerm.Count - 1)
                        {
                            curStreng = i;
                        }
                    }
                }
            }
        }
        else
        {
            curStreng = -1;
        }
    }

    /// <summary>
    /// Gem progress uses the sum of stone levels over slots 0 to 10. Empty slots are skipped rather
    /// than blocking the tier.
    /// </summary>
    private void InitData2()
    {
        EquipItems = Helpers.playerData.m_equips.m_equips;
        //计算所有装备的宝石等级总和
        GemNumLevel = 0;
        for (int i = 0; i < EquipItems.Length; i++)
        {
            if (EquipItems[i] == null || EquipItems[i].m_Item == null)
            {
                continue;
            }
            if (i >= 11)
            {
                continue;
            }
            // Only stones with a non-zero id count. For example, levels 3, 3 and 2 add up to 8.
            var stones = EquipItems[i].m_Item.GetStone_Item_Info.FindAll(x => x.strone_data_id != 0);
            foreach (var stone in stones)
            {
                GemNumLevel += int.Parse(stone.lv);
            }
        }

        // A zero sum gives -1 without reading gemTerm, so an empty gemTerm only throws once some
        // stone is counted.
        if (GemNumLevel > 0)
        {
            if (GemNumLevel < gemTerm[0])
            {
                curGem = -1;
            }
            else
            {
                // Meeting the last threshold ends at -1, the same as having no tier. For example,
                // thresholds 10, 20, 30 with a sum of 35 step through 0, 1 and then -1.
                for (int i = 0; i < gemTerm.Count; i++)
                {
                    if (GemNumLevel >= gemTerm[i])
                    {
                        if (i != gemTerm.Count - 1)
                        {
                            curGem = i;
                        }
                        else
                        {
                            curGem = -1;
                        }
                    }
                }
            }
        }
        else
        {
            curGem = -1;
        }
    }

    /// <summary>
    /// Same shape as strengthening, but each piece is ranked by its quality and stars.
    /// </summary>
    private void InitData3()
    {
        isAllEquip = true;
        EquipItems = Helpers.playerData.m_equips.m_equips;
        var intereg = new List<int>(); //装备等级集合
        for (int i = 0; i < EquipItems.Length; i++)
        {
            if (i >= 11)
            {
                continue;
            }
            if (EquipItems[i] == null || EquipItems[i].m_Item == null)
            {
                isAllEquip = false;
                break;
            }
            // Computed as quality times 10 plus stars, so quality 3 with 4 stars gives 34. Quality
            // outranks stars while stars stay below 10.
            intereg.Add(EquipItems[i].m_Item.EquipStart + EquipItems[i].m_Item.EquipQuality * 10);
        }

        if (isAllEquip)
        {
            intereg.Sort((int t1, int t2) => { return t1 != t2 ? t1.CompareTo(t2) : 0; });
            int mineq = intereg[0];
            if (mineq < startTerm[0])
            {
                curStart = -1;
            }
            else
            {
                // As with gems, meeting the last threshold ends at -1.
                for (int i = 0; i < startTerm.Count; i++)
                {
                    if (mineq >= startTerm[i])
                    {
                        if (i != startTerm.Count - 1)
                        {
                            curStart = i;
                        }
                        else
                        {
                            curStart = -1;
                        }
                    }
                }
            }
        }
        else
        {
            curStart = -1;
        }
    }

    //获取哪种类型的数据用于界面显示
    public void SetData(int type)
    {
        // Recomputes the tier of the chosen type into TargetInt, with -1 for no tier or for the
        // last threshold, then lets OpenPanel decide whether to announce it.
        currentType = type;
        if (currentType.Equals(1)) //强化
        {
            isAllEquip = true;
            EquipItems = Helpers.playerData.m_equips.m_equips;
            var intereg = new List<int>(); //装备等级集合
            for (int i = 0; i < EquipItems.Length; i++)
            {
                if (i >= 11)
                {
                    continue;
                }
                if (EquipItems[i] == null || EquipItems[i].m_Item == null)
                {
                    isAllEquip = false;
                    break;
                }
                intereg.Add(int.Parse(EquipItems[i].m_Item.StrongLevel));
            }

            if (isAllEquip)
            {
                intereg.Sort((int t1, int t2) => { return t1 != t2 ? t1.CompareTo(t2) : 0; });
                int mineq = intereg[0];
                if (mineq < strengTerm[0])
                {
                    TargetInt = -1;
                }
                else
                {
                    for (int i = 0; i < strengTerm.Count; i++)
                    {
                        if (mineq >= strengTerm[i])
                        {
                            if (i != strengTerm.Count - 1)
                            {
                                TargetInt = i;
                            }
                            else
                            {
                                TargetInt = -1;
                            }
                        }
                    }
                }
            }
            else
            {
                TargetInt = -1;
            }
        }
        else if (currentType.Equals(2)) //宝石
        {
            EquipItems = Helpers.playerData.m_equips.m_equips;
            //计算所有装备的宝石等级总和
            GemNumLevel = 0;
            for (int i = 0; i < EquipItems.Length; i++)
            {
                if (EquipItems[i] == null || EquipItems[i].m_Item == null)
                {
                    continue;
                }
                if (i >= 11)
                {
                    continue;
                }
                var stones = EquipItems[i].m_Item.GetStone_Item_Info.FindAll(x => x.strone_data_id != 0);
                foreach (var stone in stones)
                {
                    GemNumLevel += int.Parse(stone.lv);
                }
            }

            if (GemNumLevel > 0)
            {
                if (GemNumLevel < gemTerm[0])
                {
                    TargetInt = -1;
                }
                else
                {
                    for (int i = 0; i < gemTerm.Count; i++)
                    {
                        if (GemNumLevel >= gemTerm[i])
                        {
                            if (i != gemTerm.Count - 1)
                            {
                                TargetInt = i;
                            }
                            else
                            {
                                TargetInt = -1;
                            }
                        }
                    }
                }
            }
            else
            {
                TargetInt = -1;
            }
        }
        else if (currentType.Equals(3)) //升星
        {
            isAllEquip = true;
            EquipItems = Helpers.playerData.m_equips.m_equips;
            var intereg = new List<int>(); //装备等级集合
            for (int i = 0; i < EquipItems.Length; i++)
            {
                if (i >= 11)
                {
                    continue;
                }
                if (EquipItems[i] == null || EquipItems[i].m_Item == null)
                {
                    isAllEquip = false;
                    break;
                }
                intereg.Add(EquipItems[i].m_Item.EquipStart + EquipItems[i].m_Item.EquipQuality * 10);
            }

            if (isAllEquip)
            {
                intereg.Sort((int t1, int t2) => { return t1 != t2 ? t1.CompareTo(t2) : 0; });
                int mineq = intereg[0];
                if (mineq < startTerm[0])
                {
                    TargetInt = -1;
                }
                else
                {
                    for (int i = 0; i < startTerm.Count; i++)
                    {
                        if (mineq >= startTerm[i])
                        {
                            if (i != startTerm.Count - 1)
                            {
                                TargetInt = i;
                            }
                            else
                            {
                                TargetInt = -1;
                            }
                        }
                    }
                }
            }
            else
            {
                TargetInt = -1;
            }
        }

        OpenPanel();
    }

    /// <summary>
    /// Compares the incoming stats with the values still cached in playerData. It must run before
    /// playerData takes the new values, or every delta would be zero. Positive numbers are gains.
    /// </summary>
    public void FightPropertyChange(ProtoNetWorkMessage.gs2c_player_fight_property message)
    {
        // The same list is handed to the panel and reused, so the entries from the previous call
        // are cleared here.
        dic1.Clear();
        if (Helpers.playerData.m_maxPhyAttack != message.phy_attack_top)
        {
            // The attack ranges use the keys "1" to "6" as they are. The other stats use localized
            // names.
            AddDic("1", message.phy_attack_top - Helpers.playerData.m_maxPhyAttack);
        }
        if (Helpers.playerData.m_minPhyAttack != message.phy_attack_bottom)
        {
            AddDic("2", message.phy_attack_bottom - Helpers.playerData.m_minPhyAttack);
        }
        if (Helpers.playerData.m_maxMagAttack != message.magic_attack_top)
        {
            AddDic("3", message.magic_attack_top - Helpers.playerData.m_maxMagAttack);
        }
        if (Helpers.playerData.m_minMagAttack != message.magic_attack_bottom)
        {
            AddDic("4", message.magic_attack_bottom - Helpers.playerData.m_minMagAttack);
        }
        if (Helpers.playerData.m_maxDowAttack != message.dow_attack_top)
        {
            AddDic("5", message.dow_attack_top - Helpers.playerData.m_maxDowAttack);

        }
        if (Helpers.playerData.m_minDowAttack != message.dow_attack_bottom)
        {
            AddDic("6", message.dow_attack_bottom - Helpers.playerData.m_minDowAttack);
        }
        if (Helpers.playerData.m_phyDefence != message.phy_defence)
        {
            AddDic(Helpers.Language(30003), message.phy_defence - Helpers.playerData.m_phyDefence);
        }
        if (Helpers.playerData.m_magDefence != message.magic_defence)
        {
            AddDic(Helpers.Language(30004), message.magic_defence - Helpers.playerData.m_magDefence);
        }
        if (Helpers.playerData.m_dodge != message.dodge)
        {
            AddDic(Helpers.Language(30008), message.dodge - Helpers.playerData.m_dodge);
        }
        if (Helpers.playerData.m_hit != message.hit)
        {
            AddDic(Helpers.Language(30007), message.hit - Helpers.playerData.m_hit);
        }
        if (Helpers.playerData.m_crit != message.crit)
        {
            AddDic(Helpers.Language(30009), message.crit - Helpers.playerData.m_crit);
        }
        if (Helpers.playerData.m_critDamage != message.crit_damage)
        {
            AddDic(Helpers.Language(50007), message.crit_damage - Helpers.playerData.m_critDamage);
        }
        if (Helpers.playerData.m_resist != message.resist)
        {
            AddDic(Helpers.Language(30010), message.resist - Helpers.playerData.m_resist);
        }
        if (Helpers.playerData.m_ductility != message.ductility)
        {
            AddDic(Helpers.Language(30006), message.ductility - Helpers.playerData.m_ductility);
        }
        if (Helpers.playerData.m_suck != message.suck)
        {
            AddDic(Helpers.Language(50006), message.suck - Helpers.playerData.m_suck);
        }
        if (Helpers.playerData.m_attackSpeed != message.attack_speed)
        {
            AddDic(Helpers.Language(30011), message.attack_speed - Helpers.playerData.m_attackSpeed);
        }
        if (Helpers.playerData.m_rebound != message.rebound)
        {
            AddDic(Helpers.Language(50008), message.rebound - Helpers.playerData.m_rebound);
        }
        if (Helpers.playerData.m_ignoreDef != message.ignore_def)
        {
            AddDic(Helpers.Language(50004), message.ignore_def - Helpers.playerData.m_ignoreDef);
        }
        // The panel opens only when at least one stat changed.
        if (dic1.Count > 0)
        {
            dic1.Sort(Comparison);
            SingleInstance<UIManager>.instance.OpenUI<UIPropertiesChange>(PanelShowStyle.Nomal).ShowProperties(dic1);
        }
    }

    private void AddDic(string str, int num)
    {
        PropertiesDate date = new PropertiesDate(str, num);
        dic1.Add(date);
    }

    public int Comparison(PropertiesDate prize1, PropertiesDate prize2)
    {
        // Descending by num, so +12, +5, -3 come in that order and losses come last.
        return prize2.num.CompareTo(prize1.num);
    }
}
