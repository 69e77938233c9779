/*
 * A guide panel on UIMaster holds a tip label, arrow, mask sprite and tip figure. All of its
 * lifecycle hooks are empty except OnClose, which runs the close callback the caller passes in.
 */
using UnityEngine;
using System.Collections;

public class GuideComponent : UIMaster
{
	public UILabel			m_Tip;
	public GameObject 		m_Arrow;
	public UISprite         m_Mask;
    public GameObject       m_TipAngel;
	
    protected override void OnAwake ()
    {
    }

    /// <summary>
    /// _args[0] must be a CloseCallback, and it is always invoked with false. If the first argument
    /// is missing or has another type, this line throws.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0]).Invoke(false);
    }

    protected override void OnShow(params object[] _args)
    {
    }
    protected override void OnReShow() { }

    protected override void OnBeginDestroy()
    {
        
    }

    protected override void OnUpdate()
    {
       
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
}
