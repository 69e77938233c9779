/*
 * Builds a vertical list of activity entries by cloning a hidden template child, and lets the
 * caller highlight one entry. AddGridItem clears the earlier clones, instantiates one clone per
 * data item under the grid, gives each clone the shared selection delegate and asks the UIGrid to
 * lay them out again. SelectActive then walks m_clones to toggle the highlights. When
 * m_bDoAutoSpring is set, it scrolls through the SpringPanel that Awake finds or adds.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIActivityProjectGrid : MonoBehaviour {
   
    public List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;
    private SpringPanel m_springPanel;

    private float m_eachElementHeight = 195f;

    public bool m_bDoAutoSpring;

    public UIActivityProject.delegateSelect m_delegateSe;

	private void Awake(){
		m_clones = new List<GameObject>();
		m_gridItem = transform.Find("Grid/Project").gameObject;
		NGUITools.SetActive(m_gridItem,false);
		m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
		m_springPanel = this.GetComponent<SpringPanel>();
		if(m_springPanel == null)
		{
			m_springPanel = gameObject.AddComponent<SpringPanel>();
		}
		}

    public void AddGridItem(List<UIActivityProject.CElementStruct> datas)
    {
		RemoveAll();
		if (m_gridItem == null) {
            m_gridItem = transform.Find("Grid/Project").gameObject;
            NGUITools.SetActive(m_gridItem,true);
        }
        
		
		if(m_Grid == null)
		{
			m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
		}

       foreach(UIActivityProject.CElementStruct data in datas)
		{
			GameObject addObj = Instantiate(m_gridItem) as GameObject;
			m_clones.Add(addObj);
			addObj.transform.parent = m_Grid.transform;
			addObj.transform.localPosition = new Vector3(0,0,0);
			addObj.transform.localScale = new Vector3(1,1,1);
			// The delegate is assigned before SetUIData so the clone can report clicks as soon as
			// it is activated.
			addObj.GetComponent<UIActivityProject>().m_delegateSelect = m_delegateSe;
			addObj.GetComponent<UIActivityProject>().SetUIData(data);
			// The Guid is padded to two digits between zeros, so Guid 7 gives the name "0070".
			addObj.name = "0"+data.m_Guid.ToString("00")+"0";
            NGUITools.SetActive(addObj, true);
		}
        m_Grid.keepWithinPanel = true;
		m_Grid.repositionNow = true;
		}

	public void SelectActive(uint id){
		List<uint> guids = new List<uint>();
		uint selectedGuid=0;
		for(int i=0;i<m_clones.Count;i++){
			GameObject clone = m_clones[i];
			if(clone == null) continue;
		   UIActivityProject acpro = clone.GetComponent<UIActivityProject>();
			guids.Add(acpro.GetData().m_Guid);
		   if(acpro.GetData().m_Guid==id){

				NGUITools.SetActive(acpro.m_select.gameObject, true);
				selectedGuid = id;
			}
			else{
                
				NGUITools.SetActive(acpro.m_select.gameObject, false);
				// Only unselected entries get their collider re-enabled; the selected entry's
				// collider is left as it was.
				acpro.project.collider.enabled=true;
				}
			}

		if(m_bDoAutoSpring)
		{
			// The scroll position comes from sorted Guid order, not list order. Guids 5, 2, 9 sort
			// to 2, 5, 9, so selecting 9 gives index 2, and SpringByObject sets target.y to 2 ×
			// 195 = 390.
			guids.Sort();
			SpringByObject(guids.IndexOf(selectedGuid));
		}
	}


	public void SpringByObject(int index)
	{
		m_springPanel.target.y = m_eachElementHeight* index;
		m_springPanel.enabled = true;
		Debug.Log("SelectActive , i "+ index);
	}

	public void RemoveAll(){
            
            if(m_clones!=null)
            {
			foreach (GameObject gObj in m_clones) {
				Destroy (gObj);
			}
            m_Grid.keepWithinPanel = true;
			m_Grid.repositionNow = true;
            m_clones.Clear();
            }
            else
            {
                m_clones = new List<GameObject>();
            }
	}

}
