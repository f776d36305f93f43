using UnityEngine;
using ProtoNetWorkMessage;

/// <summary>
/// Guild creation dialog on the find-or-create screen: the player types a name and confirms. An
/// empty name or one holding a banned keyword is refused with a hint; otherwise c2gs_create_league
/// goes out and the reply (gs2c_create_league) opens the new guild.
/// </summary>
public class CreateInterFace : MonoBehaviour
{
    [SerializeField]
    private UIInput m_input;

    public void CreateOnClick()
    {
        if (m_input.value.Length > 0)
        {
            foreach (KeywordDef t in SingleInstance.SingleInstance<KeywordDefManager>.instance.data.Values)
            {
                if (m_input.value.Contains(t.m_key))
                {
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_5,
                        Helpers.Language(Define.ID_Name_Keyword), Helpers.Language(Define.ID_Sure), delegate ()
                        {
                            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        });
                    return;
                }
            }

            c2gs_create_league msg = new c2gs_create_league();
            msg.name = m_input.value;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_create_league);
        }
        else
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_5,
                Helpers.Language(10119), Helpers.Language(Define.ID_Sure), delegate ()
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
        }
    }

    public void CloseOnClick()
    {
        gameObject.SetActive(false);
    }
}
