/*
 * Fills one NGUI grid from a pool of rows copied from a single template row, for three kinds of
 * list: daily missions, main missions and item missions. Each Add method first sizes the pool with
 * Create_item. It then walks its data, taking rows in order through Get_item, which clears all
 * three item components on the row before the caller fills one of them. Each entry's state then
 * sets the row's visibility, buttons and name. The index field records which kind was shown last,
 * so a repeat of that kind repositions in place while a switch of kind takes the other reposition
 * path.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionGrid : MonoBehaviour
{
    /// <summary>
    /// Rows made from the template are kept here and reused across calls. Rows beyond the current
    /// count are hidden, not destroyed, until RemoveAll runs.
    /// </summary>
    private List<GameObject> m_clones;

    /// <summary>
    /// Awake hides this template, and Instantiate copies that inactive state, so new rows stay
    /// hidden until a state branch activates them.
    /// </summary>
    private  GameObject m_gridItem	= null;

    private UIGrid		m_Grid  = null;
    public  MissionItem.delegateGoto			m_delegateGo  = null;
    public  MissionItem.delegateReceive			m_delegateRe  = null;
    public MissionItem.delegateReceiveDlg m_delegateReDlg = null;
    public Item.dele                             m_dele = null;
    public MainMissItem.delegateMoveTo m_delegateMove = null;
    public MissionItem.delegateRole m_delegateRole = null;//创建武将
    /// <summary>
    /// Shared cursor between the Add loops and Get_item. It is reset to 0 before each loop and
    /// incremented after each fetch, so the nth data element always gets m_clones[n].
    /// </summary>
    private int m_index;

	public Uigroid_animation m_gg = null;
    /// <summary>
    /// Starts at -1, so the first Add of any kind takes the reposition_2 path and records its kind.
    /// </summary>
    private int index = -1;//0:MISSION  1：MAINMIS   2：ITEM


    void Awake()
    {
        m_clones		= new List<GameObject>();
        m_gridItem		= this.transform.Find("Grid/BG").gameObject;
        NGUITools.SetActive(m_gridItem,false);
        m_Grid			= this.transform.Find("Grid").GetComponent<UIGrid>();
		m_gg		    = this.transform.Find("Grid").GetComponent<Uigroid_animation>();
		m_gg.m_offset   = Uigroid_animation.offset.MISSION;
    }

    //日常任务
	public void AddGridItem(List<MissionItem.CElementStruct> datas)
	{
		// Resolves the template and grid here too, in case this runs while Awake has not set them.
		if(m_gridItem == null)
		{
			m_gridItem		= this.transform.Find("Grid/BG").gameObject;
			NGUITools.SetActive(m_gridItem,true);
		}
		if(m_Grid == null)
		{
			m_Grid			= this.transform.Find("Grid").GetComponent<UIGrid>();
		}

		// Guarantees at least datas.Count pooled rows so Get_item never reads past the list. For
		// example, with 5 pooled rows and 3 entries, rows 3 and 4 are hidden; with 7 entries, two
		// new rows are instantiated.
		Create_item(datas.Count);

        m_index = 0;
		foreach(MissionItem.CElementStruct element in datas)
		{
            GameObject clone		    = Get_item();
            ++m_index;

            clone.GetComponent<MissionItem>().m_delegateGoto = m_delegateGo;
            clone.GetComponent<MissionItem>().m_delegateReceive = m_delegateRe;
            clone.GetComponent<MissionItem>().m_delegateReceiveDlg = m_delegateReDlg;
            clone.GetComponent<MissionItem>().m_delegateRole = m_delegateRole;
			clone.GetComponent<MissionItem>().SetUIData(element);
            
            // An entry in none of these four states is neither activated nor hidden, so it keeps
            // whatever visibility the row already had.
            if (element.m_state == MissionItem.EState.EGoto)
            {
                NGUITools.SetActive(clone, true);

				// For guid 11 the name is left unchanged, so the row keeps the name it already
				// had.
				if(element.m_guid != 11)
				{
					clone.name			        = ""+ (element.m_iconid + 1);//1为完成 2为前往 0未完成

				}
            }
            else if (element.m_state == MissionItem.EState.EReceive)
            {
                NGUITools.SetActive(clone, true);
				// The same state is named "1", except for guid 11, which gets "0".
				if(element.m_guid != 11)
				{
               	 	 clone.name = "1";
				}
				else
				{
					 clone.name = "0";
				}
            }
            else if (element.m_state == MissionItem.EState.EReceived)
            {
                // Received entries still use a pool slot and advance m_index; they are only
                // hidden.
                NGUITools.SetActive(clone, false);
            }
			else if(element.m_state == MissionItem.EState.ENotShow)
			{
				NGUITools.SetActive(clone, true);
				clone.name = "0";
			}
		}

		m_Grid.keepWithinPanel = true;
        // The same kind as last time repositions within the parent. A different kind calls
        // reposition_2 and records the new kind, so the next call of this kind takes the first
        // path.
        if (index == 0)//0:MISSION  1：MAINMIS   2：ITEM
        {
            m_gg.reposition_in_prant();
        }
        else
        {
            index = 0;
            m_gg.reposition_2();
        }
	}

    //主线任务
    public void AddGridIt(List<MainMissItem.CElementStruct> datas)
    {
        if (m_gridItem == null)
        {
            m_gridItem = this.transform.Find("Grid/BG").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }
        if (m_Grid == null)
        {
            m_Grid = this.transform.Find("Grid").GetComponent<UIGrid>();
        }
        Create_item(datas.Count);

        m_index = 0;
        foreach (MainMissItem.CElementStruct element in datas)
        {
            GameObject clone = Get_item();
            ++m_index;
            // Create_item sets parent, position and scale only for newly made rows, so reused rows
            // are reset here as well.
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);

            clone.GetComponent<MainMissItem>().SetData(element);

            if (element.estate == MainMissItem.EState.EMoveTo)
            {
                clone.GetComponent<MainMissItem>().m_delegateMoveTo = m_delegateMove;
                // Buttons are switched through the MissionItem component on the same row, so every
                // row must carry both components.
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(true);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.name = "0";
                NGUITools.SetActive(clone, true);
            }
            else if (element.estate == MainMissItem.EState.ESuccessed)
            {
                // SetData has already run for this row, so any reward text, icons and counts it
                // filled are blanked again for completed entries. The 3 and 2 loop bounds require
                // those arrays to have at least that many slots.
                for (int i = 0; i < 3; i++)
                {
                    clone.GetComponent<MainMissItem>().t_reward[i].text = string.Empty;
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().goldicon[i].gameObject, false);
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().itemicon[i].gameObject, false);
                }
                for (int j = 0; j < 2; j++)
                {
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().m_itemquality[j].gameObject,false);
                    clone.GetComponent<MainMissItem>().m_itemnum[j].text = string.Empty;
                }
                clone.GetComponent<MainMissItem>().m_delegateMoveTo = m_delegateMove;
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(true);
                // Completed rows are named by their guid, while rows still to move to are all
                // named "0".
                clone.name = element.guid.ToString();
                NGUITools.SetActive(clone, true);
            }
            else if (element.estate == MainMissItem.EState.EFinished)
            {
                // Finished entries are not listed.
                NGUITools.SetActive(clone, false);
            }
        }

        m_Grid.keepWithinPanel = true;
        if (index == 1)//0:MISSION  1：MAINMIS   2：ITEM
        {
            m_gg.reposition_in_prant();
        }
        else
        {
            index = 1;
            m_gg.reposition_2();
        }
       
    }

    //物品任务
    public void AddGridItemm(List <Item.CElementStruct> datas)
    {
        if (m_gridItem == null)
        {
            m_gridItem = this.transform.Find("Grid/BG").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }
        if (m_Grid == null)
        {
            m_Grid = this.transform.Find("Grid").GetComponent<UIGrid>();
        }

        Create_item(datas.Count);
        m_index = 0;
        foreach (Item.CElementStruct element in datas)
        {

            GameObject clone = Get_item();
            ++m_index;

            clone.GetComponent<Item>().SetUIData(element);
            if (element.m_received == Item.EReceive.ENoReceive)
            {
                // Unreceived entries show no buttons at all, and the row is named by its guid.
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.name = element.m_guid.ToString();
                NGUITools.SetActive(clone, true);
            }
            else if(element.m_received == Item.EReceive.EReceived)
            {
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                // Only this state shows the receive button and wires the item delegate, and every
                // such row gets the same name "0000".
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(true);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.GetComponent<Item>().m_delegate = m_dele;
                clone.name = "0000";
                NGUITools.SetActive(clone, true);
            }
            else if(element.m_received == Item.EReceive.EUnReceived)
            {
                // These rows stay hidden but still use a pool slot.
                NGUITools.SetActive(clone, false);
            }
        }

        m_Grid.keepWithinPanel = true;
        if (index == 2)//0:MISSION  1：MAINMIS   2：ITEM
        {
            m_gg.reposition_in_prant();
        }
        else
        {
            index = 2;
            m_gg.reposition_2();
        }
    }
	
	public void RefreshGrid()
	{
	
	}
	
    //移除
    public  void RemoveAll()
    {
        // Destroys every pooled row and starts an empty list, so the next Add instantiates all
        // rows afresh. m_Grid must already be set here, because it is used without a null check.
        if (m_clones != null)
        {
            foreach(GameObject go in m_clones)
            {
                Destroy(go);
            }

            // Asks the grid to lay out again so the emptied area is recalculated.
            m_Grid.keepWithinPanel	= true;
            m_Grid.repositionNow	= true;

            m_clones  = new List<GameObject>();
        }
        else
            m_clones = new List<GameObject>();
    }

    private void Create_item(int _count)
    {
        // The pool only grows here and never shrinks. Surplus rows from an earlier, longer list
        // are hidden, starting at index _count.
        if (_count > m_clones.Count)
        {
            for (int i = m_clones.Count; i < _count; ++i)
            {
                GameObject it = Instantiate(m_gridItem) as GameObject;
                it.transform.parent = m_Grid.transform;
                it.transform.localPosition = new Vector3(0, 0, 0);
                it.transform.localScale = new Vector3(1, 1, 1);
                if (!m_clones.Contains(it))
                {
                    m_clones.Add(it);
                }
            }
        }
        else if (_count < m_clones.Count)
        {
            for (int i = _count; i < m_clones.Count; ++i)
            {
                NGUITools.SetActive(m_clones[i], false);
            }
        }
    }

    private GameObject Get_item()
    {
        // Relies on Create_item having run for the current list, so m_index is always below
        // m_clones.Count.
        GameObject go = m_clones[m_index];
        // Clears every callback from all three item kinds, because a row reused from another list
        // kind would otherwise keep firing the old handlers.
        go.GetComponent<MissionItem>().m_delegateGoto = null;
        go.GetComponent<MissionItem>().m_delegateReceive = null;
        go.GetComponent<MissionItem>().m_delegateReceiveDlg = null;
        go.GetComponent<MissionItem>().m_delegateRole = null;
        go.GetComponent<Item>().m_delegate = null;
        go.GetComponent<MainMissItem>().m_delegateMoveTo = null;


		// Every row is read through MissionItem, MainMissItem and Item, so the template must carry
		// all three components with filled widget arrays.
		go.GetComponent<MissionItem>().text_schedule.text		= string.Empty;
		// Clears the three reward slots of each component, so leftovers from the previous list do
		// not show.
		for(int i = 0; i < 3; ++i)
        {
			go.GetComponent<MissionItem>().m_rewardname[i].text = string.Empty;
			go.GetComponent<MainMissItem>().t_reward[i].text = string.Empty;
			go.GetComponent<MissionItem>().m_itemnum[i].text	= string.Empty;
			go.GetComponent<Item>().t_reward[i].text = string.Empty;
			NGUITools.SetActive(go.GetComponent<MissionItem>().m_itemquality[i].gameObject,false);
            NGUITools.SetActive(go.GetComponent<MissionItem>().m_itemIcon[i].gameObject, false);
            NGUITools.SetActive(go.GetComponent<MissionItem>().m_goldIcon[i].gameObject, false);
			NGUITools.SetActive(go.GetComponent<Item>().itemicon[i].gameObject,false);
			NGUITools.SetActive(go.GetComponent<Item>().goldicon[i].gameObject,false);			
			NGUITools.SetActive(go.GetComponent<MainMissItem>().goldicon[i].gameObject,false);
			NGUITools.SetActive(go.GetComponent<MainMissItem>().itemicon[i].gameObject,false);
			
		}
		// The item-count and quality widgets have two slots in MainMissItem and Item, so they are
		// cleared in a separate two-step loop.
		for(int i = 0; i < 2; ++i)
        {
			go.GetComponent<MainMissItem>().m_itemnum[i].text	= string.Empty;
			go.GetComponent<Item>().m_itemnum[i].text = string.Empty;
            NGUITools.SetActive(go.GetComponent<Item>().m_itemquality[i].gameObject, false);
			NGUITools.SetActive(go.GetComponent<MainMissItem>().m_itemquality[i].gameObject,false);
		}
		
        return go;
    }

	
}
