/*
 * Marks its grid for repositioning whenever Ref_Grid fires, whatever int value comes with the
 * event.
 */
using SingleInstance;
using UnityEngine;

public class UIGridRef : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_grid;

    void Awake()
    {
        UIEventManager.instance.AddEvent<int>(UIEventEnum.Ref_Grid, Ref);
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.Ref_Grid,Ref);
    }



    private void Ref(int index)
    {
        m_grid.repositionNow = true;

    }



}
