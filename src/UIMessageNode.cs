/*
 * Pooled floating message: Init places it at y -150 and schedules Remove. Update moves it up 150
 * units per second, so it climbs about 600 units before it returns to the pool after 4 seconds.
 */
using UnityEngine;

public class UIMessageNode : GameUnitBase<UIMessageNodeControl>
{
	private string m_str;

	private Vector3 m_pos;

	private void Start()
	{
		base.InitResource("UIMessageNode", null);
		base.transform.localScale = Vector3.one;
		base.transform.localPosition = this.m_pos;
	}

	protected override void MeshSetOver()
	{
		base.MeshSetOver();
		this.SetLable(this.m_str);
	}

	private void Update()
	{
		this.m_pos.y = this.m_pos.y + 150f * Time.deltaTime;
		base.transform.localPosition = this.m_pos;
	}

	private void Remove()
	{
		UIMessageControl.m_pool.Free(this);
	}

	/// <summary>
	/// Before the mesh has loaded, the text is kept here and MeshSetOver applies it later.
	/// </summary>
	public void SetLable(string str)
	{
		if (this.m_meshController != null)
		{
			this.m_meshController.SetLable(str);
		}
		else
		{
			this.m_str = str;
		}
	}

	public void Init()
	{
		this.m_pos = new Vector3(0f, -150f, 0f);
		base.transform.localScale = Vector3.one;
		base.transform.localPosition = this.m_pos;
		base.Invoke("Remove", 4f);
	}
}
