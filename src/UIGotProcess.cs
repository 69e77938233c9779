/*
 * Shows a scrolling list of path entries. AddGridItem clears the old rows, copies the list, and
 * clones a hidden template row under the UIGrid for each entry. A click on a row goes to
 * JumpToDuplicate, which passes the row's id and m_isDup flag to the owner's
 * m_delegateJumpToDuplicate. m_clones tracks the rows that were created, so RemoveAll can destroy
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGotProcess : MonoBehaviour
{
    // 复制对象列表
    private List<GameObject> m_clones;

    // 复制对象
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    public List<UIGenPathItem.Data> m_list;

    /// <summary>
    /// isDup defaults to true for callers that omit it.
    /// </summary>
    public delegate void delegateJumpToDuplicate(uint id, bool isDup = true);
    public delegateJumpToDuplicate m_delegateJumpToDuplicate;

    void Awake()
    {
        m_clones = new List<GameObject>();

        m_gridItem = transform.Find("Sprite/Scroll View/Grid/Duplicate").gameObject;
        NGUITools.SetActive(m_gridItem, false);

        m_Grid = transform.Find("Sprite/Scroll View/Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<UIGenPathItem.Data> _list)
    {
        // If this runs before Awake, m_clones is still null, and RemoveAll creates the list
        // instead of touching the grid.
        RemoveAll();
        // Copies the list, so later changes to the caller's list do not change m_list.
        m_list = new List<UIGenPathItem.Data>(_list);

        // Finds the template and grid again if Awake has not run yet.
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Sprite/Scroll View/Grid/Duplicate").gameObject;
            NGUITools.SetActive(m_gridItem, false);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Sprite/Scroll View/Grid").GetComponent<UIGrid>();
        }

        foreach (UIGenPathItem.Data _item in _list)
        {
            // The clone copies the inactive template, so it stays hidden until it is activated at
            // the end of the loop.
            GameObject clone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(clone);
            clone.transform.parent = m_Grid.transform;
            // Setting the parent keeps the world position, so the local position and scale are
            // reset to the grid's space.
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            clone.GetComponent<UIGenPathItem>().SetData(_item);
            if (clone.GetComponent<UIEventListener>() == null)
            {
                clone.AddComponent<UIEventListener>();
            }

            // Assignment replaces any click handler the template's listener already had.
            clone.GetComponent<UIEventListener>().onClick = JumpToDuplicate;
            // The zero padding makes the names compare in id order: 7 becomes "0007", which sorts
            // before "0012".
            clone.name = _item.m_id.ToString("0000");
            NGUITools.SetActive(clone, true);
        }

        m_Grid.keepWithinPanel = true;
        // Lays out the grid now and also flags it to lay out again on its next update.
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
    }

    void JumpToDuplicate(GameObject obj)
    {
        Debug.Log("OnJumpToDuplicate() --- ID:" + obj.GetComponent<UIGenPathItem>().GetID());
        if (m_delegateJumpToDuplicate == null)
        {
            Debug.Log("m_delegateJumpToDuplicate is NULL!");
            return;
        }

        m_delegateJumpToDuplicate(obj.GetComponent<UIGenPathItem>().GetID(), obj.GetComponent<UIGenPathItem>().m_isDup);
    }

    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject obj in m_clones)
            {
                // Destroy takes effect at the end of the frame, so the destroyed rows still exist
                // during the Reposition below.
                Destroy(obj);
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


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
