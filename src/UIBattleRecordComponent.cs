/*
 * Shows a scrolling list of battle records, each with a head icon, a point text, a win or lose
 * flag, a name and a time text. OnShow takes the title strings and the close handler. BindUI fills
 * the pooled rows and registers OnItemChange, which refills recycled rows from the list BindUI
 * kept. Each row's GameObject name is its data index.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CustomData_ZX;

public class UIBattleRecordComponent : UIMaster
{
    public UILabel[] labs;
    List<ItemData> curList;

    List<string> _strList;

    #region Cache resources
    public UIEventListener btnClose;
    public LoopScrollView_ZX m_scroll;
    public UILabel labTitle;
    #endregion

    private const string sptWin = "ui_winflag";
    private const string sptLose = "ui_failflag";

    protected override void OnAwake()
    {
        
    }

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// The first argument must be a CloseCallback, which is called with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnShow(params object[] _args)
    {
        // _args[0] must be a string list with at least one entry and _args[1] a VoidDelegate; the
        // handler replaces any earlier onClick.
        _strList = (List<string>)_args[0];
        labTitle.text = _strList[0];
        btnClose.onClick = (UIEventListener.VoidDelegate)_args[1];
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {

    }

    public void Init(Hashtable callbackDic, List<string> strList)
    {

    }

    public class ItemData
    {
        public string m_Name;
        public IconData m_icon;
        public string m_point;
        public string m_time;
    }

    /// <summary>
    /// _playVideo becomes every row's click handler.
    /// </summary>
    public void BindUI(List<ItemData> _list, UIEventListener.VoidDelegate _playVideo)
    {
        // A null or empty list leaves the rows and curList as they were.
        if (_list != null && _list.Count != 0)
        {
            curList = _list;
            m_scroll.UpdateListItem(_list.Count);
            m_scroll.SetDelegate(OnItemChange, _playVideo);
            List<UIWidget> zinfo = m_scroll.GetItemList();
            int idx = 0;
            for (int i = 0; i < zinfo.Count; i++)
            {
                if (i >= _list.Count)
                    break;
                // The row name, parsed as an int, indexes the list, since pooled rows need not be
                // in list order.
                idx = int.Parse(zinfo[i].name);
                zinfo[i].transform.Find("0/Head").GetComponent<UIIconComponent>().SetIconData(_list[idx].m_icon,"Lv.");
                zinfo[i].transform.Find("0/RankNum").GetComponent<UILabel>().text = _list[idx].m_point;

                // The check is case-sensitive: a point text containing "B", such as "B12", gets
                // the win flag, and any other text, including "", gets the lose flag.
                if (_list[idx].m_point.Contains("B"))
                    zinfo[i].transform.Find("0/SptFlag").GetComponent<UISprite>().spriteName = sptWin;
                else
                    zinfo[i].transform.Find("0/SptFlag").GetComponent<UISprite>().spriteName = sptLose;

                zinfo[i].transform.Find("0/BG/Name").GetComponent<UILabel>().text = _list[idx].m_Name;
                zinfo[i].transform.Find("0/BG/RankLabel").GetComponent<UILabel>().text = _list[idx].m_time;
            }
            m_scroll.m_scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Repeats BindUI's per-row steps for a row the scroll view recycles, reading curList from the
    /// last non-empty BindUI, so the two must be kept in step.
    /// </summary>
    public void OnItemChange( GameObject go )
    {
        if (curList != null && curList.Count != 0)
        {
            int idx = int.Parse(go.name);
            go.transform.Find("0/Head").GetComponent<UIIconComponent>().SetIconData(curList[idx].m_icon,"Lv.");
            go.transform.Find("0/RankNum").GetComponent<UILabel>().text = curList[idx].m_point;

            if (curList[idx].m_point.Contains("B"))
                go.transform.Find("0/SptFlag").GetComponent<UISprite>().spriteName = sptWin;
            else
                go.transform.Find("0/SptFlag").GetComponent<UISprite>().spriteName = sptLose;

            go.transform.Find("0/BG/Name").GetComponent<UILabel>().text = curList[idx].m_Name;
            go.transform.Find("0/BG/RankLabel").GetComponent<UILabel>().text = curList[idx].m_time;
        }
    }
}
