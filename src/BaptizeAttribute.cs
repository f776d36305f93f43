/*
 * Shows one attribute name and value row with a lock toggle. A click on the lock sprite flips the
 * row's lock flag and swaps the sprite. It also moves a lock counter shared through the Helpers
 * singleton and raises EquipBaptizeItemLock, and it refuses new locks once that counter reaches
 * its maximum. RecaverState clears the lock but leaves the shared counter as it is.
 */
using UnityEngine;
using SingleInstance;

public class BaptizeAttribute : MonoBehaviour {

    #region PROPERTY

    private const string NOLOCK = "button_weisuo";
    private const string LOCK = "button_suo";

    [SerializeField]
    protected UILabel mAttribute;
    [SerializeField]
    protected UILabel mAttributeValue;
    [SerializeField]
    protected UISprite mLock;

    /// <summary>
    /// True while this row is locked; it is read through Lock and cleared by RecaverState.
    /// </summary>
    private bool bLock;

    #endregion

    #region SYSTEM_FUNCTION

    void Start()
    {
        if(mLock != null)
        {
            // The click handler is wired only when a lock sprite exists, so LockCallBack never
            // runs with mLock null.
            UIEventListener.Get(mLock.gameObject).onClick = this.LockCallBack;
        }
        if(mAttributeValue != null)
        {
            mAttributeValue.color = Color.white;
        }
    }

    #endregion

    #region SYSTEM_METHOD

    public void SetData(string _attribute, string _attributeValue)
    {
        mAttribute.text = _attribute;
        mAttributeValue.text = _attributeValue;
    }

    public bool Lock
    {
        get
        {
            return bLock;
        }
    }

    /// <summary>
    /// Resets the flag and sprite only; CurrentLockNum is not decremented here.
    /// </summary>
    public void RecaverState()
    {
        bLock = false;
        if (mLock != null)
        {
            mLock.spriteName = NOLOCK;
        }
    }

    public void SetVisiable(bool b)
    {
        this.gameObject.SetActive(b);
    }

    #endregion

    #region NGUI_CALLBACK

    void LockCallBack(GameObject sender)
    {
        if (bLock)
        {
            mLock.spriteName = NOLOCK;
            bLock = false;
            SingleInstance<Helpers>.instance.CurrentLockNum--;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipBaptizeItemLock);
        }
        else
        {
            // Locking is refused at the cap: with CurrentLockMax 2 and two rows already locked, a
            // third click posts a message and leaves this row unlocked.
            if (SingleInstance<Helpers>.instance.CurrentLockNum >= SingleInstance<Helpers>.instance.CurrentLockMax)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950063));
				return;
            }
            mLock.spriteName = LOCK;
            bLock = true;
            SingleInstance<Helpers>.instance.CurrentLockNum++;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipBaptizeItemLock);
        }
    }

    #endregion
}
