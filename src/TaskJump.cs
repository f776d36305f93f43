/*
 * Shows a popup of shortcut buttons for a task, built from a comma-separated list of jump ids sent
 * through the JumpTaskRefresh event. Refresh looks up each id and drops entries whose activity is
 * closed or whose first-payment condition fails. It then sizes the item list to the remaining
 * entries, takes the title from the first one, and resets the scroll position. A click on an item
 * arrives as JumpTaskItemOnClick; JumpOnClick closes the popup, then acts on the entry's open
 * type. Handlers are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;
using RoleAutoAction;

public class TaskJump : MonoBehaviour
{
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private GameObject m_control;
    [SerializeField]
    private List<TaskJumpItem> m_items;

	private void Awake()
	{
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<string>(TaskBroadcast.JumpTaskRefresh, Refresh);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<TaskJumpItem>(TaskBroadcast.JumpTaskItemOnClick, JumpOnClick);
	}

	/// <summary>
	/// Removing the same handlers stops the shared event object from calling into a destroyed
	/// popup.
	/// </summary>
	private void OnDestroy()
	{
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<string>(TaskBroadcast.JumpTaskRefresh, Refresh);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<TaskJumpItem>(TaskBroadcast.JumpTaskItemOnClick, JumpOnClick);
	}

    private void Refresh(string jump)
    {
        // A null or empty string leaves the popup as it was.
        if (string.IsNullOrEmpty(jump)) return;
        m_control.SetActive(true);
        // Every part must be an integer id, because int.Parse throws on anything else, including
        // the empty part left by a trailing comma.
        string[] jumps = jump.Split(',');
        List<Task_kdDef> datas = new List<Task_kdDef>();
        Task_kdDef data = null;
        ActivityDataBase actdata = null;
        for (int i = 0; i < jumps.Length; i++)
        {
            data = Task_kdDefManager.instance.GetDataByID(int.Parse(jumps[i]));
            // Ids with no definition are skipped without notice.
            if (data != null)
            {
                bool isadd = true;
                switch(data.m_openType)
                {
                    // Open type 3 entries are hidden only when their activity is a limited-time
                    // one and is closed.
                    case 3:
                        actdata = ActivityManager.instance.GetActivity(data.m_activityID);
                        if (actdata.tabType == ActivityTab_Type.LimitTimeActivity)
                        {
                            if (actdata.state == ActivityState_Type.Close) 
                                isadd = false;
                        }
                        break;
                    // Open type 4 entries are hidden when there is no first-payment data, or when
                    // that data has id 2 and prize state Yet.
                    case 4:
                        if (VIPHelper.instance.FirstpayPrizeData == null || (VIPHelper.instance.FirstpayPrizeData.id == 2 && VIPHelper.instance.FirstpayPrizeData.prizeState == FistPayPrizeState_Type.Yet))
                        { 
                            isadd = false; 
                        }
                        break;
                }
                if (isadd) 
                    datas.Add(data);
            }
        }
		
		// m_items is sized to the number of kept entries, and each entry is then initialised by
		// index.
		Helpers.Constitute<TaskJumpItem>(ref m_items, datas.Count, true);
        for (int i = 0; i < datas.Count; i++)
        {
            m_items[i].Init(datas[i]);
        }
        // The title comes from the first row; if every id was filtered out the title is cleared.
        m_title.text = datas.Count > 0 ? m_items[0].parentName : string.Empty;
		// Asks the NGUI grid to lay out the rows again after the count changed.
		m_grid.repositionNow = true;

		if (m_panel != null)
		{
			// Removing any running SpringPanel keeps an earlier scroll animation from moving the
			// panel after the reset below.
			SpringPanel sp = m_panel.GetComponent<SpringPanel>();
			if (sp != null)
			{
				GameObject.DestroyImmediate(sp);
			}

			// Position and clip offset are zeroed together to bring the scroll view back to its
			// start.
			m_panel.transform.localPosition = Vector3.zero;
			m_panel.clipOffset = Vector2.zero;
		}
    }

    /// <summary>
    /// 跳转，必须要
    /// </summary>
    /// <param name="item"></param>
    private void JumpOnClick(TaskJumpItem item)
	{
		// The popup closes before the action, so it's gone even when the action opens another
		// panel.
		ExitOnClick();
        if (item.data != null)
        {
            switch (item.data.m_openType)
            {
                case 1:
                    // m_scene_info reads "mapId,x,z"; e.g. "1001,12.5,30" gives map 1001 and point
                    // (12.5, 0, 30), which C2S converts to the request's integer coordinates.
                    string[] info = item.data.m_scene_info.Split(',');
                    int mapid = int.Parse(info[0]);
                    Vector3 point = new Vector3(float.Parse(info[1]), 0, float.Parse(info[2]));
                    // The use type is set on AutoRealize and also copied into the request, with
                    // the jump definition id as use_id.
                    AutoRealize.instance.m_useType = ShoesUse_Type.TaskUse;
                    c2gs_pre_transfer_shoes value = new c2gs_pre_transfer_shoes();
                    value.map_data_id = mapid;
                    int x, y, z;
                    Vector3SCChange.C2S(point, out x, out y, out z);
                    value.x = x;
                    value.y = y;
                    value.z = z;
                    value.use_type = (int)AutoRealize.instance.m_useType;
                    value.use_id = item.data.m_id;
                    MapServer.instance.Send(value, GameCode.cmd_c2gs_pre_transfer_shoes);
                    break;
                case 2:
                case 3:
                    // Types 2 and 3 both open the panel named by m_ui_path_name and pass it
                    // m_command if it opened.
                    IUIPanel panel = UIManager.instance.OpenUI(item.data.m_ui_path_name, PanelShowStyle.Nomal);
                    if (panel != null) 
                        panel.SetCommand(item.data.m_command);
                    break;
                case 4:
                    // Reads FirstpayPrizeData without a null check, relying on Refresh having
                    // listed this entry only while that data existed. Nothing happens unless the
                    // prize state is Can.
                    if (VIPHelper.instance.FirstpayPrizeData.prizeState == FistPayPrizeState_Type.Can)
                    { 
                        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIFirstPay>(PanelShowStyle.Nomal); 
                    }
                    break;

            }
        }
	}

    public void ExitOnClick()
    {
        m_control.SetActive(false);
    }
}
