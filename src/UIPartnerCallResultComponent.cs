/*
 * Result window under the UIMaster lifecycle: OnShow wires the close control, OnClose reports back
 * through a callback, and ShowModel fills in the texts and switches on the effects.
 */
using UnityEngine;
using System.Collections;

public class UIPartnerCallResultComponent : UIMaster
{
    public GameObject closeModel;
    public UITexture m_model;
    public UILabel m_tips;
    public GameObject m_title;
    public UILabel m_NameLabel;
    public GameObject m_ModelEffect1;
    public GameObject m_ModelEffect2;
    public UITreasureBoxItem.delegateShowModel m_delegateShowModel;

  
    #region overrided method

    protected    override void OnAwake()
	{ 
	}

	/// <summary>
	/// The first argument must be a CloseCallback, and it is called with false.
	/// </summary>
	protected   override void OnClose(params object[] _args)
	{
        ((CloseCallback)_args[0])(false);
	}
	protected    override void OnShow(params object[] _args )
    {
        // Assigns with =, replacing any earlier handler; closeModel must already carry a
        // UIEventListener component, since GetComponent does not add one.
        closeModel.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0] ;
	}
	protected   override void OnReShow()
	{
	}
    protected override void OnBeginDestroy()
	{
	}
	protected   override void OnUpdate()
	{
	}
	protected   override IEnumerator OnStart()
	{
        yield return true;
    }
    #endregion overrided method

    #region Method
    public void ShowModel(string _tips, string _name)
    {
        m_tips.text = _tips;
        m_NameLabel.text = _name;
        // An empty tip shows the title object instead of the tip label, and neither is switched
        // off here.
        if (_tips != string.Empty)
            NGUITools.SetActive(m_tips.gameObject, true);
        else
        {
            NGUITools.SetActive(m_title.gameObject, true);
        }
        NGUITools.SetActive(m_ModelEffect1, true);
        NGUITools.SetActive(m_ModelEffect2, true);
    }
    #endregion Method
}
