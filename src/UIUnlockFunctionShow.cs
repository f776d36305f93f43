/*
 * Shows a timed pop-up when a function or a set-bonus property unlocks. Start subscribes Ref and
 * RefProperties to the two unlock events. Each handler picks a panel with SetGOActivite, fills the
 * label and icon, resets the shared TimeCounter and sets m_work, which starts the animation in
 * Update. RefProperties also rebuilds Attribute_list from a Suit_propsDef scaled by player level
 * and turns it into text lines. After 3.5 seconds Update hides everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIUnlockFunctionShow : MonoBehaviour 
{
    [SerializeField]
    UISprite m_icon;
    [SerializeField]
    UILabel m_text;
    [SerializeField]
    UILabel[] m_attr;
    [SerializeField]
    GameObject[] m_panel;
    [SerializeField]
    ParticleScaleControl m_control;
    [SerializeField]
    GameObject m_go;
    TimeCounter m_counter;
    /// <summary>
    /// True while the pop-up runs; both handlers set it and Update clears it after 3.5 seconds.
    /// </summary>
    bool m_work;
    UnlockHint_Type m_type;
    /// <summary>
    /// Target of the closing animation: between 3.0 and 3.5 seconds the pop-up moves from the
    /// origin toward (x, y) as it shrinks.
    /// </summary>
    float x;
    float y;

    Dictionary<int, int> Attribute_list = new Dictionary<int, int>();
    // Use this for initialization
    void Start()
    {
        // The counter is created before the handlers are registered, so a handler never calls
        // ResetCounter on a null counter.
        m_counter = new TimeCounter();
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.UnLock_Function, new Action<int>(Ref));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.UnLock_Property, new Action<int, int>(RefProperties));
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.UnLock_Function, new Action<int>(Ref));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.UnLock_Property, new Action<int, int>(RefProperties));
    }

    /// <summary>
    /// Shows the function-unlock panel for taskId. Entries in SpecialNameDic take precedence over
    /// the manager's regular unlock lookup; if neither matches, nothing is shown.
    /// </summary>
    void Ref(int taskId)
    {
        // Looked up again on every call because RefProperties points m_text at a label on the
        // other panel.
        m_text = m_panel[0].transform.FindChild("Label").GetComponent<UILabel>();
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.SpecialNameDic != null &&
           SingleInstance.SingleInstance<UnlockFunctionManager>.instance.SpecialNameDic.ContainsKey(taskId))
        {
            m_type = UnlockHint_Type.UnlockFunction;
            SetGOActivite(m_type);
            m_work = true;
            m_go.SetActive(true);
            m_counter.ResetCounter();
           
            // Assumes SpecialDic has an entry for every key of SpecialNameDic, since its indexer
            // is used without a check.
            m_text.text = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.SpecialNameDic[taskId];
            m_icon.spriteName = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.SpecialDic[taskId].m_icon;
            m_control.gameObject.SetActive(true);
            m_control.Clear();
        }
        else if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByTaskID(taskId))
        {
            m_type = UnlockHint_Type.UnlockFunction;
            SetGOActivite(m_type);
            m_work = true;
            m_go.SetActive(true);
            m_counter.ResetCounter();
            m_text.text = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.GetName(taskId);
            m_icon.spriteName = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.GetIcon(taskId);
            m_control.gameObject.SetActive(true);
            m_control.Clear();
        }
    }

    /// <summary>
    /// Shows the property panel for the given type and term. The label is set for types 1 to 3 even
    /// when no definition is found, but the panel, attributes and animation appear only when a
    /// Suit_propsDef exists.
    /// </summary>
    void RefProperties(int type, int term)
    {
        m_type = UnlockHint_Type.PropertyActivition;
        m_text = m_panel[1].transform.FindChild("ltite").GetComponent<UILabel>();
        m_icon.spriteName = "icon_duanzaot";
        // The id joins the decimal digits of type, the player's career and term: type 2, career 3,
        // term 5 give "235", so id 235.
        Suit_propsDef def = SingleInstance.SingleInstance<Suit_propsDefManager>.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}", type, Helpers.playerInfo.m_career, term)));
        // Any other type leaves the label text as it was.
        switch(type)
        {
            case 1:
                m_text.text = string.Format(Helpers.Language(906601), term);
                break;
            case 2:
                m_text.text = string.Format(Helpers.Language(906602), term);
                break;
            case 3:
                m_text.text = string.Format(Helpers.Language(906603), term);
                break;
        }

        if (def != null)
        {
            SetGOActivite(m_type);
            AssemblyEquipStartAttribute(def, ref Attribute_list);

            List<string> str = new List<string>();
            GetEquipStartAttribute(ref str);

            // Lines fill the m_attr labels in order; spare labels are blanked and lines beyond the
            // label count are dropped.
            for (int i = 0; i < m_attr.Length; ++i)
            {
                if (i >= str.Count)
                {
                    m_attr[i].text = string.Empty;
                }
                else
                {
                    m_attr[i].text = str[i];
                }
            }

            m_work = true;
            m_go.SetActive(true);
            m_counter.ResetCounter();
            m_control.gameObject.SetActive(true);
            m_control.Clear();
        }
    }

    /// <summary>
    /// Hides every panel, then shows the one whose index equals the integer value of type; m_panel
    /// needs an element at that index.
    /// </summary>
    void SetGOActivite(UnlockHint_Type type)
    {
        for (int i = 0; i < m_panel.Length; ++i)
        {
            m_panel[i].SetActive(false);
        }
        m_panel[(int)type].SetActive(true);
    }

    /// <summary>
    /// Timeline once m_work is set: grow over 0.1 s, hold, shrink and move between 3.0 and 3.5 s,
    /// then hide.
    /// </summary>
    void Update()
    {
        if (m_work)
        {
            float time = m_counter.GetPassTime();
            if (time <= 0.1f)
            {
                // Scale grows linearly from 0 to 1; at 0.05 s the rate is 0.5.
                float rate = time / 0.1f;
                m_control.SetSize(1.0f);
                m_go.transform.localScale = new Vector3(rate, rate);
                m_go.transform.localPosition = Vector3.zero;
            }
            else if (time <= 1.0f)
            {
                // Between 1.0 and 3.0 seconds no branch runs, so the transform keeps this full
                // scale.
                m_go.transform.localScale = Vector3.one;
            }
            else if (time >= 3.0f && time <= 3.5f)
            {
                // Rate falls from 1 to 0: at 3.25 s it is 0.5, giving half scale, half particle
                // size and a position halfway to (x, y).
                float rate = (3.5f - time) / 0.5f;
                m_control.SetSize(rate);
                m_go.transform.localScale = new Vector3(rate, rate);
                m_go.transform.localPosition = new Vector3(x * (1.0f - rate), y * (1.0f - rate));
            }
            else if (time > 3.5f)
            {
                m_work = false;
                m_go.SetActive(false);
                m_control.gameObject.SetActive(false);
            }
        }
    }

    #region 计算属性

    /// <summary>
    /// Appends one display line per entry of Attribute_list. Keys 6, 8 and 10 become "min-max"
    /// lines that include keys 7, 9 and 11, which are skipped on their own, so a 7 without a 6
    /// yields no line.
    /// </summary>
    public void GetEquipStartAttribute(ref List<string> cur)
    {
        foreach (var value in Attribute_list)
        {
            string b_str = string.Empty;
            if (CheckAssemblyAttribute(value.Key, Attribute_list, ref b_str, false))
            {
                cur.Add(b_str);
            }
            else if (value.Key != 7 && value.Key != 9 && value.Key != 11)
            {
                b_str = string.Format("{0} +{1}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(value.Key), value.Value);
                cur.Add(b_str);
            }
        }
    }

    /// <summary>
    /// Formats the range for keys 6/7, 8/9 or 10/11 into str and returns true; other types return
    /// false with str untouched. A missing partner reads as 0: 6 at 120 with no 7 gives "name
    /// +120-0".
    /// </summary>
    bool CheckAssemblyAttribute(int type, Dictionary<int, int> dic, ref string str, bool showColor)
    {
        if (type.Equals(6))
        {
            int i, j = 0;
            dic.TryGetValue(6, out i);
            dic.TryGetValue(7, out j);
            str = string.Format("{0} +{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(6), i, j);
            return true;
        }
        else if (type.Equals(8))
        {
            int i, j = 0;
            dic.TryGetValue(8, out i);
            dic.TryGetValue(9, out j);
            str = string.Format("{0} +{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(8), i, j);
            return true;
        }
        else if (type.Equals(10))
        {
            int i, j = 0;
            dic.TryGetValue(10, out i);
            dic.TryGetValue(11, out j);
            str = string.Format("{0} +{1}-{2}", SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(10), i, j);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears _list, then adds each nonzero stat of def under a fixed id: hp 2, attack 6/7, magic
    /// 8/9, dow 10/11, def 12, magic_def 13 via Formula_1; hit 14, miss 15, atk_speed 16, ren_xin
    /// 17, crit 26, crit_dodge 28 via Formula_2. Zero stats add no entry.
    /// </summary>
    void AssemblyEquipStartAttribute(Suit_propsDef def, ref Dictionary<int, int> _list)
    {
        _list.Clear();
        if (def == null || def == null)
        {
            return;
        }
        if (!def.m_hp.Equals(0))
        {
            if (_list.ContainsKey(2))
            {
                _list[2] += Formula_1(def.m_hp);
            }
            else
            {
                _list.Add(2, Formula_1(def.m_hp));
            }
        }

        if (!def.m_atk_min.Equals(0))
        {
            if (_list.ContainsKey(6))
            {
                _list[6] += Formula_1(def.m_atk_min);
            }
            else
            {
                _list.Add(6, Formula_1(def.m_atk_min));
            }
        }

        if (!def.m_atk_max.Equals(0))
        {
            if (_list.ContainsKey(7))
            {
                _list[7] += Formula_1(def.m_atk_max);
            }
            else
            {
                _list.Add(7, Formula_1(def.m_atk_max));
            }
        }

        if (!def.m_magic_min.Equals(0))
        {
            if (_list.ContainsKey(8))
            {
                _list[8] += Formula_1(def.m_magic_min);
            }
            else
            {
                _list.Add(8, Formula_1(def.m_magic_min));
            }
        }

        if (!def.m_magic_max.Equals(0))
        {
            if (_list.ContainsKey(9))
            {
                _list[9] += Formula_1(def.m_magic_max);
            }
            else
            {
                _list.Add(9, Formula_1(def.m_magic_max));
            }
        }

        if (!def.m_dow_min.Equals(0))
        {
            if (_list.ContainsKey(10))
            {
                _list[10] += Formula_1(def.m_dow_min);
            }
            else
            {
                _list.Add(10, Formula_1(def.m_dow_min));
            }
        }

        if (!def.m_dow_max.Equals(0))
        {
            if (_list.ContainsKey(11))
            {
                _list[11] += Formula_1(def.m_dow_max);
            }
            else
            {
                _list.Add(11, Formula_1(def.m_dow_max));
            }
        }

        if (!def.m_def.Equals(0))
        {
            if (_list.ContainsKey(12))
            {
                _list[12] += Formula_1(def.m_def);
            }
            else
            {
                _list.Add(12, Formula_1(def.m_def));
            }
        }

        if (!def.m_magic_def.Equals(0))
        {
            if (_list.ContainsKey(13))
            {
                _list[13] += Formula_1(def.m_magic_def);
            }
            else
            {
                _list.Add(13, Formula_1(def.m_magic_def));
            }
        }

        if (!def.m_hit.Equals(0))
        {
            if (_list.ContainsKey(14))
            {
                _list[14] += Formula_2(def.m_hit);
            }
            else
            {
                _list.Add(14, Formula_2(def.m_hit));
            }
        }
        if (!def.m_miss.Equals(0))
        {
            if (_list.ContainsKey(15))
            {
                _list[15] += Formula_2(def.m_miss);
            }
            else
            {
                _list.Add(15, Formula_2(def.m_miss));
            }
        }
        if (!def.m_crit.Equals(0))
        {
            if (_list.ContainsKey(26))
            {
                _list[26] += Formula_2(def.m_crit);
            }
            else
            {
                _list.Add(26, Formula_2(def.m_crit));
            }
        }
        if (!def.m_crit_dodge.Equals(0))
        {
            if (_list.ContainsKey(28))
            {
                _list[28] += Formula_2(def.m_crit_dodge);
            }
            else
            {
                _list.Add(28, Formula_2(def.m_crit_dodge));
            }
        }
        if (!def.m_ren_xin.Equals(0))
        {
            if (_list.ContainsKey(17))
            {
                _list[17] += Formula_2(def.m_ren_xin);
            }
            else
            {
                _list.Add(17, Formula_2(def.m_ren_xin));
            }
        }
        if (!def.m_atk_speed.Equals(0))
        {
            if (_list.ContainsKey(16))
            {
                _list[16] += Formula_2(def.m_atk_speed);
            }
            else
            {
                _list.Add(16, Formula_2(def.m_atk_speed));
            }
        }
    }

    /// <summary>
    /// Scales a base stat by (0.15·L² + 5·L)·0.0225 for player level L, floored. At level 10 the
    /// factor is (15 + 50)·0.0225 = 1.4625, so a base of 100 gives 146.
    /// </summary>
    int Formula_1(int normal)
    {
        int old = 0;
        old = Mathf.FloorToInt((float)((Mathf.Pow(Helpers.playerInfo.m_level, 2) * 0.15f + Helpers.playerInfo.m_level * 5) * 0.0225) * normal);
        return old;
    }

    /// <summary>
    /// Scales a base stat by L^1.8·(5 + 0.95·L)·0.018·0.36/11, floored. At level 10 that is about
    /// 63.1·14.5·0.018·0.36/11 ≈ 0.539, so a base of 10 gives 5.
    /// </summary>
    int Formula_2(int normal)
    {
        int old = 0;
        old = Mathf.FloorToInt((float)(Mathf.Pow(Helpers.playerInfo.m_level, 1.8f) * (5 + Helpers.playerInfo.m_level * 0.95f) * 0.018 * Mathf.Pow(0.6f, 2) / 11d) * normal);
        return old;
    }
    #endregion
}
