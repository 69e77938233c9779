/*
 * Holds the widgets of one grid slot (icon, count, VIP level, flag, quality and star level) and
 * lets the caller attach click and press handlers to the slot.
 */
using UnityEngine;
using static CustomData_ZX;

public class UIActivitySineItem : MonoBehaviour {

    public UISprite m_shade;
    public UISprite m_icon;
    public UILabel m_number;
    public UILabel m_viplv;
    public UISprite m_flag;
	public UISprite m_bg;
	public UISprite m_quality; 
	public Transform m_vipBox;
    public UIStarLv m_Star;

	public void SetClickEvent(UIEventListener.VoidDelegate _iconClick, UIEventListener.BoolDelegate _iconOnpress)
	{
		UIEventListener.Get(gameObject).onClick = _iconClick;
		UIEventListener.Get(gameObject).onPress = _iconOnpress;
	}
	
  
}
