/*
 * Shows one selectable activity entry. SetUIData copies a CElementStruct into the name label, the
 * picture sprite and the red-point visibility, and keeps the data. It also wires the entry's click
 * to Select, which passes the stored Guid to m_delegateSelect.
 */
using UnityEngine;

public class UIActivityProject : MonoBehaviour
{
    public UILabel text_proname;
    public UISprite m_picture;
    public UISprite m_select;
    public UISprite m_redpoint;
    public GameObject project;

    private CElementStruct m_data;

    public delegate void delegateSelect(uint id);
    public delegateSelect m_delegateSelect;

    public class CElementStruct
    {
        public uint m_Guid;
        public string m_Name;
        public string m_PicIcon;
        public bool m_show;
        public CElementStruct(uint gid, string _name, string _picicon, bool _show)
        {
            m_Guid = gid;
            m_Name = _name;
            m_PicIcon = _picicon;
            m_show = _show;
        }
    }

    public void SetUIData(CElementStruct data)
    {
        text_proname.text = data.m_Name;
        m_picture.spriteName = data.m_PicIcon;

		NGUITools.SetActive(m_redpoint.gameObject, data.m_show);
       

        // The project object must already carry a UIEventListener. Assigning onClick replaces the
        // earlier handler, so repeated calls leave one handler.
        project.transform.GetComponent<UIEventListener>().onClick = Select;
        m_data = data;
    }

	public CElementStruct GetData(){
		return m_data;
		}

    private void Select(GameObject obj)
    {
		// m_delegateSelect must be assigned before the entry is clicked.
		m_delegateSelect(m_data.m_Guid);
    }
}
