/*
 * Builds a scrolling list of material icons. AddGridItem clears earlier clones, copies the hidden
 * template once per data entry under the grid, then repositions the grid and scrolls the view. The
 * clones are kept in m_clones so that RemoveAll can destroy them on the next fill. A click handler
 * set through SetDelegateFunc is attached only to clones made after it has been set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMaterialsScroll : MonoBehaviour {
    public List<GameObject> m_clones;
    public GameObject m_gridItem;
    public UIGrid m_Grid;
    public UIEventListener.VoidDelegate m_Func;

	void Awake()
	{
		this.m_clones = new List<GameObject> ();
		// The template stays inactive and is only used as a copy source; each clone is activated
		// on its own.
		NGUITools.SetActive (this.m_gridItem, false);
	}

    public void AddGridItem(List<UIMaterialIcon.ItemData> _list)
    {
        {
            RemoveAll();
        }

        if(m_gridItem == null)
        {
			NGUITools.SetActive(this.m_gridItem,false);
        }

        uint id = 0;
        foreach (var data in _list)
        {
            GameObject clone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(clone);
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0f, 0f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            // The last entry is flagged and drawn without its arrow, while every earlier one shows
            // an arrow; with three entries, ids 0 and 1 get arrows and id 2 does not.
            if (id == _list.Count - 1)
            {
                clone.GetComponent<UIMaterialIcon>().SetItemData(data, true);
                clone.GetComponent<UIMaterialIcon>().SetArrVisible(false);
            }
            else
            {
                clone.GetComponent<UIMaterialIcon>().SetItemData(data, false);
                clone.GetComponent<UIMaterialIcon>().SetArrVisible(true);
            }

            // A listener that came with the template copy is reused, so a clone never gets a
            // second one.
            if (clone.GetComponent<UIEventListener>() == null)
            {
                clone.AddComponent<UIEventListener>();
            }
            if (m_Func != null)
            {
                clone.GetComponent<UIEventListener>().onClick = m_Func;
            }
			NGUITools.SetActive(clone, true);
            id++;
        }
        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
        transform.Find("Scroll View").GetComponent<UIScrollView>().Scroll(-1f);
        transform.Find("Scroll View").GetComponent<UIScrollView>().Scroll(1f);
    }

    /// <summary>
    /// Destroys the icons and empties m_clones.
    /// </summary>
    public void RemoveAll()
    {
        // m_clones is null only if Awake has not run, and then the list is created rather than
        // cleared.
        if (m_clones != null)
        {
            foreach (GameObject clone in m_clones)
            {
                Destroy(clone);
            }
            m_clones.Clear();

            m_Grid.keepWithinPanel = true;
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }

    public void SetDelegateFunc(UIEventListener.VoidDelegate _func)
    {
        m_Func = _func;
    }
   
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
