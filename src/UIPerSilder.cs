/*
 * Liveness progress bar refreshed by Ref_DailyList. It lays out the boxes across the foreground
 * width and fills the slider with current over maximum liveness; for example, 45 of 100 gives
 * 0.45.
 */
using UnityEngine;
using SingleInstance;

public class UIPerSilder : MonoBehaviour {
    [SerializeField]
	private UISlider m_slider;

	[SerializeField]
	private UIDailyBoxList m_list;

	[SerializeField]
	private UILabel m_number;

	private void Awake()
	{
		UIEventManager.instance.AddEvent(UIEventEnum.Ref_DailyList, Ref);
	}

	private void OnDestroy()
	{
		UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_DailyList, Ref);
	}

	private void Ref()
	{
		int uiWight = m_slider.foregroundWidget.width;
		m_list.Ref(uiWight);

		m_slider.value = DailyManager.instance.m_livenessNow * 1f / DailyManager.instance.m_maxLiveness;
		m_number.text = string.Format(LanguageManager.instance.GetValueById(900385), DailyManager.instance.m_livenessNow);
	}
}
