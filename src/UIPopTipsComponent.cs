/*
 * A tip panel built one line at a time: each InitControls call clones a template object, sets its
 * text and click handler, shows it and makes the background taller. Closing follows the other
 * panels here, expecting a CloseCallback as the first argument and calling it with false.
 */
using UnityEngine;
using System.Collections;

public class UIPopTipsComponent : UIMaster 
{
	
	public UILabel       m_InfoName;
	public UIGrid m_Grid;
	public GameObject    m_Tmp;
	public UISprite       m_SptBg;
	/// <summary>
	/// Copied into each line as it is created, so it must be set before InitControls.
	/// </summary>
	public OpenMyURLFuncComponent.VoidDelegate m_analyzeFunc;


	protected override void OnAwake() 
	{
	
	}
	
	protected override void OnClose(params object[] _args)
	{
		UIMaster.CloseCallback CloseCallbackCb = (_args[0]) as UIMaster.CloseCallback;
		CloseCallbackCb(false);

	}
	
	protected override void OnShow(params object[] _args)
	{
		
	}
	
	protected override void OnReShow() {}
	
	protected override void OnBeginDestroy() {}
	
	protected override void OnUpdate() {}
	
	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	public void InitControls(byte _type,string  _str = "")
	{
		GameObject line = null;
		// _type is used only as the clone's object name.
		line = Clone(_type,m_Tmp);
		// The template needs a child named txt carrying both a UILabel and an
		// OpenMyURLFuncComponent.
		line.transform.Find("txt").GetComponent<UILabel>().text = _str;
		line.transform.Find("txt").GetComponent<OpenMyURLFuncComponent>().onClick = this.m_analyzeFunc;
		NGUITools.SetActive(line,true);
		// Each line adds 80 units; three calls add 240.
		m_SptBg.height = m_SptBg.height + 80;

	}

	private GameObject Clone(byte _index,GameObject cloneObj)
	{
		GameObject info = Instantiate(cloneObj, Vector3.zero, Quaternion.identity)as GameObject;
		// The clone becomes a sibling of the template at its local position, so every line starts
		// where the template sits.
		info.transform.parent = cloneObj.transform.parent.transform;
		info.transform.localPosition = cloneObj.transform.localPosition;
		// Reparenting keeps world scale, which can change local scale, so it is reset to 1.
		info.transform.localScale = new Vector3(1,1,1);
		info.gameObject.name = _index.ToString();

		return info;
	}
}
