/// <summary>
/// Languages numbered from zero: Chinese first, then English, Japanese, Korean.
/// </summary>
public enum LanguageType
{
    Chinese = 0,
    English,
    Japanese,
    Korean
}
