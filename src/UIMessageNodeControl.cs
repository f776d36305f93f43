/*
 * Writes the message into the label with an NGUI colour code in front of it.
 */
using UnityEngine;

public class UIMessageNodeControl : MeshControllerBase
{
	public UILabel m_table;

	public void SetLable(string str)
	{
		if (this.m_table != null)
		{
			this.m_table.text = "[09E127]" + str;
		}
	}
}
