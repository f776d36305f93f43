/*
 * Raises the Skill_Clean_Button UI event, with no payload, when Clean is called.
 */
using UnityEngine;
using SingleInstance;

public class SkillSlotCleanButton : MonoBehaviour
{
    public void Clean()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Skill_Clean_Button);
    }
}
