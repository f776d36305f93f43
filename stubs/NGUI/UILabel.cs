// Stands in for NGUI 3's UILabel: keeps the text and its look; the printed size is estimated
// from the font size (nothing is drawn).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Crispness
    {
        Never,
        OnDesktop,
        Always,
    }

    [SerializeField]
    private string m_text = "";
    [SerializeField]
    private int m_fontSize = 16;
    [SerializeField]
    private Overflow m_overflow = Overflow.ShrinkContent;

    public Font trueTypeFont;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public bool supportEncoding = true;
    public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
    public bool applyGradient = false;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = new Vector2(1f, 1f);

    public string text
    {
        get { return m_text; }
        set
        {
            m_text = value ?? "";
            Fit();
        }
    }

    public int fontSize
    {
        get { return m_fontSize; }
        set
        {
            m_fontSize = value;
            Fit();
        }
    }

    public Overflow overflowMethod
    {
        get { return m_overflow; }
        set
        {
            m_overflow = value;
            Fit();
        }
    }

    /// <summary>
    /// Estimated size of the printed text: a character is half the font size wide, a wide (CJK)
    /// character the full size; lines wrap at the widget's width unless it resizes freely.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            string shown = supportEncoding ? NGUIText.StripSymbols(m_text) : m_text;
            float widest = 0f;
            int lines = 0;
            foreach (string line in shown.Split('\n'))
            {
                float w = 0f;
                foreach (char c in line)
                {
                    w += c >= 0x2E80 ? m_fontSize : m_fontSize * 0.5f;
                }
                int wrapped = 1;
                if (m_overflow != Overflow.ResizeFreely && m_width > 0 && w > m_width)
                {
                    wrapped = Mathf.CeilToInt(w / m_width);
                    w = m_width;
                }
                lines += wrapped;
                if (w > widest)
                {
                    widest = w;
                }
            }
            return new Vector2(widest, lines * m_fontSize);
        }
    }

    /// <summary>
    /// The [url=...] link under the given point. Without a layout the first link of the text is
    /// taken; null when the text has none.
    /// </summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Match match = Regex.Match(m_text, @"\[url=([^\]]*)\]");
        return match.Success ? match.Groups[1].Value : null;
    }

    public override void MakePixelPerfect()
    {
        Fit();
    }

    private void Fit()
    {
        if (m_overflow == Overflow.ResizeFreely)
        {
            Vector2 size = printedSize;
            SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
        }
        else if (m_overflow == Overflow.ResizeHeight)
        {
            SetDimensions(m_width, Mathf.CeilToInt(printedSize.y));
        }
    }
}
