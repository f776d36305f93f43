/*
 * One slot in the gem compound list. SetData shows an item's icon, count, bind lock and level, or
 * blanks the slot when given null. Clicking a filled slot looks up its stone definition and either
 * posts a message or raises two events carrying the item and this slot.
 */
using UnityEngine;

public class GemCompoundItem : MonoBehaviour
{
    [SerializeField]
    protected UISprite mIcon;
    [SerializeField]
    protected UISprite mXiushi;
    [SerializeField]
    protected UILabel mNum;
    [SerializeField]
    protected GameObject mLock;
    [SerializeField]
    protected UILabel mLevel;

    private int m_num;

    public Item m_Item;
    /// <summary>
    /// The count shown after the slash. Counts below it are drawn red and counts at or above it
    /// green, so 2 shows a red "2/3" and 3 shows a green "3/3".
    /// </summary>
    private int m_jug = 3;
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = ItemCallBack;
    }

    void Update()
    {

    }
    public void SetData(Item _item)
    {
        m_Item = _item;
        if (null == m_Item )
        {
            mNum.text = string.Empty;
            mIcon.spriteName = string.Empty;
            mLock.SetActive(false);
            mLevel.text = string.Empty;
        }
        else
        {
            mIcon.spriteName = m_Item.Icon;
            m_num = m_Item.number;
            SetNumColor();
            if (m_Item.Bind == 1)
            {
                mLock.SetActive(true);
            }
            else
            {
                mLock.SetActive(false);
            }
            mLevel.text = string.Concat(m_Item.EquipLevel,SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950065));
        }
    }

    private void ItemCallBack(GameObject sender)
    {
        if (null == m_Item)
        {
            return;
        }
        StoneDef def = SingleInstance.SingleInstance<StoneDefManager>.instance.GetDataByID(m_Item.ItemID);
        // A stone whose compose id is 0 gets message 800008 and raises no selection events. A
        // missing definition skips this check, and the item is still selected.
        if (def != null && def.m_compose_id.Equals(0))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800008));
            return;
        }
       
        // The item change event goes out before the slot choice event.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GemCompoundItemChange, m_Item);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GemCompoundChooseChange, this);
    }
    private void SetNumColor()
    {
        if (m_num < m_jug)
        {
            mNum.text = string.Format("[FF0033]{0}[-]/{1}" , m_num , m_jug );
        }
        else
        {
            mNum.text = string.Format("[00CC33]{0}[-]/{1}", m_num, m_jug ); 
        }
    }
}
