/*
 * One row of the friend list. Init binds a FriendData record and draws its career icon, name,
 * level, fighting power and online text. Its click handlers open the player view or raise a
 * friend-operation UI event. Selection lives in a static field shared by every row, so
 * highlighting one row puts the normal background back on the row selected before it. All
 * background and career sprite names come from one sprite array, read by fixed index.
 */
using UnityEngine;
using ProtoNetWorkMessage;

//*************************************************
//好友列表项
//*************************************************
public class FriendListItem : UIControl
{
    [SerializeField]
    private UISprite    m_bg;               //背景图
    [SerializeField]
    private UISprite    m_carrer;           //职业
    [SerializeField]
    private UILabel     m_level;            //等级
    [SerializeField]
    private UILabel     m_name;             //名字
    [SerializeField]
    private UILabel     m_fighting;         //战力
    [SerializeField]
    private UILabel     m_onLineState;      //在线状态
    [SerializeField]
    private GameObject  m_reminder;         //私聊未读提示
    /// <summary>
    /// Indexes 0 to 2 hold the career icons, and 3 and 4 hold the normal and selected backgrounds.
    /// BGSprite and CarrerSprite read these positions directly, so the array needs at least five
    /// entries.
    /// </summary>
    [SerializeField, TooltipAttribute("战、法、道、正常背景、选中背景")]
    private SpriteArray m_array;            //背景图片资源

    private FriendData  m_data;             //数据
    /// <summary>
    /// Because this field is static, there is one selection across all rows, not one per row.
    /// </summary>
    private static FriendListItem m_select;  //选择项

    public FriendData   data
    {
        get { return m_data; }
    }

    //显示
    public void Init(FriendData data)
    {
        base.Show();

        m_data = data;
        // With null data the row is still shown, but it keeps whatever labels it had before and
        // UpdateUI is not run.
        if (m_data != null)
        {
            m_bg.spriteName = BGSprite(false);
            m_carrer.spriteName = CarrerSprite(data.career);
            m_name.text = data.name;
            UpdateUI();

            m_reminder.SetActive(false);
        }
    }

    //隐藏
    public void UnInit()
    {
        base.Hide();
    }

    //查看
    public void SeeOnClick()
    {
        Select(this);
        if (m_data != null)
        {
            Helpers.SeePlayer(m_data.friendId, BeforeSee_Type.None);
        }
    }

    //刷新UI
    public void UpdateUI()
    {
        // Reads m_data without a check, so call this only after Init has bound non-null data. The
        // level and fighting values are formatted into language strings 80004 and 80005.
        m_level.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(80004),
                                       m_data.level);
        m_fighting.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(80005),
                                         m_data.fighting);
        m_onLineState.text = m_data.online == Online_State_Type.Online 
                           ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(10054) 
                           : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(10055);
    }

    //菜单
    public void OperationOnClick()
    {
        Select(this);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendListItem>(UIEventEnum.Social_Friend_Operation, this);
    }



    //选择项发生变化
    private void Select(FriendListItem select)
    {
        // For example, clicking row B while row A is selected first sets A back to index 3, then
        // records B and gives it index 4. Passing null only clears the old highlight.
        if (m_select != null)
        {
            m_select.m_bg.spriteName = m_select.BGSprite(false);
        }
        m_select = select;
        if (m_select != null)
        {
            m_select.m_bg.spriteName = m_select.BGSprite(true);
        }
    }

    // 0：战士、1：法师、2：道士、3: 正常背景、4:选中背景
    //背景图
    private string BGSprite(bool SELECT)
    {
        return SELECT ? m_array.array[4] : m_array.array[3];
    }
    //职业
    private string CarrerSprite(CommonEnum.Career_Type career)
    {
        // Any career other than these three keeps the empty string, so the icon's sprite name
        // becomes empty.
        string name = string.Empty;

        switch (career)
        {
            case CommonEnum.Career_Type.Warrior:
                name = m_array.array[0];
                break;
            case CommonEnum.Career_Type.Master:
                name = m_array.array[1];
                break;
            case CommonEnum.Career_Type.Taoist:
                name = m_array.array[2];
                break;
        }

        return name;
    }
}
