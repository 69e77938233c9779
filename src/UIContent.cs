/*
 * Builds one titled section of the detail view. SetContent destroys the clones from the previous
 * call, then instantiates the hidden m_item template once per entry of whichever single list was
 * given. It then stretches the background to fit the rows. Path entries are made clickable and
 * pass their define id and dup flag to m_delegateJumpToDuplicate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIContent : MonoBehaviour 
{
    
	private List<GameObject> m_clones;
    
	public GameObject m_item;
	public UIGrid m_grid;
	
	//For Title
	public UILabel _cap;
	public UISprite m_bg;
	
	public UIGotProcess.delegateJumpToDuplicate m_delegateJumpToDuplicate;
	
    void Awake () 
    {
        m_clones = new List<GameObject>();
		NGUITools.SetActive(m_item,false);
    }
	
	public void SetContent( string caption, Hashtable godutensils, 
		List<UIContentItem.ItemData> datas ,
		List<UIContentItem.DupData> dups)
	{
		_cap.text = caption;
		
		// The null case covers a call made before Awake has created the list.
		if (m_clones != null)
		{
			foreach (GameObject child in m_clones)
			{
				Destroy(child);
			}
			m_clones.Clear();
		}
		else
		{
			m_clones = new List<GameObject>();
		}

		uint count = 0;

        // Exactly one of the three arguments must be non-null. Any other mix builds no entries but
        // still clears the old ones and repositions the grid.
        if (godutensils != null && datas == null && dups == null)
        {
            foreach (UIContentItem.GodUtensilData data in godutensils.Values)
			{
				
				GameObject IntObj = GameObject.Instantiate(m_item) as GameObject;
				IntObj.transform.parent = m_grid.transform;
				IntObj.transform.localScale = new Vector3(1,1,1);
				IntObj.transform.localPosition = new Vector3(0,0,0);
				IntObj.GetComponent<UIContentItem>().SetGodUtensilData(data);
				m_clones.Add(IntObj);
				NGUITools.SetActive(IntObj,true);
				count++;
			}
			if (count > 0)
			{
				// One entry per row, 145 units each: three entries put the bottom anchor at
				// -(2*145+25) = -315.
				m_bg.bottomAnchor.Set(0,-(long)((count -1) *145+25) );
			}
		}
		else if (godutensils == null && datas != null && dups == null)
		{
			
			foreach (UIContentItem.ItemData data in datas)
			{
				
				GameObject IntObj = GameObject.Instantiate(m_item) as GameObject;
				IntObj.transform.parent = m_grid.transform;
				IntObj.transform.localScale = new Vector3(1,1,1);
				IntObj.transform.localPosition = new Vector3(0,0,0);
				IntObj.GetComponent<UIContentItem>().SetItemData(data);
				m_clones.Add(IntObj);
				NGUITools.SetActive(IntObj,true);
				count++;
			}
			if (count > 0)
			{
				// Two entries per row. Both branches give (rows-1)*130+10, because for odd counts
				// count/2 equals rows-1. For example, 4 items give -140 and 5 items give
				// -(2*130+10) = -270.
				if (count % 2 == 0)
				{
					m_bg.bottomAnchor.Set(0,-(long)((count/2 -1) *130+10) );
				}
				else 
				{
					m_bg.bottomAnchor.Set(0,-(long)(count/2*130 +10) );
				}
			}
		}
		else if (godutensils == null && datas == null && dups != null)
		{
			
			foreach (UIContentItem.DupData data in dups)
			{
				
				GameObject IntObj = GameObject.Instantiate(m_item) as GameObject;
				IntObj.transform.parent = m_grid.transform;
				IntObj.transform.localScale = new Vector3(1,1,1);
				IntObj.transform.localPosition = new Vector3(0,0,0);
				// Only path rows get a click handler. It reads the define id and dup flag back
				// from the row's UIContentItem, where SetDupData stored them.
				IntObj.name = data.m_defineid.ToString();
				IntObj.GetComponent<UIContentItem>().SetDupData(data);
				IntObj.GetComponent<UIEventListener>().onClick = JumpToDuplicate;
				m_clones.Add(IntObj);
				NGUITools.SetActive(IntObj,true);
				count++;
			}
			if (count > 0)
			{
				if (count % 2 == 0)
				{
					m_bg.bottomAnchor.Set(0,-(long)((count/2 -1) *45+15) );
				}
				else 
				{
					m_bg.bottomAnchor.Set(0,-(long)(count/2*45 +15) );
				}
			}
		}
		
		m_grid.keepWithinPanel = true;
		m_grid.Reposition();
		m_grid.repositionNow = true;
	}
	
	private void JumpToDuplicate(GameObject obj)
	{
Debug.Log("OnJumpToDuplicate() --- ID:" + obj.GetComponent<UIContentItem>().GetDefineID());
	
		if (m_delegateJumpToDuplicate == null)
		{
Debug.Log("m_delegateJumpToDuplicate is NULL!");
			return ;
		}
	
		m_delegateJumpToDuplicate(obj.GetComponent<UIContentItem>().GetDefineID(), 
			obj.GetComponent<UIContentItem>().IsDup());
	}
    
    void Start () 
    {
	
	}
}
