/*
 * Shows an item tip panel after its resource loads. ShowGoodsTips stores the tip type, item and
 * other-player flag, and passes them on at once only if loading has finished. Otherwise
 * InitMeshOver replays the stored values after finding the child EquipGoodsTips and wiring the
 * close click.
 */
using UnityEngine;
using SingleInstance;


public class UIGoodsTips : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIGoodsTips";
    private EquipGoodsTips m_equipGoods;
    private GameObject m_close;
    /// <summary>
    /// Set true only by a successful InitMeshOver, and reset in OnDestroy.
    /// </summary>
    private bool m_init = false;
    private Item m_localItem;
    private ShowGoodTipsType m_localType;
    private bool m_otherPlayerTips;
    

    void Start()
    {
        name = Name ;

        InitResource(Name, InitMeshOver);
    }

    void OnDestroy()
    {
        m_init = false;
    }

    
    public void ShowGoodsTips(ShowGoodTipsType _type, Item _item, bool otherPlayerTips = false )
    {
        m_localType = _type;
        m_localItem = _item;
        m_otherPlayerTips = otherPlayerTips;
        // Before loading succeeds m_equipGoods is unassigned, so the stored fields wait for
        // InitMeshOver.
        if (m_init)
        {
            m_equipGoods.ShowEquipGoodsTips(m_localType, m_localItem, m_otherPlayerTips);
        }
    }


    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    
    void InitMeshOver(bool b)
    {
        // On failure m_init stays false, so stored tips are never shown.
        if (b)
        {
            m_equipGoods = transform.FindChild(string.Format("{0}(Clone)/EquipGoodsTips", Name)).GetComponent<EquipGoodsTips>();
            m_close = transform.FindChild(string.Format("{0}(Clone)", Name)).gameObject ;
            // The click handler sits on the clone root, so a click on that object closes the
            // panel.
            UIEventListener.Get(m_close).onClick = this.CloseCallBack;

            m_init = true;

            m_equipGoods.ShowEquipGoodsTips(m_localType, m_localItem , m_otherPlayerTips  );
        }
    }

    void CloseCallBack(GameObject sender)
    {
        UIManager.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
    }
    
}
