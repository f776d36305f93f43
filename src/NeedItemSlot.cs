/*
 * SetInfo writes only the number string into m_number; name is not read.
 */
using UnityEngine;

public class NeedItemSlot : MonoBehaviour
{
    [SerializeField]
    private UILabel m_number;
    [SerializeField]
    private UISprite m_icon;

    public void SetInfo(string number, string name)
    {
        m_number.text = number;
    }
}
