/*
 * Fills its slot array from SetSkillSlot events, which carry one skill id per slot. The handler is
 * registered in Awake and removed in OnDestroy.
 */
using UnityEngine;
using SingleInstance;

public class UISkillSlotButton : MonoBehaviour
{

    [SerializeField]
    private UISkillSlot[] m_slots;

    private int m_length;

	// Use this for initialization
	void Awake ()
    {
        m_length =  m_slots.Length;

        SingleInstance<UIEventManager>.instance.AddEvent<int[]>(UIEventEnum.SetSkillSlot,SetSkillButton);
	}

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int[]>(UIEventEnum.SetSkillSlot, SetSkillButton);
    }

    private void SetSkillButton(int[] slots)
    {
        // Walks only the shorter of the id array and the slot array, so 5 ids for 4 slots fill 4
        // slots. Slots beyond the ids keep their previous skill, and an id of 0 clears a slot.
        int t = slots.Length <= m_length ? slots.Length : m_length;

        for (int i = 0; i < t; i++)
        {
            if (slots[i] != 0)
            {
                SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(slots[i]);

                m_slots[i].SetSkill(def);
            }
            else
            {
                m_slots[i].SetSkill(null);
            }
        }
    }

    void Click(GameObject go)
    {
        
    }
}
