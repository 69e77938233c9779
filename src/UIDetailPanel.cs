/*
 * Item detail popup. SetDetail asks three delegates for the god-utensil, item and path tables of a
 * define id. It loads each table into its own UIContent section, using each key as the section
 * caption. Sections start hidden in Awake and are shown only when their table has a key, after
 * which the UITable is laid out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIDetailPanel : MonoBehaviour 
{
	public delegate Hashtable delegateGetItemDetail(uint defineid);
	public delegate Hashtable delegateGetDupDetail(uint defineid);
	public delegate Hashtable delegateGetGodUtensilDetail(uint defineid);
		
	public delegateGetItemDetail m_delegateGetItemDetail;
	public delegateGetDupDetail m_delegateGetDupDetail;
	public delegateGetGodUtensilDetail m_delegateGetGodUtensilDetail;
	public UIGotProcess.delegateJumpToDuplicate m_delegateJumpToDuplicate;
	
	private List<GameObject> m_clones;
    public GameObject m_content;
    public GameObject m_pathcontent;
	public GameObject m_godutensilcontent;
	
	public UITable m_table;
	
	public GameObject m_BtnClose;
	
    void Awake () 
    {
		NGUITools.SetActive(m_content,false);
        NGUITools.SetActive(m_pathcontent, false);
		NGUITools.SetActive(m_godutensilcontent, false);
    }
	
	/// <summary>
	/// Replaces any earlier onClick on the close button.
	/// </summary>
	public void SetCallBack( UIEventListener.VoidDelegate _cb )
    {
        if( m_BtnClose.GetComponent<UIEventListener>() == null )
        {
            m_BtnClose.AddComponent<UIEventListener>() ;
        }
		m_BtnClose.GetComponent<UIEventListener>().onClick = _cb;
    }
	
	public void SetDetail( uint defineid )
	{
		// All three delegates are required; if any is missing, nothing is shown.
		if (m_delegateGetItemDetail == null || m_delegateGetDupDetail == null || m_delegateGetGodUtensilDetail == null)
		{
Debug.Log("m_delegate is null");
			return ;
		}
		
		Hashtable items = m_delegateGetItemDetail(defineid);
		Hashtable dups = m_delegateGetDupDetail(defineid);
		Hashtable godutensils = m_delegateGetGodUtensilDetail(defineid);
		
		// Each section holds a single UIContent. If a table has several keys, every call rebuilds
		// the section and only the last key enumerated stays visible.
		foreach (string key in godutensils.Keys)
		{
			m_godutensilcontent.GetComponent<UIContent>().SetContent(key, 
				(Hashtable)godutensils[key], null, null);
			NGUITools.SetActive(m_godutensilcontent, true);
		}
		foreach (string key in items.Keys)
		{
			m_content.GetComponent<UIContent>().SetContent(key, null,
				(List<UIContentItem.ItemData>)items[key], null);
			NGUITools.SetActive(m_content, true);
		}
		foreach  (string key in dups.Keys)
		{
			m_pathcontent.GetComponent<UIContent>().SetContent(key, null, null,
				(List<UIContentItem.DupData>)dups[key]);
			// Passes the jump delegate on so that clicks in the path rows reach the caller.
			m_pathcontent.GetComponent<UIContent>().m_delegateJumpToDuplicate = m_delegateJumpToDuplicate;
			NGUITools.SetActive(m_pathcontent, true);
		}
        
Debug.Log("SetDetail   Completed!!!");
		m_table.keepWithinPanel = true;
		m_table.Reposition();
		m_table.repositionNow = true;
	}

    void Start () 
    {
	
	}
}
