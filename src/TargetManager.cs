/*
 * Keeps one TargetBase per map type, taken from its children. On OpenTarget it hides the previous
 * target and shows the one for the current map; on CloseTarget it hides both it and the mission
 * party target.
 */
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class TargetManager : MonoBehaviour
{
	[SerializeField]
	private UILabel m_labelNormal;

	[SerializeField]
	private UILabel m_labelDisabled;

	[SerializeField]
	private MinMissionParty m_mission;

	private Dictionary<CommonEnum.Map_Type, TargetBase> m_dic = new Dictionary<CommonEnum.Map_Type, TargetBase>();

	private TargetBase m_current;

	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.OpenTarget, OpenTarget);
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CloseTarget, CloseTarget);
	}

	private void Start()
	{
		// Passing true includes inactive children. Two children with the same mapType would make
		// Dictionary.Add throw.
		TargetBase[] componentsInChildren = GetComponentsInChildren<TargetBase>(true);
		foreach (TargetBase targetBase in componentsInChildren)
		{
			m_dic.Add(targetBase.mapType, targetBase);
			targetBase.OnStart();
		}
		// Both labels get the same localized text.
		m_labelDisabled.text = (m_labelNormal.text = Helpers.Language(400023));
		OpenTarget();
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.OpenTarget, OpenTarget);
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CloseTarget, CloseTarget);
	}

	private void OpenTarget()
	{
		if (m_current != null && m_dic.ContainsValue(m_current))
		{
			m_current.Close();
		}
		// If the current map has no target, TryGetValue leaves m_current null and nothing opens.
		if (m_dic.TryGetValue(SceneHelper.s_currentMapType, out m_current))
		{
			m_mission.OpenTarget();
			m_current.Open();
		}
	}

	private void CloseTarget()
	{
		m_mission.CloseTarget();
		if (m_current != null)
		{
			m_current.Close();
			m_current = null;
		}
	}
}
