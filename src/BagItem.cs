/*
 * Shows one slot of a prop grid and lets the player move that prop into the bag. Set fills the
 * icon, quality frame, count and bind marker from PropData. ExtractOnClick checks that the bag has
 * room for one item, then sends a request carrying the prop's package position.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;

public class BagItem : Prop {

	public override void Set (PropData data)
	{
		m_prop = data;
		// A null prop still shows the slot but hides its icon, frame, count and optional bind
		// marker, which leaves an empty cell.
		if(m_prop == null )
		{
			m_sprite.gameObject.SetActive(false);
			m_quality.gameObject.SetActive(false);
			m_number.gameObject.SetActive(false);
			if(m_binding!=null)
			{
				m_binding.SetActive(false);
			}
			this.gameObject.SetActive(true);
			return;
		}
		// When data exists but def is null, the child widgets keep whatever active state and
		// content they already had.
		if (m_prop.def != null) {
			m_sprite.gameObject.SetActive(true);
			m_quality.gameObject.SetActive(true);
			m_number.gameObject.SetActive(true);
			m_sprite.spriteName = m_prop.def.m_bagicon;
			m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_prop.def.m_quality);
			m_number.text = m_prop.number.ToString();
			if(m_binding!=null)
			{
				m_binding.SetActive(m_prop.binding);
			}
		}
		this.gameObject.SetActive(true);
	}

	public void ExtractOnClick()
	{
		if (m_prop != null) {
			// Checks for room for one item. When the bag is full, a localized message is raised
			// and no request is sent.
			if(Helpers.BagIsFull(1,false))
			{
				UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904065));
				return;
			}
			ProtoNetWorkMessage.c2gs_treasurehunthouse_to_bag tMsg = new ProtoNetWorkMessage.c2gs_treasurehunthouse_to_bag ();
			tMsg.type = 0;
			tMsg.index = m_prop.prop.PackagePos;
			MapServer.instance.Send (tMsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasurehunthouse_to_bag);
		}
	}
}
