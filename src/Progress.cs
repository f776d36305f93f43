/*
 * Runs a timed progress bar on request. The ProgressPlay event starts it with a callback, and the
 * bar fills over about m_time seconds. The callback runs at the end unless the main character
 * leaves the idle state first or ProgressClose arrives. A static property reports whether a run is
 * active.
 */
using System;
using UnityEngine;
using System.Collections;
using SingleInstance;
using Scene;

public class Progress : MonoBehaviour 
{
	[SerializeField]
	[UnityEngine.Range(0.01f, 30)]
	private float m_time = 3;
	[SerializeField]
	private UISprite m_progress;
	private Action m_action;
	private bool m_processing = false;

	private static Progress g_progress;
	public static bool progress
	{
		get
		{
			return g_progress != null && g_progress.m_processing;
		}
	}

	void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Action>(UIEventEnum.ProgressPlay, Processing);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ProgressClose, Close);
		gameObject.SetActive(false);
	}

	void Start()
	{
		// Awake hides the object, so Start runs only once it is first activated, and progress
		// stays false until the first run.
		g_progress = this;
	}

	void OnDisable()
	{
		m_processing = false;
	}

	void OnDestroy() 
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Action>(UIEventEnum.ProgressPlay, Processing);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ProgressClose, Close);
	}

	#region [function]
	void Processing(Action action)
	{
		// A request that arrives while a run is active is ignored, so the first callback is kept.
		if (!m_processing)
		{
			m_progress.fillAmount = 0;
			m_action = action;
			gameObject.SetActive(true);
			m_processing = true;
			StartCoroutine(OnUpdate());
		}
	}

	IEnumerator OnUpdate()
	{
		while (m_progress.fillAmount < 1)
		{
			// Adds 0.02 / m_time every 0.02 seconds. With m_time 3 each step adds about 0.0067, so
			// about 150 steps fill the bar.
			m_progress.fillAmount += 0.02f / m_time;
			yield return new WaitForSeconds(0.02f);
            
            if(!SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_fsmMachine.GetState().KindOf(CharacterStateType.IDLE_STATE))
            {
                // Close deactivates the object, which stops this coroutine, so the callback is
                // skipped once the character is no longer idle.
                Close();
            }
		}
		if (m_action != null)
		{
			m_action();
		}
		Close();
	}

	private void Close()
	{
		if (m_processing)
		{
			m_progress.fillAmount = 0;
			m_processing = false;
			StopCoroutine(OnUpdate());
		}
		gameObject.SetActive(false);
	}
	#endregion
}
