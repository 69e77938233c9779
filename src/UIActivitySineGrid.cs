/*
 * Shows a prebuilt set of grid children instead of cloning them. AddGridItem activates the first
 * num children, returns their UIActivitySineItem components for the caller to fill, and then asks
 * the UIGrid to lay them out again. The grid is looked up lazily through m_Grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivitySineGrid : MonoBehaviour {
	
    private List<GameObject> m_clones;
    private GameObject m_gridItem; 
    private UIGrid currentGrid;


    public UIActivityAwardGroup.delegateGetAward m_delegateGetAward;

    private UIGrid m_Grid
    {
        get
        {
            if (currentGrid == null)
            {
                currentGrid = transform.Find("Grid").GetComponent<UIGrid>();
            }
            return currentGrid;
        }
    }

    public List<UIActivitySineItem> AddGridItem(int num)
    {
        List<UIActivitySineItem> uiactivitysineitems = new List<UIActivitySineItem>();

        // The children must be named "00" to "30". For num 28, children 00 to 27 are shown and
        // returned and 28 to 30 are hidden; a num above 31 still yields 31 items.
        for (int i = 0; i < 31; i++)
        {
            GameObject gameo = m_Grid.transform.Find(i.ToString("00")).gameObject;
           if(i < num )
           {
               UIActivitySineItem sineItem = gameo.GetComponent<UIActivitySineItem>();
               uiactivitysineitems.Add(sineItem);
               NGUITools.SetActive(gameo,true);
           }
           else
           {
               NGUITools.SetActive(gameo, false);
           }
        }
            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
           return uiactivitysineitems ;
    }



    public void RemoveAll()
    {

        if (m_clones != null)
        {
            foreach (GameObject gObj in m_clones)
            {
                Destroy(gObj);
            }
            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
        }
        else
        {
        }
	}
    public void RefreshGrid()
    {
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
        // Needs a UIScrollView on the same object; resetting it returns the list to its start
        // after the new layout.
        gameObject.GetComponent<UIScrollView>().ResetPosition();
    }
}
