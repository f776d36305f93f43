// Stands in for NGUI 3's NGUIText: text alignment and the removal of its [..] markup.
using System.Text;

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    /// <summary>
    /// The text without its markup: colours [rrggbb] / [rrggbbaa] and [-], styles [b] [i] [u] [s]
    /// [sub] [sup] [c] and their closings, links [url=...] and [/url].
    /// </summary>
    public static string StripSymbols(string text)
    {
        if (text == null)
        {
            return null;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '[')
            {
                int end = text.IndexOf(']', i + 1);
                if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1)))
                {
                    i = end + 1;
                    continue;
                }
            }
            sb.Append(text[i]);
            i++;
        }
        return sb.ToString();
    }

    private static bool IsSymbol(string tag)
    {
        switch (tag)
        {
            case "-":
            case "b": case "/b":
            case "i": case "/i":
            case "u": case "/u":
            case "s": case "/s":
            case "c": case "/c":
            case "sub": case "/sub":
            case "sup": case "/sup":
            case "/url":
                return true;
        }
        if (tag.StartsWith("url="))
        {
            return true;
        }
        if (tag.Length == 6 || tag.Length == 8)
        {
            foreach (char c in tag)
            {
                if (!System.Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
}
