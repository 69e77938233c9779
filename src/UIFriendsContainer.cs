/*
 * Builds the friends list by cloning a row template into a grid, keeps track of the highlighted
 * row, and counts down per-friend timers. SetList rebuilds every row from the data and selects the
 * first one. Clicking a row asks the panel two levels up for that friend's details and moves the
 * highlight to it. UpdateFriendsCountDown is called once per tick: it decrements each nonzero
 * countdown and reports whether every countdown has reached zero. The four delegate fields are
 * public hooks that this class never invokes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIFriendsContainer : MonoBehaviour
{
    public GameObject m_gridItem;
    public UIGrid m_Grid;

    private GameObject m_SelectedFriend;

    public delegate void delegateUpdateBufferData(Guid guid);
    public delegate void delegateRob(Guid guid);
    public delegate void delegatePraise(Guid guid, string name);

    public delegateUpdateBufferData m_delegateUpdateBufferData = null;
    public delegateRob m_delegateRob = null;
    public delegatePraise m_delegatePraiseX1 = null;
    public delegatePraise m_delegatePraiseX32 = null;

    public List<GameObject> m_clones = new List<GameObject>();

    /// <summary>
    /// Returns true for an empty list and returns false at once on a destroyed row. Example:
    /// countdowns 3 and 0 become 2 and 0 and the call returns false; countdowns 0 and 0 return
    /// true.
    /// </summary>
    public bool UpdateFriendsCountDown()
    {
        if (m_clones.Count == 0)
        {
            return true;
        }
        else
        {
            bool bIsAllDone = true;
            foreach (var clone in m_clones)
            {
                if (clone == null)
                {
                    return false;
                }
                if (clone.GetComponent<UIFriendItem>().GetFriendData().m_CountDownTime == 0)
                {
                    // A zero countdown is still pushed to its row on every tick, so the row keeps
                    // displaying zero.
                    clone.GetComponent<UIFriendItem>().SetCountDownTime(0);
                    if (clone.GetComponent<UIFriendItem>().GetFriendData().m_Online)
                    {
                        continue;
                    }
                }
                else
                {
                    bIsAllDone = false;
                    clone.GetComponent<UIFriendItem>().GetFriendData().m_CountDownTime--;
                    clone.GetComponent<UIFriendItem>().SetCountDownTime(clone.GetComponent<UIFriendItem>().GetFriendData().m_CountDownTime);
                }
            }
            return bIsAllDone;
        }


    }

    public void UpdateFriendData(UIFriendPanelComponent.FriendBuffData data)
    {
        if (m_clones == null)
        {
            return;
        }
        foreach (var clone in m_clones)
        {
            // Matches on role id and updates only the first matching row. If no row matches,
            // nothing changes.
            if (clone.GetComponent<UIFriendItem>().GetFriendData().m_Guid == data.m_RoleId)
            {
                clone.GetComponent<UIFriendItem>().UpdateBuffer(data);
                break;
            }
        }
    }

    public void SetList(List<UIFriendItem.FriendData> ItemList)
    {

        //其实无需删除然后重绘
        RemoveAll();
        for (int ii = 0; ii < ItemList.Count; ii++)
        {
            //clone出每行
            GameObject clone = UnityEngine.GameObject.Instantiate(m_gridItem) as GameObject;
            //使其父节点为Grid
            m_clones.Add(clone);
            // Each clone goes under the grid at local origin with unit scale before its data and
            // click handler are set.
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);

            clone.GetComponent<UIFriendItem>().SetData(ItemList[ii]);
            // This assignment replaces any onClick handler the template carried, so OnSelect is
            // the row's only click listener.
            clone.GetComponent<UIEventListener>().onClick = OnSelect;

            NGUITools.SetActive(clone, true);

            // The first row counts as selected and is highlighted.
            if (ii == 0)
            {
                clone.GetComponent<UIFriendItem>().SetHighLight(true);
                m_SelectedFriend = clone;
            }
        }
        // Reposition lays out the rows now, and repositionNow makes the grid lay them out again on
        // its next update.
        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
    }

    public void CancelSelect()
    {
    }

    private void OnSelect(GameObject obj)
    {
        UIFriendItem.FriendData data = obj.GetComponent<UIFriendItem>().GetFriendData();
        // Details are requested even when the clicked row is already selected. This needs the
        // panel component two parents up, with its delegate set.
        transform.parent.parent.GetComponent<UIFriendPanelComponent>().m_delegateGetFriendDetailInfo(data.m_Guid, data.m_RoleName);
        
        if (m_SelectedFriend == obj)
        {
            return;
        }

        // Unity's null check is also true for a destroyed row, so the old highlight is cleared
        // only if that row still exists.
        if (m_SelectedFriend == null)
        {
            obj.GetComponent<UIFriendItem>().SetHighLight(true);
            m_SelectedFriend = obj;
        }
        else
        {
            m_SelectedFriend.GetComponent<UIFriendItem>().SetHighLight(false);
            obj.GetComponent<UIFriendItem>().SetHighLight(true);
            m_SelectedFriend = obj;
        }

    }

    public void RemoveAll()
    {
        // Destroys every clone and empties the list; a null list is replaced with a new one.
        if (m_clones != null)
        {
            foreach (var clone in m_clones)
            {
                Destroy(clone);
            }
            m_clones.Clear();
        }
        else
        {
            m_clones = new List<GameObject>();
        }

    }
}
