// Stand-in for NGUI's NGUIText: recognises and strips NGUI's inline markup ([rrggbb], [-], [b], [url=…] …).
public static class NGUIText
{
    static bool IsHex(char c) { return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'); }

    static bool AllHex(string text, int start, int count)
    {
        for (int i = start; i < start + count; ++i) if (!IsHex(text[i])) return false;
        return true;
    }

    /// Length of the markup symbol that starts at index, or 0 when none does.
    public static int ParseSymbol(string text, int index)
    {
        int length = text.Length;
        if (index + 3 > length || text[index] != '[') return 0;
        if (text[index + 2] == ']')
        {
            if (text[index + 1] == '-') return 3;
            switch (text.Substring(index, 3)) { case "[b]": case "[i]": case "[u]": case "[s]": case "[c]": return 3; }
        }
        if (index + 4 <= length && text[index + 3] == ']')
        {
            switch (text.Substring(index, 4)) { case "[/b]": case "[/i]": case "[/u]": case "[/s]": case "[/c]": return 4; }
            if (AllHex(text, index + 1, 2)) return 4;
        }
        if (index + 5 <= length && text[index + 4] == ']')
            switch (text.Substring(index, 5)) { case "[sub]": case "[sup]": return 5; }
        if (index + 6 <= length && text[index + 5] == ']')
            switch (text.Substring(index, 6)) { case "[/sub]": case "[/sup]": case "[/url]": return 6; }
        if (index + 5 <= length && text.Substring(index, 5) == "[url=")
        {
            int end = text.IndexOf(']', index + 5);
            if (end != -1) return end - index + 1;
        }
        if (index + 8 <= length && text[index + 7] == ']' && AllHex(text, index + 1, 6)) return 8;
        if (index + 10 <= length && text[index + 9] == ']' && AllHex(text, index + 1, 8)) return 10;
        return 0;
    }

    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            int len = text[i] == '[' ? ParseSymbol(text, i) : 0;
            if (len > 0) { i += len; continue; }
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }
}
