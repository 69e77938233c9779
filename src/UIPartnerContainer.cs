/*
 * Lays out partner cards in a grid and reuses template clones across refreshes. One ResetData
 * overload fills summoned partners, whose clicks open a character panel by Guid. The other
 * overload fills unsummoned partners: ready ones send a summon request and the rest open a
 * gain-path popup, both by partner ID. The clone pools grow on demand, and surplus clones are
 * deactivated rather than destroyed. The owner supplies the three delegates; while a delegate is
 * null, its click only logs.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIPartnerContainer : MonoBehaviour
{
	public delegate void delegatePopGenPath(uint partnerID,bool bHaveSummoned = false);
	public delegate void delegateSummonPartner(uint partnerID);
	public delegate void delegatePopCharPanel(Guid roleGuid);
	
	/// <summary>
	/// One pool per overload. On every refresh, index n of a pool is reused for the n-th entry
	/// shown.
	/// </summary>
	private List<GameObject> m_NosummClones;
	private List<GameObject> m_SummColnes;
	/// <summary>
	/// Template cards, hidden at the start of each ResetData so only their clones show.
	/// </summary>
	public GameObject m_summonedpartner;
	/// <summary>
	/// On the container that shows unsummoned partners, m_summonedpartner must carry a
	/// UIPartnerContainer, because ready cards are moved into its grid.
	/// </summary>
	public GameObject m_nosummonedpartner;
	public UIGrid m_grid;

	public delegateSummonPartner m_delegateSummonReq = null;
	public delegatePopGenPath m_delegatePopGenPath = null;
	public delegatePopCharPanel m_delegatePopCharPanel = null;
	
	private void Awake()
	{
		m_NosummClones = new List<GameObject>();
		m_SummColnes = new List<GameObject>();
	}
	
	public void ResetData(List<UISummonedHeroItem.PartnerData> datas)//重新赋值
	{
		NGUITools.SetActive(m_summonedpartner, false);
		
	    GameObject clone;
		Int32 index = 0;
			
		// Example: with 5 entries and 3 pooled clones, clones 0 to 2 are reused, 2 new ones are
		// instantiated, and the pool ends at 5.
		foreach (UISummonedHeroItem.PartnerData data in datas)
		{
			if (index < m_SummColnes.Count)
			{
				clone = m_SummColnes[index];
			}
			else
			{
				clone = Instantiate(m_summonedpartner) as GameObject;
				m_SummColnes.Add(clone);
			}
			// Parent, scale and position are set again on every pass, so a reused clone lands in
			// this grid whatever it held before.
			clone.transform.parent = m_grid.transform;
			clone.transform.localScale = m_summonedpartner.transform.localScale;
			clone.transform.localPosition = new Vector3(0, 0, 0);
			clone.GetComponent<UISummonedHeroItem>().SetPartnerData(data);	
			// The listener is added only if missing, and onClick is assigned rather than added, so
			// repeated refreshes do not stack handlers.
			if(clone.GetComponent<UIEventListener>() == null)
			{
				clone.gameObject.AddComponent<UIEventListener>();
			}
			// Added only if missing, so a pooled card keeps one UIPressScale however often the list
			// is reset.
			if(clone.GetComponent<UIPressScale>() == null)
			{
				clone.gameObject.AddComponent<UIPressScale>();
			}
			clone.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(PopCharPanel);
			
			// Names are zero-padded from 001 in data order; for example, the third entry becomes
			// "003".
			clone.name = (index+1).ToString("000");
			NGUITools.SetActive(clone, true);
			index ++;
		}
		
        // Clones beyond this refresh's count are hidden, not destroyed, so a later, longer list
        // can reuse them.
        for (Int32 n = index; n < m_SummColnes.Count; n++)
        {
            NGUITools.SetActive(m_SummColnes[n], false);
        }
		
		// Repositions at once and also sets repositionNow, so the grid lays out again on its next
		// update.
		m_grid.keepWithinPanel = true;
		m_grid.Reposition();
		m_grid.repositionNow = true;
	}
	
	public void ResetData(List<UINoSummonedHeroItem.PartnerData> datas)//重新赋值
	{
		NGUITools.SetActive(m_nosummonedpartner, false);
		
	    GameObject clone;
		Int32 index = 0;
			
		foreach (UINoSummonedHeroItem.PartnerData data in datas)
		{   
			// Skipped entries take no pool slot and do not advance the index.
			if(data.m_partnerID == 901 || data.m_partnerID == 902 || data.m_partnerID == 903 || data.m_partnerID == 904)//招募不显示师徒系统中特殊的侠客
				continue;
			if (index < m_NosummClones.Count)
			{
				clone = m_NosummClones[index];
			}
			else
			{
				clone = Instantiate(m_nosummonedpartner) as GameObject;
				m_NosummClones.Add(clone);
			}

			clone.transform.parent = m_grid.transform;
			clone.transform.localScale = m_nosummonedpartner.transform.localScale;
			clone.transform.localPosition = new Vector3(0, 0, 0);
			clone.GetComponent<UINoSummonedHeroItem>().SetPartnerData(data);	
			if(clone.GetComponent<UIEventListener>() == null)
			{
				clone.gameObject.AddComponent<UIEventListener>();
			}
			if(clone.GetComponent<UIPressScale>() == null)
			{
				clone.gameObject.AddComponent<UIPressScale>();
			}
			// Unlike the summoned overload, names start at 000 here.
			clone.name = index.ToString("000");
			// Ready when the gathered count has reached the required one, for example 30 of 30.
			// The card is then moved into the other container's grid, renamed 000, and its clicks
			// request a summon. Otherwise it stays in this grid and its clicks open the gain path.
			// In both cases it keeps its slot in this pool.
			if(data.m_summoned >= data.m_requiresummon)
			{
				clone.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(OnSummon);
				clone.transform.parent = m_summonedpartner.GetComponent<UIPartnerContainer>().m_grid.transform;
				clone.name = "000";
				NGUITools.SetActive(clone, true);
				m_summonedpartner.GetComponent<UIPartnerContainer>().m_grid.keepWithinPanel = true;
				m_summonedpartner.GetComponent<UIPartnerContainer>().m_grid.Reposition();
				index ++;
			}
			else
			{
				clone.GetComponent<UIEventListener>().onClick = new UIEventListener.VoidDelegate(PopGenPath);
				NGUITools.SetActive(clone, true);
				index ++;
			}
		}	

        // A clone that was moved to the other grid is still in this pool, and the next refresh
        // sets its parent again when it is reused.
        for (Int32 n = index; n < m_NosummClones.Count; n++)
        {
            NGUITools.SetActive(m_NosummClones[n], false);
        }
	
		m_grid.keepWithinPanel = true;
	    m_grid.Reposition();
	}

	/// <summary>
	/// Reads the Guid from the clicked card's UISummonedHeroItem, so this handler is attached only
	/// to summoned cards.
	/// </summary>
	private void PopCharPanel(GameObject obj)
	{
		if(m_delegatePopCharPanel == null)
		{
			Debug.Log("m_delegatePopCharPanel is NULL.");
			return;
		}
		
		m_delegatePopCharPanel(obj.GetComponent<UISummonedHeroItem>().GetGuid());
	}
	
	/// <summary>
	/// Passes only the partner ID, so bHaveSummoned takes its default of false.
	/// </summary>
	private void PopGenPath(GameObject obj)
	{
		if(m_delegatePopGenPath == null)
		{
			Debug.Log("m_delegatePopGenPath is NULL.");
			return;
		}
		
		m_delegatePopGenPath(obj.GetComponent<UINoSummonedHeroItem>().GetPartnerID());
	}
	
	/// <summary>
	/// Logs the partner ID first. Then, as in the other handlers, it returns after logging when no
	/// delegate is set.
	/// </summary>
	private void OnSummon(GameObject obj)
	{
		Debug.Log("On Summon ---ID;"+obj.GetComponent<UINoSummonedHeroItem>().GetPartnerID());
		if(m_delegateSummonReq == null)
		{
		
			Debug.Log("m_delegateSummonReq is NULL.");
			return;
		}
		m_delegateSummonReq(obj.GetComponent<UINoSummonedHeroItem>().GetPartnerID());
	}
	private void Start()
	{
	}
}
