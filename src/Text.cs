/*
 * Static string helpers with no state: joining values with a separator, splitting a leading slash
 * command from its text, pulling out the first link span and its numeric id, and TextRegex, which
 * works out the span to cut when a shorter edit of a string is compared with the original.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityCommon.DebugTools;

public sealed class Text
{
    public Text()
    {

    }

    /// <summary>
    /// Joins each ToString with symbols between neighbours: Merge("-", 1, "a") gives "1-a". No args
    /// give an empty string, and a null element throws NullReferenceException.
    /// </summary>
    public static string Merge(string symbols, params object[] args)
    {
        string result = string.Empty;
        for (int i = 0; i < args.Length; ++i)
        {
            result += args[i].ToString();
            if (i < args.Length - 1)
            {
                result += symbols;
            }
        }
        return result;
    }

    /// <summary>
    /// The same join, with a comma as the separator.
    /// </summary>
    public static string Merge(params object[] args)
    {
        string result = string.Empty;
        for (int i = 0; i < args.Length; ++i)
        {
            result += args[i].ToString();
            if (i < args.Length - 1)
            {
                result += ",";
            }
        }
        return result;
    }

    /// <summary>
    /// Returns {command, rest}. Only a value starting with '/' and containing the separator is
    /// split: "/w Bob hi" gives {"w", "Bob hi"}. Anything else gives {"", value}.
    /// </summary>
    public static string[] Split(string value, char split = ' ')
    {
        string[] result = new string[2] { string.Empty, value };
        if (value.Length > 0 && value[0] == '/')
        {
            for (int i = 1; i < value.Length; ++i)
            {
                if (value[i] == split)
                {
                    result[0] = value.Substring(1, i - 1);
                    result[1] = value.Substring(i + 1, value.Length - i - 1);
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the first span from "[[url=" through the first "[/url]]" after its closing bracket:
    /// "a[[url=1,2]x[/url]]b" gives "[[url=1,2]x[/url]]". A missing piece gives an empty string.
    /// </summary>
    public static string SplitUrl(string value)
    {
        string[] split = { "[[url=", "]", "[/url]]" };
        int first = value.IndexOf(split[0]);
        if (first >= 0)
        {
            int center = value.IndexOf(split[1], first + split[0].Length);
            if (center >= first + split[0].Length)
            {
                int last = value.IndexOf(split[2], center + 1);
                if (last >= center + 1)
                {
                    return value.Substring(first, last - first + split[2].Length);
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Parses the second comma part between the first '=' and the next ']': "[[url=1,42]x" gives
    /// 42. Null or empty input gives 0.
    /// </summary>
    public static long SplitID(string value)
    {
        string[] split = { "=", "]" };
        if (!string.IsNullOrEmpty(value))
        {
            int first = value.IndexOf(split[0]);
            int last = value.IndexOf(split[1], first + 1);
            string str = value.Substring(first + 1, last - first - 1);
            string[] sp = str.Split(',');
            return long.Parse(sp[1]);
        }
        return 0;
    }

    private static int Min(int i0, int i1)
    {
        return (i0 < i1) ? i0 : i1;
    }

    private static int Max(int i0, int i1)
    {
        return (i0 > i1) ? i0 : i1;
    }

    /// <summary>
    /// Compares the original s0 with a shorter s1. The first mismatch marks a cut of subLength
    /// characters. Any regex token present in s0 but absent from s1 widens the cut to cover that
    /// token's first occurrence. For s0 "ab[x]c", s1 "ab[xc" and token "[x]", the mismatch at 4
    /// gives 4..5, and the token widens it to 2..5, so the result is "abc". If s0 is not longer,
    /// the result is s1.
    /// </summary>
    public static string TextRegex(string s0, string s1, params string[] regex)
    {
        int subLength = s0.Length - s1.Length;
        if (subLength >= 0)
        {
            int first = 0;
            int last = 0;
            if (subLength > 0)
            {
                for (int i = 0; i < s0.Length; ++i)
                {
                    if (i < s1.Length && s0[i] != s1[i])
                    {
                        first = i;
                        last = first + subLength;
                        break;
                    }
                    else if (i + 1 == s1.Length)
                    {
                        // s1 is a prefix of s0, so the cut is the tail past s1.
                        first = i + 1;
                        last = first + subLength;
                        break;
                    }
                }
            }
            for (int i = 0; i < regex.Length; ++i)
            {
                if (s0.Contains(regex[i]) && !s1.Contains(regex[i]))
                {
                    int index = s0.IndexOf(regex[i]);
                    first = Min(first, index);
                    last = Max(last, index + regex[i].Length);
                }
            }
            int len = last - first;
            if (len > 0)
            {
                s1 = s0.Remove(first, len);
            }
        }
        return s1;
    }
}
