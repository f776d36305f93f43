/*
 * Singleton that holds the notice list. The constructor builds three fixed entries from language
 * string ids, each using one id for both titles and the next id for its content, so the texts are
 * resolved once, when this object is constructed.
 */
using SingleInstance;
using System.Collections.Generic;

public class NoticeDataManager : SingleInstance<NoticeDataManager>
{
	private List<NoticeData> m_notice;

	public bool m_first = true;

	/// <summary>
	/// Returns the live list, so Notice reads whatever it holds at each Flush.
	/// </summary>
	public List<NoticeData> notice
	{
		get
		{
			return this.m_notice;
		}
	}

	public NoticeDataManager()
	{
		this.m_notice = new List<NoticeData>();
		NoticeData item = new NoticeData(0, SingleInstance<Helpers>.instance.GetLanguageString(950088), SingleInstance<Helpers>.instance.GetLanguageString(950088), SingleInstance<Helpers>.instance.GetLanguageString(950089), 1);
		this.m_notice.Add(item);
		NoticeData item2 = new NoticeData(1, SingleInstance<Helpers>.instance.GetLanguageString(950090), SingleInstance<Helpers>.instance.GetLanguageString(950090), SingleInstance<Helpers>.instance.GetLanguageString(950091), 2);
		this.m_notice.Add(item2);
		NoticeData item3 = new NoticeData(2, SingleInstance<Helpers>.instance.GetLanguageString(950092), SingleInstance<Helpers>.instance.GetLanguageString(950092), SingleInstance<Helpers>.instance.GetLanguageString(950093), 0);
		this.m_notice.Add(item3);
	}
}
