/*
 * A UIMaster page whose lifecycle overrides do nothing beyond the one-step OnStart. Its only
 * behavior is setting the page name label and, on request, playing a cloud animation clip after a
 * short delay. The many other fields are inspector-assigned references for other code to drive.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// UI WorldMap Component.
/// </summary>
public class UIWorldMapComponent : UIMaster
{
    public Animation ani;
    public UILabel m_pageName;
	public GameObject jiantou;
	public GameObject _point;
	public GameObject[] m_chests;
	public UIButton m_vipchests;
	public GameObject m_Title_normal;
	public GameObject m_tip;

	public UIButton m_btnClose;

	public UILabel m_btncontent;
	public GameObject m_change;

 	public UISprite tips;

	public UILabel Allnum;
	public UILabel buynum;
	public UILabel nextnum;
	public UILabel timenum;

	public UIButton Poweradd;
	public UIButton Diamondadd;

	public UILabel Powertxt;
	public UILabel Diamondtxt;

	public UIEventListener[] m_box_item;
	public GameObject m_tips_box;
	public UITreasureBoxItem[] m_item_box;
	public UIEventListener m_close_tips;
	public UIButton m_lq_tips;
	public UISlider m_box_slider;
	public GameObject[] m_effects;
    public GameObject m_item;
	#region override


    protected override void OnAwake()
    {
	

    }

    protected override IEnumerator OnStart()
    {
       yield return true;
    }

    protected override void OnShow(params object[] _args)
    {

    }

    protected override void OnReShow()
    {
     
    }

    protected override void OnUpdate()
    {
     
    }


    protected override void OnBeginDestroy()
    {
     
    }

	/// <summary>
	/// Must be called on an active object, since Unity does not run a coroutine started on an
	/// inactive MonoBehaviour.
	/// </summary>
	public  void startCorotine_animation()
	{
		StartCoroutine(CloseCulbe());
	}

	IEnumerator CloseCulbe() 
	{
		yield return new WaitForSeconds(0.1f);
		// CrossFadeQueued waits for the clips already playing on ani to finish before fading in
		// this one. The clip must exist on that Animation component.
		ani.CrossFadeQueued("qhcj_cloud_kai");
	}

    #endregion

    protected override void OnClose(params object[] _args)
    {

    }

    /// <summary>
    /// set page name
    /// </summary>
    /// <param name="_str"></param>
    public void SetPageName(string _str)
    {
        m_pageName.text = _str;
    }
}
