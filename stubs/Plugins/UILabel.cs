// Stand-in for NGUI's UILabel: keeps the label's text and style; lays glyphs out as fixed-width cells only to answer position queries; draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Outline }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Font mTrueTypeFont;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
    public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
    public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
    public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }

    // Glyph cell width: full fontSize for CJK and other wide characters, half for the rest.
    float Advance(char c) { return c >= 0x2E80 ? mFontSize : mFontSize * 0.5f; }

    /// Index into text of the character whose cell holds the point (world space), or -1.
    public int GetCharacterIndexAtPosition(Vector3 worldPos)
    {
        Vector3 p = transform.InverseTransformPoint(worldPos);
        Vector4 r = drawingDimensions;
        float x = p.x - r.x, y = r.w - p.y;
        float lineHeight = mFontSize;
        if (x < 0f || y < 0f || lineHeight <= 0f) return -1;
        int line = (int)(y / lineHeight);
        float cx = 0f;
        for (int i = 0; i < mText.Length; )
        {
            char c = mText[i];
            if (c == '\n') { if (line == 0) return -1; --line; cx = 0f; ++i; continue; }
            if (c == '[')
            {
                int len = NGUIText.ParseSymbol(mText, i);
                if (len > 0) { i += len; continue; }
            }
            float adv = Advance(c);
            if (line == 0 && x >= cx && x < cx + adv) return i;
            cx += adv;
            ++i;
        }
        return -1;
    }

    /// The url of the [url=...] span holding the character at the point, or null.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int index = GetCharacterIndexAtPosition(worldPos);
        if (index == -1) return null;
        int start = mText.LastIndexOf("[url=", index, System.StringComparison.Ordinal);
        if (start == -1) return null;
        int close = mText.LastIndexOf("[/url]", index, System.StringComparison.Ordinal);
        if (close > start) return null;
        start += 5;
        int end = mText.IndexOf(']', start);
        return end == -1 ? null : mText.Substring(start, end - start);
    }
}
