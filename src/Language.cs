/*
 * Keeps one text table per language, keyed by integer id, and answers lookups for whichever
 * language is currently selected. Load copies every LanguageDef record from the LanguageDefManager
 * singleton into four dictionaries. SetLanguage picks the table that GetValueById reads. Until
 * Load runs, lookups return empty strings.
 */
using System;
using System.Collections.Generic;
using SingleInstance;
public enum LanguageType
{
    Chinese,
    English,
    Japanese,
    Korean,
}
public class LanguageManager : SingleInstance<LanguageManager>
{
    private Dictionary<LanguageType, Dictionary<int, string>> m_language;
    /// <summary>
    /// Indexed by the integer value of LanguageType, so its order must follow the enum's
    /// declaration order.
    /// </summary>
    public string[] LanguageValue = { "닭고기", string.Empty , string.Empty , string.Empty };
    /// <summary>
    /// Starts as Chinese, the enum's zero value, until SetLanguage is called.
    /// </summary>
    private LanguageType m_type;
    public LanguageManager()
    {
        m_language = new Dictionary<LanguageType, Dictionary<int, string>>();
    }
    public string GetLanguageValue(LanguageType language)
    {
        return LanguageValue[(int)language];
    }
    public LanguageType GetLanguageType(string language)
    {
        // The first equal entry wins. A null or unmatched argument falls through to Chinese,
        // because string.Equals(null) is false.
        for (int i = 0 ;  i <LanguageValue.Length ; i ++ )
        {
            if (LanguageValue[i].Equals(language))
            {
                return (LanguageType)i;
            }
        }
        return LanguageType.Chinese;
    }
    public void Load()
    {
        // Clearing first lets Load run again without the Add calls below throwing on language keys
        // that already exist.
        m_language.Clear();
        Dictionary<int, string> chinese = new Dictionary<int, string>();
        Dictionary<int, string> english = new Dictionary<int, string>();
        Dictionary<int, string> japanese = new Dictionary<int, string>();
        Dictionary<int, string> korean = new Dictionary<int, string>();
        foreach (LanguageDef item in SingleInstance<LanguageDefManager>.instance.data.Values)
        {
            // Dictionary.Add throws ArgumentException if two records share an id; m_language then
            // stays empty, since the tables are attached only after the loop.
            chinese.Add(item.m_languageID, item.m_chinese);
            english.Add(item.m_languageID, item.m_english);
            japanese.Add(item.m_languageID, item.m_japanese);
            korean.Add(item.m_languageID, item.m_korean);
        }
        m_language.Add(LanguageType.Chinese, chinese);
        m_language.Add(LanguageType.English, english);
        m_language.Add(LanguageType.Japanese, japanese);
        m_language.Add(LanguageType.Korean, korean);
    }
    public Dictionary<LanguageType, Dictionary<int, string>> data
    {
        get
        {
            return m_language;
        }
    }
    public void SetLanguage(LanguageType type)
    {
        m_type = type;
    }
    public string GetValueById(int id)
    {
        // Returns empty both for a language that has no table and for an unknown id, so callers
        // cannot tell these cases from empty text.
        if (!m_language.ContainsKey(m_type))
            return string.Empty;

        if (!m_language[m_type].ContainsKey(id))
            return string.Empty;

        return m_language[m_type][id];
    }
}
