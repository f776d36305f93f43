/*
 * Wing summary inside the character panel, refreshed each time the panel is enabled from the
 * player's current wing id; the Open button switches to the full wing screen.
 */
using UnityEngine;
using ProtoBuf;

public class characterWingPanel : UIWingInfo {

    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_nameBack;
    [SerializeField]
    private UISprite m_level;
    private void OnEnable()
    {
        var wing = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(GameGlobalData.instance.playerData.m_info.m_wings);
        // If the id has no definition, the widgets keep whatever they showed before.
        if (wing == null)
        {
            return;
        }

        SetWing(wing);

        m_name.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(wing.m_name);
        m_nameBack.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(wing.m_name);
        SetLevel(m_level, wing.m_level);
    }

    public void Open()
    {
        // The character UI is closed before the wing UI opens, both with the same panel show
        // style.
        UIManager.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        UIManager.instance.OpenUI<UIWing>(PanelShowStyle.CenterScaleBigNomal);
    }
}
