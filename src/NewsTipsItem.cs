/*
 * Animates one news line: SetText shows it enlarged in Scale state, and Update shrinks it each
 * frame to unit size. After m_time seconds Update fades the label and deactivates it, calling the
 * owner at the end of each stage.
 */
using System;
using UnityEngine;

public class NewsTipsItem : MonoBehaviour
{
	[SerializeField]
	private UILabel m_newsTips;

	[SerializeField]
	private UISprite m_icon;

	private NewsTipsItem.StateType m_type = NewsTipsItem.StateType.Hide;

	private float m_startTime;

	private float m_time;

	private float m_scaleRatio = 0.1f;

	private float m_outHide = 0.1f;

	private float m_scaleSize = 2f;

	private Action<NewsTipsItem> m_scaleEvent;

	private Action<NewsTipsItem> m_hideEvent;

	public string text
	{
		get
		{
			return this.m_newsTips.text;
		}
	}

	/// <summary>
	/// Also true while waiting and fading, so a slot counts as free as soon as its scale-in ends.
	/// </summary>
	public bool scaleFinish
	{
		get
		{
			return this.m_type == NewsTipsItem.StateType.Hide;
		}
	}

	private void Update()
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (this.m_type != NewsTipsItem.StateType.Scale)
		{
			if (this.m_type == NewsTipsItem.StateType.Hide)
			{
				if (realtimeSinceStartup > this.m_startTime + this.m_time)
				{
					Color color = this.m_newsTips.color;
					// Alpha drops by half of m_scaleRatio per frame: with 0.1 that is 0.05, which
					// falls below 0.3 after about 14 frames.
					color.a -= this.m_scaleRatio * 0.5f;
					this.m_newsTips.color = color;
					if (color.a < 0.3f)
					{
						base.gameObject.SetActive(false);
						this.m_hideEvent(this);
					}
				}
			}
		}
		else if (base.transform.localScale.x > 1f)
		{
			// Scale 2 with ratio 0.1 reaches 1 in about ten frames.
			base.transform.localScale -= Vector3.one * this.m_scaleRatio;
		}
		else
		{
			base.transform.localScale = Vector3.one;
			this.m_type = NewsTipsItem.StateType.Hide;
			// m_time is counted from here, not from SetText.
			this.m_startTime = Time.realtimeSinceStartup;
			this.m_scaleEvent(this);
		}
	}

	public void Set(float time, float scaleRatio, float scaleSize, float outHide, Action<NewsTipsItem> scaleEvent, Action<NewsTipsItem> hideEvent)
	{
		this.m_time = time;
		this.m_scaleRatio = scaleRatio;
		this.m_outHide = outHide;
		this.m_scaleSize = scaleSize;
		this.m_scaleEvent = scaleEvent;
		this.m_hideEvent = hideEvent;
	}

	public void SetText(string s, string iconname = "")
	{
		this.m_newsTips.text = s;
		if (this.m_icon != null)
		{
			this.m_icon.spriteName = iconname;
			this.m_icon.gameObject.SetActive(true);
		}
		this.m_type = NewsTipsItem.StateType.Scale;
		base.transform.localScale = Vector3.one * this.m_scaleSize;
		Color color = this.m_newsTips.color;
		color.a = 1f;
		this.m_newsTips.color = color;
		base.gameObject.SetActive(true);
	}

	public enum StateType
	{
		Scale,
		Hide
	}
}
