/*
 * Fills one leader icon slot from LeaderIconData and turns its frame on or off to mark the leader;
 * each sprite is changed only when its reference is assigned.
 */
using UnityEngine;

public class UISetLeaderItem : MonoBehaviour 
{
	public UISprite m_Quality;
	public UISprite m_Icon;
	public UISprite m_Framel;
	public int m_index =-1;
	void Start () 
	{
	
	}
	
	public void SetItemData(UISetLeaderComponent.LeaderIconData _data)
	{
		if(m_Quality != null)
		{
			m_Quality.spriteName ="uibox_quality0" + _data.m_quality;
		}
		
		if (m_Icon != null)
		{
			m_Icon.spriteName = "icon_" + _data.m_iconID;
		}
	}

	public void SetLeader(bool _b)
	{
		if(m_Framel != null)
		{
			if(_b)
			{
				m_Framel.gameObject.SetActive(true);
			}
			else
			{
				m_Framel.gameObject.SetActive(false);
			}
		}
	}
}
