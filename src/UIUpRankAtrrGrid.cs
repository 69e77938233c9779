/*
 * Fills a grid with rows comparing a property before and after a rank-up, one row per string
 * array, by copying a hidden template row found under "grid/property". Each fill first destroys
 * the previous rows through RemoveAll, then repositions the grid and resets the scroll view on
 * this object. Template and grid lookups are redone if Awake has not set them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUpRankAtrrGrid : MonoBehaviour {

    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("grid/property").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<string[]> strs)
    {
        // RemoveAll also creates m_clones when it is null, so the Add calls below work even before
        // Awake.
        RemoveAll();

        foreach (string[] str in strs)
        {
            if (m_gridItem == null)
            {
                m_gridItem = transform.Find("grid/property").gameObject;
                NGUITools.SetActive(m_gridItem, false);
            }

            if (m_Grid == null)
            {
                m_Grid = transform.Find("grid").GetComponent<UIGrid>();
            }

            GameObject clone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(clone);
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0f, 0f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);

            // Each array needs at least three entries: the before value, the after value and the
            // name, in that order.
            clone.transform.Find("before").GetComponent<UILabel>().text = str[0];
            clone.transform.Find("after").GetComponent<UILabel>().text = str[1];
            clone.transform.Find("name").GetComponent<UILabel>().text = str[2];

			// An after value such as "0" or "05" hides the "to" and "after" objects, while "0.5"
			// keeps them.
			if(str[1].StartsWith("0") && !str[1].Contains(".") )
			{
				NGUITools.SetActive(clone.transform.Find("to").gameObject,false);
				NGUITools.SetActive(clone.transform.Find("after").gameObject,false);
			}

            NGUITools.SetActive(clone, true);
        }

        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
        
        GetComponent<UIScrollView>().ResetPosition();

    }


    

    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject clone in m_clones)
            {
                Destroy(clone);
            }
            m_clones.Clear();

            m_Grid.keepWithinPanel = true;
            m_Grid.Reposition();
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
