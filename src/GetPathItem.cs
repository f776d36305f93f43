using UnityEngine;

/// <summary>
/// One way of getting an item in the UIGetPath list: icon, name and description of a GetpathDef
/// row; clicking it goes there through GetPathManger.
/// </summary>
public class GetPathItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_info;

    private GetpathDef m_data;

    public void Init(GetpathDef data)
    {
        m_data = data;
        m_icon.spriteName = data.m_icon;
        m_name.text = Helpers.Language(data.m_name);
        m_info.text = Helpers.Language(data.m_info);
    }

    public void ButtonOnClick()
    {
        if (m_data != null)
        {
            SingleInstance.SingleInstance<GetPathManger>.instance.GoTo(m_data);
        }
    }
}
