/// <summary>
/// Language table ids under readable names; each value is the id itself, so (int) gives the key
/// that Helpers.Language looks up.
/// </summary>
public enum LanguageIndex
{
    LANGUAGE_70001 = 70001,
    LANGUAGE_760001 = 760001,
    LANGUAGE_760002 = 760002,
    LANGUAGE_760003 = 760003,
    LANGUAGE_760004 = 760004,
    LANGUAGE_760005 = 760005,
    LANGUAGE_760006 = 760006,
}
