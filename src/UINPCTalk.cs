/*
 * Loads the "UINPCTalk" resource on Start. Once loading reports success, it raises Npc_Click with
 * the current NPC's def so NpcTalk fills itself. Later Show calls raise it again only after that
 * success. Hide clears the selected character and broadcasts the change.
 */
using UnityEngine;
using SingleInstance;
using Scene;
using GameSpace;

public class UINpcTalk : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
	#region Property

	const string Name = "UINPCTalk";

	/// <summary>
	/// Set only when loading succeeds.
	/// </summary>
	bool m_isb = false;

	#endregion

	#region Private

	#endregion

	#region Unity Methods

	void Start () 
	{
		name = Name;
		InitResource(Name, InitMeshOver);
	}

	public override void Show()
	{
		base.Show();
		if (m_isb)
		{
			GameEventManager.instance.OnEvent<NpcDef>(GameEventEnum.Npc_Click, NpcManager.instance.CurrentNpc.m_def);
		}
		
		
	}

	

	public override void Hide()
	{
		base.Hide();
		//清空对象

		GameGlobalData.instance.m_seleteChatacter = null;
		SceneEventManager.instance.OnEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, null);
	}
	void OnDestroy()
	{
		m_isb = false;
	}

	public override bool IsShield()
	{
		return true;
	}

	#endregion

	private void InitMeshOver(bool b)
	{
		if (b)
		{
			m_isb = b;
			GameEventManager.instance.OnEvent<NpcDef>(GameEventEnum.Npc_Click, NpcManager.instance.CurrentNpc.m_def);
		}
	}

    
}
