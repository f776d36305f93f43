/*
 * Sets up the login selection screen on wake. It picks one of two background textures from the
 * screen aspect, widens the root on wide screens, switches straight to the account-login panel and
 * shows a version label. GotoOurLogin records choice 1 in the locally saved file and saves it,
 * clearing the stored register account when the previous choice was 2. Back returns from the login
 * panel to the selection face, but only while the game state machine is in a Login or
 * Choice_Server state.
 */
using UnityEngine;

public class LoginSelete : MonoBehaviour
{
    [SerializeField]
    UITexture m_textureIphone;

    [SerializeField]
    UITexture m_textureIpad;

    [SerializeField]
    GameObject m_outLogin;

    [SerializeField]
    GameObject m_sdkLogin;

    [SerializeField]
    GameObject m_ourSDKlogin;

    [SerializeField]
    GameObject m_back;

    [SerializeField]
    GameObject m_seleteFace;

    [SerializeField]
    UILabel m_version;

    void Awake()
    {
        TimeMessageRecv.GetInstance();

        float Height = 1.7777778f;
        float rate = (float)Screen.width / (float)Screen.height;
        // scale compares the screen aspect with 16:9. A 1024x768 screen gives 1.333 / 1.778 =
        // 0.75, so it counts as a pad. A 2340x1080 screen gives about 1.22, which leaves bpad
        // false and stretches x and z by that factor instead.
        float scale = rate / Height;

        bool bpad = false;
        if (scale <= 0.8f)
        {
            bpad = true;
        }
        else if (scale > 0.8f && scale <= 1.0f)
        {
            bpad = false;
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x * scale, transform.localScale.y, transform.localScale.z * scale);
        }

        SetTexture(bpad);

        GotoOurLogin();

        m_version.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950189) + Define.ClientVersion;
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<GameSpace.GameEventManager>.instance.RemoveEvent(GameEventEnum.TimeSDK_Back, this.Back);
    }

    public void Back() {
        if (SingleInstance.SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Login)
            || SingleInstance.SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Choice_Server)) {
            m_outLogin.SetActive(false);
            m_seleteFace.SetActive(true);
        }
    }

    public void GotoTimeSDK()
    {
    }

    public void GotoOurLogin()
    {
        if (SingleInstance.SingleInstance<LocallySaveFile>.instance.m_issueSelete == 2)
        {
            SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount = string.Empty;
        }

        SingleInstance.SingleInstance<LocallySaveFile>.instance.m_issueSelete = 1;
        SingleInstance.SingleInstance<LocallySaveFile>.instance.Save();

        m_outLogin.SetActive(true);
        m_seleteFace.SetActive(false);
    }

    void SetTexture(bool bPad)
    {
        m_textureIpad.gameObject.SetActive(bPad);
        m_textureIphone.gameObject.SetActive(!bPad);
    }

}
