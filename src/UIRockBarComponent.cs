/*
 * Holds sprites for a touch bar and a touch callback. Awake drops the base sprite to alpha 0.01,
 * so it starts nearly transparent.
 */
using UnityEngine;

public class UIRockBarComponent : MonoBehaviour 
{
	public UISprite m_Under = null;
	public UISprite m_ClickSprite = null;
	public delegate void Ontouch();
	public Ontouch m_delegateOntouch = null;
	public UISprite m_RockBar = null;
	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go,_b);
	}
	
	void Awake()
	{
		m_Under.alpha = 0.01f;
	}
}
