// Stand-in for the HUD Text plugin's HUDText component (floating numbers over a character), as UI_Bind.cs
// calls it. Nothing is drawn: the component keeps the entries it shows (text, colour, corner) until their
// time is up (stay duration plus one second of fading) or ClearAll.

using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    /// <summary>
    /// One floating text as added.
    /// </summary>
    private class Entry
    {
        public string text;
        public Color color;
        public ShowHUDType type;
        public float endTime;
    }

    private const float c_fadeTime = 1f;

    private List<Entry> m_entries = new List<Entry>();

    public void Add(object obj, Color c, float stayDuration, ShowHUDType type)
    {
        Entry entry = new Entry();
        entry.text = obj == null ? string.Empty : obj.ToString();
        entry.color = c;
        entry.type = type;
        entry.endTime = Time.realtimeSinceStartup + stayDuration + c_fadeTime;
        m_entries.Add(entry);
    }

    public void ClearAll()
    {
        m_entries.Clear();
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        m_entries.RemoveAll(e => e.endTime <= now);
    }
}
