/*
 * Learn only raises Skill_Learn_Button; Start is empty.
 */
using UnityEngine;

public class SkillLearnButton : MonoBehaviour
{
    void Start()
    {
    }

    public void Learn()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Skill_Learn_Button);
    }
}
