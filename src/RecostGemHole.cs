/*
 * Shows one stone hole for the recast panel. It draws the hole background by stone type and the
 * inlaid stone's icon and description, or the type's attribute text when the hole is empty, plus
 * an optional lock button. Each hole keeps its own lock flag, while the shared lock count and cap
 * live in Helpers. Each lock change raises EquipRecostItemLock so the left panel re-prices.
 * LockColor greys the text of locked holes and, for the new-result column, tints unlocked ones.
 */
using UnityEngine;

public class RecostGemHole :MonoBehaviour
{
    private const string NOLOCK = "button_weisuo";
    private const string LOCK = "button_suo";
    [SerializeField]
    private UILabel m_des;
    [SerializeField]
    private UISprite m_hole;
    [SerializeField]
    public UISprite m_gem;
    [SerializeField]
    private UISprite m_lock;
    /// <summary>
    /// Hole id and stone data id from the last SetData call. A stone id of 0 means the hole is
    /// empty.
    /// </summary>
    private int heloId;
    private int stoneId;
    private bool b_lock;
    public int HeloId { get { return heloId; } }
    public int StoneId { get { return stoneId; } }
    public bool Lock { get { return b_lock; } }
    private void Start()
    {        
        // Holes with no lock sprite assigned cannot be locked.
        if(m_lock!=null)
        {
            UIEventListener.Get(m_lock.gameObject).onClick = LockCallBack;
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info">属性孔信息</param>
    /// <param name="id">第几个孔</param>
    public void SetData(Stone_Item_Info info, int id)
    {
       
        heloId = info.hole_id;
        stoneId = info.strone_data_id;
        m_hole.spriteName = Helpers.instance.GetStoneBackNameByType((Item_Stone_Type)info.type);
        // A nonzero stone id means a stone is inlaid. Its icon fills m_gem, which the left panel
        // reads to tell filled holes from empty ones.
        if (info.strone_data_id !=0)
        {
            if (m_gem != null)
                m_gem.spriteName = info.icon;
            m_des.text = info.desc;
            m_des.color = new Color(9 / 255f, 225 / 255f, 39 / 255f);
        }
        else
        {
            if (m_gem != null)
                m_gem.spriteName = string.Empty;
            m_des.text = Helpers.instance.GetStoneAttributeByType((Item_Stone_Type)info.type);
            m_des.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
        }
    }
    /// <summary>
    /// 恢复孔锁初始状态
    /// </summary>
    public void RecaverLock()
    {
        b_lock = false;
        if (m_lock != null)
        {
            this.m_lock.spriteName = NOLOCK;
            LockColor(b_lock, false);
        }
    }
    public void SetVisiable(bool b)
    {
        gameObject.SetActive(b);
    }
    #region 按钮回调
    /// <summary>
    /// Unlocking always succeeds and lowers the shared count, but never below zero. Locking is
    /// refused with a message once the count reaches CurRecostLockMax. With a cap of 2 and two
    /// holes locked, a third click only shows the message.
    /// </summary>
    private void LockCallBack(GameObject sender)
    {
        if(b_lock)
        {
            m_lock.spriteName = NOLOCK;
            b_lock = false;
            if (Helpers.instance.CurRecostLockNum > 0)
                Helpers.instance.CurRecostLockNum--;
            UIEventManager.instance.OnEvent(UIEventEnum.EquipRecostItemLock);
        }
        else if(Helpers.instance.CurRecostLockNum >= Helpers.instance.CurRecostLockMax)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,Helpers.instance.GetLanguageString(950063));
        }
        else
        {
            m_lock.spriteName = LOCK;
            b_lock = true;
            Helpers.instance.CurRecostLockNum++;
            UIEventManager.instance.OnEvent(UIEventEnum.EquipRecostItemLock);
        }
        LockColor(b_lock);
    }
    #endregion
    /// <summary>
    /// 设置选中孔前景为灰色或者白色
    /// </summary>
    /// <param name="bLock"></param>
    public void LockColor(bool bLock ,bool bNew=false)
    {
        // Unlocked text gets a white gradient, plus the new-value colour when bNew is true. Locked
        // text gets a grey gradient, and its colour is left as it is.
        if(!bLock)
        {
            m_des.gradientTop = new Color(1,1,1);
            m_des.gradientBottom = new Color(1, 1, 1);
            if (bNew)
                m_des.color = new Color(184/255f, 69/255f,227/255f);
        }
        else{
            m_des.gradientTop = new Color(189 / 255f, 189 / 255f, 189 / 255f);
            m_des.gradientBottom = new Color(189 / 255f, 189 / 255f, 189 / 255f);
             
        }
    }


}
