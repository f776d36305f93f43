/*
 * Shows two switchable record lists, personal and everyone's, in one clipped scroll panel. Each
 * list keeps its own ScrollViewData (panel position, clip offset and a lockScreen flag), and
 * m_sv_data points at the one for the current tab. RefreshRecord moves the panel to that saved
 * position before filling the items. Items are laid out downward at m_margin spacing, and when
 * lockScreen is set, a refresh scrolls the panel so the last active item stays in view. Dragging
 * clears the lock, and stopping with the end visible sets it again.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class TurntableRecord : MonoBehaviour {
    [SerializeField]
    private UILabel m_personalRecordsLabel;
    [SerializeField]
    private UILabel m_anybodyRecordsLabel;
    [SerializeField]
    private UIButton m_personalRecordsButton;
    [SerializeField]
    private UIButton m_anybodyRecordsButton;
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private RecordType m_recordType;    
    [SerializeField]
    private UIScrollView m_view;

    [SerializeField]
    private Color32 m_normal;
    [SerializeField]
    private Color32 m_select;

    [SerializeField]
    private List<TurntableRecordItem> m_list;
    [SerializeField]
    private float m_margin = 90;

    ScrollViewData m_sv_data;
    ScrollViewData m_sv_data1 = new ScrollViewData();
    ScrollViewData m_sv_data2 = new ScrollViewData();

    /// <summary>
    /// Scans from the end for the last item whose GameObject is active. It returns 0 when none is
    /// active or the list is empty.
    /// </summary>
    int endActiveIndex
    {
        get {
            for (int i = m_list.Count - 1;i >= 0;i --)
            {
                if (m_list[i].gameObject.activeSelf)
                {
                    return i;
                }
            }
            return 0;
        }
    }

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<RecordType, List<string>>(UIEventEnum.LuckyTurntableRecordRefresh, RefreshRecord);
    }   

	void Start () {
        m_personalRecordsLabel.text = Helpers.Language(904051);
        m_anybodyRecordsLabel.text = Helpers.Language(904052);

        m_view.onDragStarted = OnDragStarted;
        m_view.onDragFinished = OnDragFinished;
        m_view.onStoppedMoving = OnStoppedMoving;

        // m_sv_data is first assigned by this call. Until then it is null, even though the scroll
        // callbacks above use it.
        PersonalRecordOnClick();
    }
	
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<RecordType, List<string>>(UIEventEnum.LuckyTurntableRecordRefresh, RefreshRecord);
    }

    void OnDragStarted()
    {
        m_sv_data.lockScreen = false;
    }

    void OnDragFinished()
    {
        
    }

    /// <summary>
    /// Works out how far the last active item's bottom edge lies below the panel's visible bottom.
    /// An item's centre is at -m_margin*(i+0.5), so its bottom edge, negated, is m_margin*(i+1),
    /// and the panel's y plus its height is subtracted from that. For example, with margin 90,
    /// index 4, panel y 100 and height 400, the result is 450 - 500 = -50, so the end is visible
    /// and the view locks. Position and offset are saved in every case so the tab can be restored
    /// later.
    /// </summary>
    void OnStoppedMoving()
    {
        if (m_list.Count > 0)
        {
            TurntableRecordItem item = m_list[endActiveIndex];
            float space = (item.transform.localPosition.y - m_margin * 0.5f) * -1 - (m_panel.transform.localPosition.y + m_panel.height);
            if (space <= 0)
            {
                m_sv_data.lockScreen = true;
            }
        }

        m_sv_data.position = m_panel.transform.localPosition;
        m_sv_data.offset = m_panel.clipOffset;
    }

    /// <summary>
    /// Lists for the tab that is not shown are ignored. Constitute is given list.Count, then the
    /// loop fills items up to that count and hides any extra ones. The second Init argument is true
    /// for every record except the last.
    /// </summary>
    void RefreshRecord(RecordType type, List<string> list)
    {        
        if (m_recordType != type) return;

        Helpers.Constitute<TurntableRecordItem>(ref m_list, list.Count, false);

        for (int i = 0;i < m_list.Count;i ++)
        {
            if (i < list.Count)
            {
                m_list[i].Init(list[i], i < list.Count - 1);
                m_list[i].transform.localPosition = new Vector3(0, -1 * m_margin * (i + 0.5f), 0);
            }
            else
            {
                m_list[i].UnInit();
            }
        }

        // When locked, the panel shifts so the last item's bottom edge meets the panel's bottom.
        // For example, 10 records at margin 90 put the bottom at 900, and with height 400 the
        // panel moves to y 500 with clip offset -500. If space is not positive (shorter lists),
        // the panel stays where it is.
        if (m_sv_data.lockScreen)
        {
            TurntableRecordItem item = m_list[endActiveIndex];
            float space = (item.transform.localPosition.y - m_margin * 0.5f) * -1 - m_panel.height;
            if (space > 0)
            {
                m_panel.transform.localPosition = new Vector3(0, space, 0);
                m_panel.clipOffset = new Vector2(0, space * -1);

                m_sv_data.position = m_panel.transform.localPosition;
                m_sv_data.offset = m_panel.clipOffset;
            }
        }
    }

    void RefreshRecord(RecordType recordType)
    {
        if (m_recordType == recordType && gameObject.activeInHierarchy)
        {
            RefreshRecord();
        }
    }

    /// <summary>
    /// Loads the selected tab's saved scroll state into the panel before rebuilding the list, then
    /// highlights that tab and disables its button. The two ScrollViewData objects persist across
    /// switches, so each tab keeps its own scroll position and lock.
    /// </summary>
    void RefreshRecord()
    {
        switch (m_recordType)
        {
            case RecordType.Personal:
                m_sv_data = m_sv_data1;
                m_panel.transform.localPosition = m_sv_data.position;
                m_panel.clipOffset = m_sv_data.offset;

                m_personalRecordsLabel.color = m_select;
                m_personalRecordsButton.isEnabled = false;

                RefreshRecord(m_recordType, SingleInstance<LuckyTurntableManager>.instance.personalRecords);
                break;
            case RecordType.Anybody:
                m_sv_data = m_sv_data2;
                m_panel.transform.localPosition = m_sv_data.position;
                m_panel.clipOffset = m_sv_data.offset;

                m_anybodyRecordsLabel.color = m_select;
                m_anybodyRecordsButton.isEnabled = false;

                RefreshRecord(m_recordType, SingleInstance<LuckyTurntableManager>.instance.anybodyRecords);
                break;
        }
    }

    /// <summary>
    /// The switch reads the old m_recordType to reset the previous tab's colour and button before
    /// the new type is stored. On the first call, it resets whichever tab the serialized value
    /// names.
    /// </summary>
    void SelectRecordOnClick(RecordType recordType)
    {
        switch (m_recordType)
        {
            case RecordType.Personal:
                m_personalRecordsLabel.color = m_normal;
                m_personalRecordsButton.isEnabled = true;

                break;
            case RecordType.Anybody:
                m_anybodyRecordsLabel.color = m_normal;
                m_anybodyRecordsButton.isEnabled = true;
              
                break;
        }

        m_recordType = recordType;
        RefreshRecord();
    }
    
    public void PersonalRecordOnClick()
    {
        SelectRecordOnClick(RecordType.Personal);
    }

    public void AnybodyRecordOnClick()
    {
        SelectRecordOnClick(RecordType.Anybody);
    }

    public enum RecordType
    {
        Personal,
        Anybody,
    }
}
