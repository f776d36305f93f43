/*
 * Click sets UIGetPath.m_itemId to 2 before opening UIGetPath.
 */
using UnityEngine;

public class SkillBookGetButton : MonoBehaviour
{
    public void Click()
    {
        UIGetPath.m_itemId = 2;
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
    }
}
