/*
 * Drives an add-friend popup. Start fills its labels and input placeholder with localized text,
 * NameChange removes spaces and trims the typed name, and SureOnClick sends an add-by-name request
 * with the input text to the map server, then hides the popup.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class AddFriend : MonoBehaviour {

    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private UIInput m_input;

    [SerializeField]
    private UILabel m_cancel;

    [SerializeField]
    private UILabel m_sure;

    void Start()
    {
        m_title.text = Helpers.Language(80026);
        m_cancel.text = Helpers.Language(80024);
        m_sure.text = Helpers.Language(80023);
        m_input.defaultText = Helpers.Language(80027);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void CancelOnClick()
    {
        gameObject.SetActive(false);
    }
    public void NameChange()
    {
        m_input.value = m_input.value.Replace(" ", string.Empty);
        // Drops one trailing character per pass until the symbol-stripped length is at most six,
        // so "abcdefgh" becomes "abcdef". The loop is skipped when the input's character limit is
        // zero or less.
        while (m_input.characterLimit > 0 && NGUIText.StripSymbols(m_input.value).Length > 6)
        {
            m_input.value = m_input.value.Substring(0, m_input.value.Length - 1);
        }
    }
    public void SureOnClick()
    {
        ProtoNetWorkMessage.c2gs_add_friend_by_name protoc = new c2gs_add_friend_by_name();
        protoc.name = m_input.value;
        MapServer.instance.Send(protoc, GameCode.cmd_c2gs_add_friend_by_name);
        gameObject.SetActive(false);
    }
}
