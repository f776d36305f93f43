/*
 * Shows the current map's name banner: it fades in over one second, stays fully visible until
 * three seconds, fades out by four and then hides. Ref starts a run on each ShowMapName event, and
 * on Start if the banner object is already active. While m_work is set, Update drives the alpha
 * from the TimeCounter's elapsed time.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon;

public class UIMapName : MonoBehaviour
{
    [SerializeField]
    private GameObject m_obj;

    [SerializeField]
    private UILabel m_name;

    [SerializeField]
    private UISprite m_sp;

    private TimeCounter m_counter;

    private bool m_work;

	private void Start ()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ShowMapName, Ref);
        m_counter = new TimeCounter();

        // At start, a banner that is already active begins a run instead of staying visible with
        // no fade.
        if(m_obj.activeSelf && !m_work)
        {
            Ref();
        }
	}

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ShowMapName, Ref);
    }

    private void Update()
    {
        if (m_work)
        {
            // For example, 0.5 seconds gives alpha 0.5, 2.0 gives 1, 3.25 gives 0.75, and anything
            // past 4 calls Finish.
            float time = m_counter.GetPassTime();

            if (time <= 1)
            {
                m_sp.alpha = time;

                m_name.alpha = time;

                return;
            }

            if (time <= 3)
            {
                m_sp.alpha = 1;

                m_name.alpha = 1;

                return;
            }

            if (time <= 4)
            {
                // 4 - time maps the last second, from 3 to 4, onto alpha 1 down to 0.
                time = 4 - time;

                m_sp.alpha = time;

                m_name.alpha = time;
                return;
            }

            Finish();
        }
    }

    private void Ref()
    {
        MapconfigDef def = SingleInstance<MapconfigDefManager>.instance.GetDataByID(SingleInstance<GameGlobalData>.instance.mapData.m_mapID);

        // If the map id has no config entry, nothing changes and any run already going on
        // continues.
        if(def == null)
        {
            return;
        }

        m_obj.SetActive(true);

        // Both alphas reset to 0 before m_work is set, so the new run starts invisible.
        m_sp.alpha = 0;

        m_name.alpha = 0;

        m_counter.ResetCounter();

        m_name.text = SingleInstance<Helpers>.instance.GetLanguageString(def.m_mapName);

        m_work = true;
    }

    public void Finish()
    {
        m_obj.SetActive(false);

        m_work = false;
    }
}
