/*
 * Handles the system menu's bottom buttons: leaving the running game behind a confirm dialog,
 * opening a web page, and the static reply once the login server connects. A click stores the
 * prompt text in strHint and opens UICommonHint. Confirming closes the hint and the system panel,
 * runs the return path for the captured SettingBtnType, and stops automatic path finding. Every
 * return path calls the same four SystemSettingManager setters before handing the state change to
 * NetworkHelper.
 */
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using GameCommonData;
using ProtoNetWorkMessage;

public class BottomBtn : MonoBehaviour {


    /// <summary>
    /// Prompt for the next dialog; each button handler sets it before ShowHintUI reads it.
    /// </summary>
    private string strHint = string.Empty;

    /// <summary>
    /// Dialog texts fetched once, when the component is created.
    /// </summary>
    private string STR_CANCEL = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70002);
    private string STR_SURE = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70001);
    private string STR_CHANGE_ROLE = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950169);
    private string STR_CHANGE_SERVER = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950170);
    private string STR_EXITGAME = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950171);

    /// <summary>
    /// 切换角色
    /// </summary>
    public void ChangeRoleBtnClick()
    {
        strHint = STR_CHANGE_ROLE;
        ShowHintUI(SettingBtnType.ChangeRole);
    }
    /// <summary>
    /// 切换服务器
    /// </summary>
    public void ChangeServerBtnClick()
    {
        strHint = STR_EXITGAME;
        ShowHintUI(SettingBtnType.ExitGame);
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExitGameBtnClick()
    {
    }

    public void GameNoticeBtnClick()
    {
        Application.OpenURL("http://community.example/gamecafe");
    }
    /// <summary>
    /// 按钮回调
    /// </summary>
    /// <param name="type"></param>
    private void ShowHintUI(SettingBtnType type)
    {
        // Cancel only closes the hint; confirm also closes UISystem, runs the chosen path and
        // stops automatic path finding. The delegates capture type, so confirming acts on the
        // button that opened this dialog.
        UICommonHint commonHint = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        commonHint.SetHint(HintType.OkOrCancel, strHint, STR_CANCEL, delegate()
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
        }, STR_SURE, delegate()
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISystem>(PanelShowStyle.Nomal);
            ButtonCallBack(type);
            SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.StopFindWay();
        });
    }

    private void ButtonCallBack(SettingBtnType type)
    {
        // A type with no case does nothing, though the dialog has already closed both panels.
        switch (type)
        {
            case SettingBtnType.ChangeRole:
                BackToSelectRole();
                break;
            case SettingBtnType.ChangeServer:
                BackToSelectServer();
                break;
            case SettingBtnType.ExitGame:
                BackToLogin();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 返回到选服界面
    /// </summary>
    private void BackToSelectServer()
    {
        // These four calls precede each return path, so leaving by any route runs them before
        // NetworkHelper changes state.
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSellState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSells();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPickState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPicks();

        NetworkHelper.RecentServer(NetworkHelper.State.GamePlay);
    }

    /// <summary>
    /// 返回到选人界面
    /// </summary>
    private void BackToSelectRole()
    {
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSellState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSells();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPickState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPicks();

        NetworkHelper.ChoiceRole(NetworkHelper.State.GamePlay);
    }

    /// <summary>
    /// 返回到登录界面
    /// </summary>
    private void BackToLogin()
    {
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSellState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSells();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPickState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPicks();

        NetworkHelper.AfreshLogin(NetworkHelper.State.GamePlay);
    }

    /// <summary>
    /// 登录服务器连接成功回调(登录服)
    /// </summary>
    public static void LoginServerConnectSuccess()
    {
        c2ls_login_test msg = new c2ls_login_test();
        // The request carries the stored account and a fixed platform_id.
        msg.account = SingleInstance.SingleInstance<LoginData>.instance.account;
        msg.platform_id = 100;
        MD5 md5 = new MD5CryptoServiceProvider();
        // The password is encoded as UTF-16 little-endian (Encoding.Unicode) before MD5. Each of
        // the 16 hash bytes becomes two lowercase hex digits, so sign is always 32 characters
        // long.
        byte[] result = md5.ComputeHash(Encoding.Unicode.GetBytes(SingleInstance.SingleInstance<LoginData>.instance.password));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in result)
        {
            sb.Append(b.ToString("x2"));
        }
        msg.sign = sb.ToString();
        // device_imei takes Unity's device identifier, and screen_size takes the IDFA value from
        // IOSDevInfo.
        msg.device_imei = SystemInfo.deviceUniqueIdentifier;
        msg.screen_size = SingleInstance.SingleInstance<IOSDevInfo>.instance.IDFA;
        // int.Parse throws FormatException when IssueName is not a whole number, and then nothing
        // is sent.
        msg.channel_id = int.Parse(Define.IssueName);
        SingleInstance.SingleInstance<GlobalServer>.instance.Send(msg, GameCode.CMD_C2LS_Login_Test);
        // The hold-on state is shown only after the request has been handed to GlobalServer.
        NetworkHelper.OpenHoldOn();
    }

}
