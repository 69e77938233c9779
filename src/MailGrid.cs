/*
 * Builds the mail list from a hidden template row. Awake caches the template at "Grid/Sprite0" and
 * its UIGrid parent. AddGridItem destroys earlier rows, clones the template once per unread mail,
 * fills each clone through MailItem.SetUIData and then repositions the grid. Clicking a row passes
 * that mail's guid to m_delegate, so the owner must assign m_delegate before any row can be
 * clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MailGrid : MonoBehaviour
{
    /// <summary>
    /// Rows made by AddGridItem, kept so RemoveAll can destroy them.
    /// </summary>
    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;
    public delegate void MyDelegate(Guid guid);
    public MyDelegate m_delegate;
    public GameObject m_MailRead;

    private void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Sprite0").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<MailItem.CElementStruct> datas)
    {
        RemoveAll();

        // When the cached template or grid is missing, it is looked up again. If either still
        // cannot be found, the old rows are cleared but no new ones are added.
        if (m_gridItem == null)
        {
            Transform _tranSform = transform.FindChild("Grid/Sprite0");
            if (_tranSform != null)
            {
                m_gridItem = _tranSform.gameObject;
                NGUITools.SetActive(m_gridItem, false);
            }
        }
        if (m_Grid == null)
        {
            Transform _tranSform = transform.FindChild("Grid");
            if (_tranSform != null)
            {
                m_Grid = _tranSform.gameObject.GetComponent<UIGrid>();
            }
        }

        if (m_Grid == null || m_gridItem == null)
        {
            return;
        }

        foreach (MailItem.CElementStruct _val in datas)
        {
            // Read mails are skipped and get no row.
            if (_val.m_readed == MailItem.ReadState.EUnRead)
            {
                GameObject delatilItem = Instantiate(m_gridItem) as GameObject;
                delatilItem.transform.parent = m_Grid.transform;
                delatilItem.transform.localPosition = new Vector3(0f, 0f, 0f);
                delatilItem.transform.localScale = new Vector3(1f, 1f, 1f);
                delatilItem.GetComponent<UIEventListener>().onClick = OnClickMail;
                delatilItem.GetComponent<MailItem>().SetUIData(_val);
                m_clones.Add(delatilItem);
                NGUITools.SetActive(delatilItem, true);

                // The row name is derived from the mail's numeric time string. For example, time
                // "12345678" gives 30000000 - 12345678 = 17654322, so a larger time gives a
                // smaller name. The parse succeeds because SetUIData fills time from an int.
                int code = 30000000 - int.Parse(delatilItem.GetComponent<MailItem>().time);

                delatilItem.gameObject.name = code.ToString();
            }
        }
        m_Grid.keepWithinPanel = true;
        // Repositions at once and also flags repositionNow, so UIGrid lays the rows out again on
        // its next update.
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
    }

    private void OnClickMail(GameObject obj)
    {
        m_delegate(obj.GetComponent<MailItem>().GetData().m_guid);
    }
    /// <summary>
    /// Destroys the clones and empties the list.
    /// </summary>
    public void RemoveAll()
    {
        if (null != m_clones)
        {
            foreach (GameObject child in m_clones)
            {
                GameObject.Destroy(child);
            }
            m_clones.Clear();
        }
        else
        {
            // Covers a call made before Awake has created the list.
            m_clones = new List<GameObject>();
        }
    }
}
