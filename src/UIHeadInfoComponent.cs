using UnityEngine;

public class UIHeadInfoComponent : MonoBehaviour 
{
    public delegate void OnHideHpbar();

	public	UISlider		m_hpbar;
    public UISprite         m_hpbarOverlay;
	public UILabel 			m_name;

    public OnHideHpbar      m_onHideHp;

	void Start () 
    {
	    
	}


    public void SetHeadInfoVisible(bool _b)
    {
        gameObject.SetActive(_b);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks ShowHpbar.
    /// </summary>
    public void HideHpbar()
    {
        NGUITools.SetActive(m_hpbar.gameObject,false);
        if (m_onHideHp != null) m_onHideHp.Invoke();
    }
    /// <summary>
    /// The bar hides after _time seconds. Each call replaces the hide an earlier call scheduled.
    /// </summary>
    public void ShowHpbar(float _time)
    {
        NGUITools.SetActive(m_hpbar.gameObject, true);
        CancelInvoke("HideHpbar");
        Invoke("HideHpbar", _time);
    }

    public void ShowHudText()
    {
    }
}
