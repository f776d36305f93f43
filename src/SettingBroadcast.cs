/// <summary>
/// Settings broadcast codes, implicitly numbered from Show at zero; SellDecom ends at twelve.
/// </summary>
public enum  SettingBroadcast
{
    Show,
    Hide,
    BtnType_Click,
    Refresh_MedicineList,
    Update_Music,
    Medicine_Select,
    Init,
    TopBtn_Ref,
    InitAD,
    Set_Medicine,//设置药水
    ChangeQuickKey,
    Close_Medicine,//关闭药品选择

    SellDecom,
}
