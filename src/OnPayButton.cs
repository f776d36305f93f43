/*
 * A pay button that shows or hides itself from OnePayData.Bought, hiding once the value is 2, and
 * asks its grid and any UIGridRef listeners to lay out again after each change. It listens from
 * Awake to OnDestroy, so it still hears CloseOnePayButton while inactive and can switch itself
 * back on.
 */
using UnityEngine;
using SingleInstance;


public class OnPayButton : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_grid;

    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.CloseOnePayButton,Ref);

    }
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.CloseOnePayButton, Ref);
    }

    private void Ref()


    {
        if (OnePayData.instance.Bought == 2)
        {
            gameObject.SetActive(false);
            m_grid.repositionNow = true;
        }
        else
        {
            gameObject.SetActive(true);
            m_grid.repositionNow = true;

        }


        UIEventManager.instance.OnEvent(UIEventEnum.Ref_Grid, 0);

    }
    void Start()
    {
        Ref();
        // This runs after Ref, so a missing activity 37 entry hides the button whatever Bought
        // holds.
        ActivityDef aa = ActivityDefManager.instance.GetDataByID(37);
        if (aa == null)
        {
            gameObject.SetActive(false);
            m_grid.repositionNow = true;
        }
    }
}
