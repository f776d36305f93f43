/*
 * UIVipList lays out one page per VIP level in a scroll view and tracks which page the player
 * drags to, while UIVipPrepaid is the outer panel that loads the VIP prefab and tells it which
 * sub-panel to show. A Refresh_VipList broadcast rebuilds the pages and binds each one to a VIP
 * from VIPHelper.Datas. Releasing a drag turns the spring target into a level index for the parent
 * PrivilegePanel. UIVipPrepaid keeps the requested show type until its resource has loaded, then
 * broadcasts it.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;


public class UIVipList:MonoBehaviour
{
    [SerializeField]
    private PriviNode m_node;

    [SerializeField]
    private UIScrollView m_view;

    private PriviNode[] m_createNode;

    private PrivilegePanel m_panel;

    /// <summary>
    /// Spring target read when a drag is released to work out which page is centred.
    /// </summary>
    SpringPanel sp;

    private int count;

    private VipAwardState_Type[] m_sign = new VipAwardState_Type[16];

    void Awake()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<List<int>>(VIPBroadcast.Refresh_VipList, Refresh);
  
        m_panel = GetComponentInParent<PrivilegePanel>();

        sp = GetComponentInParent<SpringPanel>();

    }
    void OnDestroy()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<List<int>>(VIPBroadcast.Refresh_VipList, Refresh);
    }

    /// <summary>
    /// 刷新VIP面板
    /// </summary>
    /// <param name="list"></param>
    void Refresh(List<int> list)
    {
        // Page count is one more than the list length: a list of 7 gives 8 pages for levels 0 to
        // 7, and each of those indices must exist in VIPHelper.Datas.
        count = list.Count + 1;//这期VIP要加7V的，所以+1；
        if (m_createNode != null)
        {
            int len = m_createNode.Length;

            // Starts at 1 because slot 0 is the serialized template itself, which must survive so
            // it can be cloned again.
            for (int i = 1; i < len; i++)
            {
                DestroyImmediate(m_createNode[i].gameObject);
            }
            m_createNode = null;

        }

        m_createNode = new PriviNode[count];
        m_createNode[0] = m_node;

        Vector3 pos = m_node.transform.localPosition;

        for (int i = 1; i < count; i++)
        {
            //单个VIP Panel的偏移量 距离为1160
            PriviNode tempNode = Instantiate(m_node)as PriviNode;
            tempNode.transform.parent = transform;
            tempNode.transform.localScale = Vector3.one;
            // Pages sit 1160 units apart, measured from the template's x, with y forced to 0; a
            // template at x 0 puts page 3 at 3480.
            tempNode.transform.localPosition =new Vector3(pos.x+ 1160 * i,0);
            m_createNode[i] = tempNode;

        }

        // Runs after all clones are placed so the scroll view recalculates its bounds over the new
        // pages.
        m_view.ResetPosition();

        //动态创建多个VIP面板并赋值
        for (int i = 0; i < count; i++)
        {
            PriviNode tempNode = m_createNode[i];
            
            VIP temp = new VIP();

            // When the shared entry has no def yet, a fresh VIP initialized for level i is shown
            // instead, and the shared entry stays unchanged.
            if(SingleInstance<VIPHelper>.instance.Datas[i].GetInfo()!=null)
            {
                temp = SingleInstance<VIPHelper>.instance.Datas[i];
            }
            else
            {
                temp.Init(i);
            }

            VipDef def = temp.GetInfo();

            tempNode.SetNode(temp);

            UIEventListener.Get(tempNode.gameObject).onPress = DragPage;


        }
    }

    /// <summary>
    /// 拖拽回调
    /// </summary>
    /// <param name="go"></param>
    /// <param name="state"></param>
    void DragPage(GameObject go,bool state)
    {
        if(!state)
        {
            // Runs only on release. Content scrolled left gives a negative target, so a target of
            // -2320 gives (2320 + 5.1) / 1160 ≈ 2.004, which truncates to page 2; the added 5.1
            // keeps a target such as -2315 on page 2 as well.
            int index = (int)((-sp.target.x + 5.1) / 1160d);

            m_panel.RefreshVipAward(index);
            m_panel.RefreshDailyAward(index);
        }
    }
}


/// <summary>
/// VIP UI
/// </summary>
public class UIVipPrepaid : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UIVipPrepaid";

    private VipPrepaidPanel m_openPanel;
    private PrepaidPanel m_prepaidPanel;
    private PrivilegePanel m_privilegePanel;

    private VIPShowType m_showType;

    private bool m_init = false;

    void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }
    void OnDestroy()
    {
        m_init = false;
    }

    void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Show);
            // The prefab loaded by InitResource appears as a child named "UIVipPrepaid(Clone)", so
            // Name must match the resource name.
            m_openPanel = transform.FindChild(string.Format("{0}(Clone)", Name)).GetComponent<VipPrepaidPanel>();

            m_init = true;

            // Replays the type stored by ShowVIPPanel, because calls made before loading finished
            // only recorded it.
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<VIPShowType>(VIPBroadcast.ShowPanel, m_showType);
        }
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);
        // The command must be the enum's integer value as text; int.Parse throws on anything else.
        ShowVIPPanel((VIPShowType)int.Parse(command)); ;
    }

    public void ShowVIPPanel(VIPShowType type)
    {
        m_showType = type;
        if(m_init)
        {
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<VIPShowType>(VIPBroadcast.ShowPanel, m_showType);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Show);
    }
    public override void Hide()
    {
        base.Hide();
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Hide);
    }
    public override bool IsShield() 
    {
        return true;
    }
}
