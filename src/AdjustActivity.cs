/*
 * Activates a panel object, shows its PrivilegeCopy child only for an available MonthCard
 * activity, then re-lays out the grid; CloseOnClick reports back through the callback that Open
 * stored.
 */
using UnityEngine;
using System;
using SingleInstance;

public class AdjustActivity : MonoBehaviour
{

    private GameObject m_go;
    private Action<GameObject> m_event;
    public GameObject PrivilegeCopy;

    public UIGrid grid;

    public void Open(GameObject go, Action<GameObject> e)
    {
        m_go = go;
        m_event = e;
        m_go.SetActive(true);
        // PrivilegeCopy shows only when the MonthCard activity exists and is either open or
        // flagged to show; a missing activity hides it.
        if (SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) != null)
        {
            if (SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard).state == ActivityState_Type.Open || SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard).isShow)
            {
                PrivilegeCopy.SetActive(true);
            }
            else
            {
                PrivilegeCopy.SetActive(false);
            }
        }
        else
        {
            PrivilegeCopy.SetActive(false);
        }
        grid.Reposition();
    }

    public void Close(GameObject go)
    {
        m_go = go;
        m_go.SetActive(false);
    } 

    public void CloseOnClick()
    {
        if (m_event != null)
        {
            m_event(null);
        }
    }
}
