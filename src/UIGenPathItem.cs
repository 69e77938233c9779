/*
 * Shows one entry of a source list: a title, a state text, a background whose sprite reflects
 * availability and an optional chance label.
 */
using UnityEngine;

public class UIGenPathItem : MonoBehaviour
{
    public UISprite m_dupLinebg;
    public UILabel m_title;
    public uint m_id;
    public UILabel m_state;
    public bool m_isDup = true;
    public class Data
    {
        public uint m_id;
        public string m_title;
        public string m_strState;
        public bool m_state;
        public string m_dupChance = string.Empty;   //”20%“
        public bool m_isDup = true;

        /// <summary>
        /// m_dupChance and m_isDup keep their defaults, empty and true, unless they are set after
        /// construction.
        /// </summary>
        public Data(uint _id, string _title, string strState, bool _state)
        {
            m_id = _id;
            m_title = _title;
            m_strState = strState;
            m_state = _state;
        }
    }

    public void SetData(Data data)
    {
        m_title.text = data.m_title;
        m_id = data.m_id;
        m_isDup = data.m_isDup;
        m_state.text = data.m_strState;
        // A true state picks the normal button sprite, false the disabled one.
        if (data.m_state)
        {
            m_dupLinebg.spriteName = "uibtn5_normal";
        }
        else
        {
            m_dupLinebg.spriteName = "uibtn5_disabled";
        }
        // The dupCount child is optional; when it is absent the chance text is not shown.
        UnityEngine.Transform dupCountTranform = this.transform.FindChild("dupCount");
        if (dupCountTranform != null)
        {
            dupCountTranform.gameObject.GetComponent<UILabel>().text = data.m_dupChance;
        }
    }

    public uint GetID()
    {
        return m_id;
    }
    // Use this for initialization
    void Start()
    {
    }
}
