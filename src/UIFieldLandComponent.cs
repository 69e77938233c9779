/*
 * Fills the detail panel for one mine. Each enable sets the localized captions; callers then set
 * the title, position, occupant count, item cost and two icon grids. Both grids clone the same
 * m_iconItem template and cache each clone in a Hashtable keyed by the caller's index, so calling
 * again with a known index refreshes that icon instead of adding a new one. Drop icons pass their
 * clicks to m_iconClick, and GetItemIdByGo maps a clicked icon back to its index. OnDisable
 * destroys the cached icons and drops two button handlers, so the caller must fill the panel again
 * after each enable.
 */
using System;
using System.Collections;
using static CustomData_ZX;
using UnityEngine;

public class UIFieldLandComponent : MonoBehaviour 
{
    public UILabel m_posTitle;             
    public UILabel m_stationTile;                                   //工作站
    public UILabel m_stationContext;                                //工作站描述
    public UILabel m_pos;                                           //位置

    public UILabel m_canOrGetFont;                                  //能采集或是获得资源：
    public UILabel m_occNumLabel;                                   //占领人数
    public UILabel m_costItemLabel;                                 //消耗道具
    public UILabel m_tipLabel;                                      //提示标签  
    public UILabel m_title;                                         //矿山名

    public UIGrid m_dropItems;                                      //掉落物品条
    public UIGrid m_dependHeroGrid;                                 //工作需求
    
    public GameObject m_iconItem;                                   //掉落物品预制

    public UIButton m_addCostButton;                                //增加矿石
    public UIButton m_attackButton;                                 //攻击矿山
    public UILabel  m_attackButtonLabel;
    public UIButton m_quitButton;                                   //放弃矿山

    private Hashtable  m_defendItemContainer = new Hashtable();     //驻扎英雄容器
    private Hashtable  m_dropItemContainer   = new Hashtable();     //掉落物品容器

    public Func<GameObject, bool> m_iconClick;

    void OnEnable()
    {
        // The tip is cleared on every enable, so a mineral tip shown earlier does not carry over
        // into the next opening.
        m_canOrGetFont.text = LogicHelper.GetUIStringById("HEROOCCMINERAL7");
        m_tipLabel.text = string.Empty;
        m_attackButtonLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL9");
        m_posTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL12");
        ShowStationTile();
    }
	
    void ShowStationTile()
    {
        m_stationTile.text = LogicHelper.GetUIStringById("HEROOCCMINERAL10");
        m_stationContext.text = LogicHelper.GetUIStringById("HEROOCCMINERAL40");
    }

    //开采出矿物
    public void ShowMineralTip()
    {
        m_tipLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL8");
    }

    public void ShowTitle(string name, uint level)
    {
        // Example: name "Iron" and level 3 give "[b]Iron (3", then the localized level suffix,
        // then ")". The [b] tag is NGUI bold markup.
        m_title.text = "[b]" + name + " (" + level + LogicHelper.GetUIStringById("HEROOCCMINERAL11") + ")";
    }

    public void ShowPos(Vector2 pos)
    {
        // The floats use default formatting, so (12, 7) gives "(12,7)".
        m_pos.text = "(" + pos.x + "," + pos.y + ")";
    }

    public void ShowOccNum(uint currentNum, uint maxNum)
    {
        string beginTag = string.Empty;
        // At or above capacity the whole count is red: 5 of 5 shows a red "5/5". Below capacity
        // only the current count is white: 3 of 5 shows a white "3" followed by "/5".
        if (currentNum >= maxNum)
        {
            beginTag = "[ff0000]";
            m_occNumLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL13") + beginTag + currentNum + "/" + maxNum + "[-]";
        }
        else
        {
            beginTag = "[ffffff]";
            m_occNumLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL13") + beginTag + currentNum + "[-]/" + maxNum;
        }
    }

    public void ShowCostNum(uint currentItemNum, uint needCostNum)
    {
        string beginTag = string.Empty;
        // The colour is red when fewer items are held than needed and green otherwise. Only
        // needCostNum is printed: holding 2 with 3 needed shows a red "3".
        if (currentItemNum < needCostNum)
        {
            beginTag = "[ff0000]";
        }
        else
        {
            beginTag = "[20E329]";
        }
        m_costItemLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL15") + beginTag + needCostNum + "[-]";
    }


    public void AddDependHeroItem(uint index, CustomData_ZX.IconData data)
    {
        GameObject go = null;
        GameObject template = m_iconItem;
        // The first call with an index clones the template under the hero grid. Later calls with
        // the same index reuse the cached clone.
        if (!m_defendItemContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_dependHeroGrid.gameObject, template);
            m_defendItemContainer[index] = go;
        }
        else
        {
            go = m_defendItemContainer[index] as GameObject;
        }
        NGUITools.SetActive(go, true);
        go.GetComponent<UIIconComponent>().SetIconData(data, "Lv.");
        // Hero icons pass false as the second argument here, while drop icons pass true.
        go.GetComponent<UIIconComponent>().SetButtonStateAtlas(go.GetComponent<UIIconComponent>().m_quality.spriteName, false);
    }

    public void AddDropItem(uint index, CustomData_ZX.IconData data)
    {
        GameObject go = null;
        GameObject template = m_iconItem;
        if (!m_dropItemContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_dropItems.gameObject, template);
            m_dropItemContainer[index] = go;
            // The click handler is added only when the clone is created, so reusing an icon does
            // not add another handler. m_iconClick is read at click time and may be null.
            go.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
            {
                if (m_iconClick != null)
                {
                    m_iconClick(go);
                }

            }));
        }
        else
        {
            go = m_dropItemContainer[index] as GameObject;
        }
        NGUITools.SetActive(go, true);
        go.GetComponent<UIIconComponent>().SetIconData(data, "Lv.");
        go.GetComponent<UIIconComponent>().SetButtonStateAtlas(go.GetComponent<UIIconComponent>().m_quality.spriteName, true);

    }

    /// <summary>
    /// Scans the drop icons and compares them by reference. It returns 0 when go is not a cached
    /// drop icon, which looks the same as a real index 0.
    /// </summary>
    public uint GetItemIdByGo(GameObject go)
    {
        foreach (uint key in m_dropItemContainer.Keys)
        {
            if (m_dropItemContainer[key] == go)
            {
                return key;
            }
        }
        return 0;
    }
    void OnDisable()
    {
        // Icons from both caches are destroyed before the caches are cleared, so the next enable
        // starts with empty grids.
        foreach (var item in m_dropItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        foreach (var item in m_defendItemContainer.Values)
        {
            GameObject.Destroy(item as GameObject);
        }
        m_dropItemContainer.Clear();       //掉落物品容器
        m_defendItemContainer.Clear();       //驻扎英雄容器
        // Clearing these handlers means whoever shows the panel must register them again after
        // each enable.
        m_addCostButton.onClick.Clear();                //增加矿石
        m_attackButton.onClick.Clear();                 //攻击矿山
    }
	
}
