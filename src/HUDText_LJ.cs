using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floating text: each Add puts a label under this object at the given place, with the font and
/// effect set here. After its delay the label rises and fades out over m_duration seconds, and is
/// then destroyed. Critical entries are drawn larger.
/// </summary>
public class HUDText_LJ : MonoBehaviour
{
    public Font trueTypeFont;
    public UILabel.Effect effect = UILabel.Effect.None;
    int fontSize = 24;
    float m_riseSpeed = 60f;   // pixels per second
    float m_duration = 1f;     // seconds from the end of the delay until the label goes
    float m_critScale = 1.5f;

    class Entry
    {
        public UILabel label;
        public Vector3 pos;
        public float delay;
        public float time;
    }

    List<Entry> m_list = new List<Entry>();

    /// <summary>
    /// The label is invisible (alpha 0) until its delay has passed.
    /// </summary>
    public void Add(object text, Color c, float delay, Vector2 pos, bool crit)
    {
        GameObject go = NGUITools.AddChild(gameObject);
        go.name = "HUDText";
        UILabel label = go.AddComponent<UILabel>();
        label.trueTypeFont = trueTypeFont;
        label.fontSize = fontSize;
        label.effectStyle = effect;
        label.text = text.ToString();
        label.color = c;
        label.alpha = delay > 0f ? 0f : 1f;

        Entry entry = new Entry();
        entry.label = label;
        entry.pos = new Vector3(pos.x, pos.y, 0f);
        entry.delay = delay;
        go.transform.localPosition = entry.pos;
        go.transform.localScale = crit ? Vector3.one * m_critScale : Vector3.one;
        m_list.Add(entry);
    }

    void Update()
    {
        for (int i = m_list.Count - 1; i >= 0; --i)
        {
            Entry entry = m_list[i];
            entry.time += Time.deltaTime;
            float t = entry.time - entry.delay;
            if (t < 0f)
            {
                continue;
            }
            if (t >= m_duration || entry.label == null)
            {
                if (entry.label != null)
                {
                    Destroy(entry.label.gameObject);
                }
                m_list.RemoveAt(i);
                continue;
            }
            entry.label.alpha = 1f - t / m_duration;
            entry.label.transform.localPosition = entry.pos + new Vector3(0f, m_riseSpeed * t, 0f);
        }
    }
}
