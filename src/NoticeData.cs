/// <summary>
/// Holds one notice: title labels the list entry, title1 and content fill the Notice panel, and
/// state picks the item's badge. The int state is cast to NoticeState_Type without a range check.
/// </summary>
public class NoticeData
{
	private int m_index;

	private string m_title = string.Empty;

	private string m_title1 = string.Empty;

	private string m_content = string.Empty;

	private NoticeState_Type m_state;

	public NoticeData(int index, string title, string title1, string content, int state)
	{
		this.m_index = index;
		this.m_title = title;
		this.m_title1 = title1;
		this.m_content = content;
		this.m_state = (NoticeState_Type)state;
	}

	public int index
	{
		get
		{
			return this.m_index;
		}
	}

	public string title
	{
		get
		{
			return this.m_title;
		}
	}

	public string title1
	{
		get
		{
			return this.m_title1;
		}
	}

	public string content
	{
		get
		{
			return this.m_content;
		}
	}

	public NoticeState_Type state
	{
		get
		{
			return this.m_state;
		}
	}
}
