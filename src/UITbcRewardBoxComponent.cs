/*
 * Reward box on UIMaster. OnShow sets a one- or two-line title, loads the reward list into a
 * looping scroll view, binds the get-reward button and sets its caption. Visible rows are filled
 * once here. OnItemChange then refills each recycled row from the reward at the index given by the
 * row's GameObject name.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UITbcRewardBoxComponent : UIMaster
{
    #region 公有属性

    public UILabel m_title;
    public LoopScrollView_ZX m_scroll;
    public UIButton m_btnGetReward;
    public UILabel m_btnLabel;
    #endregion 公有属性

    #region 私有属性

    private List<CustomData_ZX.CReward> m_rewardList;

    #endregion 私有属性

    #region 重写函数
    protected override void OnAwake()
    {
		
    }

	protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // _args[1] must be a non-null string; an empty one gives a single-line title.
        if (!((string)_args[1]).Equals(string.Empty))
        {
            m_title.text = (string)_args[0] + "\n" + (string)_args[1];
        }
        else
        {
            m_title.text = (string)_args[0];
        }
        
        m_rewardList = (List<CustomData_ZX.CReward>)_args[2];
        m_scroll.Init(false);
        m_scroll.UpdateListItem(m_rewardList.Count);
        m_scroll.SetDelegate(OnItemChange, null);
        List<UITbcRewardBoxItemComponent> items = new List<UITbcRewardBoxItemComponent>();
        items = m_scroll.GetItemList<UITbcRewardBoxItemComponent>();
        for (int i = 0; i < items.Count; i++) 
        {
            // The scroll view may hold more rows than rewards; extra rows are left unfilled.
            if(i < m_rewardList.Count)
            {
                items[i].SetItemData(m_rewardList[i]);
            }
        }

        EventDelegate.Add(m_btnGetReward.onClick, (EventDelegate.Callback)_args[3]);
        m_btnLabel.text = (string)_args[4];
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnUpdate()
    {

    }

    protected override void OnBeginDestroy()
    {
        // Cleared on destroy; an OnItemChange after this would throw.
        m_rewardList = null;
    }

    void OnItemChange(GameObject go)
    {
        // Row names must be plain integers that are valid indexes. int.Parse throws on other
        // names, and an index past the list throws ArgumentOutOfRangeException.
        int index = int.Parse(go.name);
        go.GetComponent<UITbcRewardBoxItemComponent>().SetItemData(m_rewardList[index]);
    }

    #endregion 重写函数
}
