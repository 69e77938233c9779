/*
 * Row in the recent-server list. Awake caches child labels and the head sprite by path, and
 * SetData copies an ItemData into them. The head sprite name is the icon id in decimal text, so id
 * 12 selects sprite "12".
 */
using UnityEngine;

/// <summary>
/// 选服界面最近服务器
/// </summary>
public class UIServerItem : MonoBehaviour 
{
	
	private UILabel m_ServerName;
	private UILabel m_State;
	private UILabel m_RoleName;
	private UISprite m_RoleHead;

    private void Awake()
    {
        m_ServerName = transform.Find("ServerName").GetComponent<UILabel>();
        m_State = transform.Find("State").GetComponent<UILabel>();
        m_RoleName = transform.Find("RoleName").GetComponent<UILabel>();
        m_RoleHead = transform.Find("RoleHead").GetComponent<UISprite>();
    }

	/// <summary>
	/// Must follow Awake, which assigns the fields written here.
	/// </summary>
	public void SetData(ItemData _data)
	{
		m_ServerName.text = _data.m_server; 
		m_State.text = _data.m_state;
		m_RoleName.text = _data.m_name;
	    m_RoleHead.spriteName = "" + _data.m_headIconId;
	}


	/// <summary>
	/// Plain holder whose four fields are set only through the constructor.
	/// </summary>
	public class ItemData
	{
		public string m_server;
		public string m_state;
		public string m_name;
	    public uint m_headIconId;

	    public ItemData(string _server, string _state, string _name,uint _headIconId)
	    {
            m_server = _server;
            m_state = _state;
            m_name = _name;
            m_headIconId = _headIconId;
	    }
	}
}
