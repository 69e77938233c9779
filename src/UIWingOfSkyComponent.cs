/*
 * Shows a scrolling list of entries in which entry 3 carries a live countdown. Init binds click
 * handlers and the text table. BindData loads the rows, parses the total time from entry 3, starts
 * the timer and selects entry 3 through SetItem. OnUpdate then calls CountTime each frame while
 * the timer runs, and CountTime rewrites the entry-3 labels only while that entry is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWingOfSkyComponent : UIMaster
{
    /// <summary>
    /// One list entry. strTime is shown as text for most entries, but for entry 3 it must be a
    /// whole number of seconds.
    /// </summary>
    public class CData
    {
        public CustomData_ZX.IconData iconData;
        public string name;
        public string strTime;
        public uint renderID;

        public CData(CustomData_ZX.IconData _iconData, string _name, string _strTime, uint _renderID)
        {
            iconData = _iconData;
            name = _name;
            strTime = _strTime;
            renderID = _renderID;
        }
    }

    private List<CData> curlist = new List<CData>();

    public UITexture m_model;
    public LoopScrollView_ZX m_scroll;

    public UILabel[] labs;
    public UIButton[] btns;
    private List<string> strList;

    private int _intTime;
    private int _second;
    private int _mintue;
    private int _hour;

    private int _waitMin;
    private int _waitSec;

    public int selectedItemNum;

    private bool isStart;
    private float totalTime;
    private float tol;
    private float runTime;
    private float waitTime;
    public float tolWait;
    /// <summary>
    /// Seconds value last written to the countdown label. int.MaxValue forces the next CountTime
    /// tick to rewrite the label, which SetItem(3) relies on.
    /// </summary>
    private int lastSecond = int.MaxValue;

    public uint times;

    protected override void OnAwake()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        UIMaster.CloseCallback _callback = (UIMaster.CloseCallback)_args[0];
        _callback(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
        if (isStart)
        {
            CountTime();
        }
    }

    /// <summary>
    /// _args layout: [0] is the click handler for each row's first child and for the model; [1],
    /// [2], [4] and [5] are the callbacks for btns 0 to 3; [3] is a List&lt;string&gt; with at
    /// least seven entries, since indices 0 to 6 are read here and in SetItem, SetTimes and
    /// CountTime.
    /// </summary>
    public void Init(params object[] _args)
    {
        List<UIWidget> _childs = m_scroll.GetItemList();
        for (int i = 0; i < _childs.Count; i++)
        {
            _childs[i].transform.GetChild(0).gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        }

        m_model.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];

        EventDelegate.Add(btns[0].onClick, (EventDelegate.Callback)_args[1]);
        EventDelegate.Add(btns[1].onClick, (EventDelegate.Callback)_args[2]);
        EventDelegate.Add(btns[2].onClick, (EventDelegate.Callback)_args[4]);
        EventDelegate.Add(btns[3].onClick, (EventDelegate.Callback)_args[5]);

        strList = (List<string>)_args[3];

        labs[5].text = strList[0];//join需求的文本内容
        labs[1].text = strList[1];//title的文本内容
    }

    public void BindData(List<UIWingOfSkyComponent.CData> _list, uint _waitTime)
    {
        if (_list != null && _list.Count != 0)
        {
            waitTime = _waitTime;
            // Requires at least four entries. Entry 3's strTime must parse as an unsigned integer
            // or GetTotalTime throws.
            totalTime = GetTotalTime(_list[3].strTime);
            isStart = true;
            curlist = _list;
            m_scroll.UpdateListItem(_list.Count);
            m_scroll.SetDelegate(OnItemChange, null);
            List<UIWidget> _childs = m_scroll.GetItemList();
            UIIconComponent icon;
            for (int i = 0; i < _childs.Count; i++)
            {
                // Rows past the last stage are skipped; the centering and SetItem below still run.
                if (i >= _list.Count)
                    break;

                int _num = int.Parse(_childs[i].name);
                icon = _childs[i].transform.Find("0").GetComponent<UIIconComponent>();
                icon.SetIconData(_list[_num].iconData, "Lv.");
            }
            // Needs a direct child named "3". Centering on it and calling SetItem(3) opens the
            // view on the countdown entry.
            m_scroll.GetComponent<UICenterOnChild>().CenterOn(m_scroll.transform.Find("3").transform);
            SetItem(3);
            m_scroll.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Set as the scroll view's item-change callback in BindData. It refreshes one recycled row
    /// from curlist, using the data index that the row's GameObject name holds.
    /// </summary>
    public void OnItemChange(GameObject go)
    {
       
        if (curlist != null && curlist.Count != 0)
        {
            UIIconComponent icon;
            int _num = int.Parse(go.name);
            icon = go.transform.Find("0").GetComponent<UIIconComponent>();
            icon.SetIconData(curlist[_num].iconData, "Lv.");

            m_scroll.GetComponent<UIGrid>().Reposition();
        }
    }

    public void SetItem(int _index)
    {
        if (curlist != null && curlist.Count > _index)
        {
            selectedItemNum = _index;
            // At index 6 btns[3] is hidden and at index 0 btns[2] is hidden; every other index
            // shows both.
            NGUITools.SetActive(btns[3].gameObject, selectedItemNum == 6 ? false : true);
            NGUITools.SetActive(btns[2].gameObject, selectedItemNum == 0 ? false : true);
            labs[0].text = curlist[_index].name;//名字内容

            if (_index != 3)
            {
                NGUITools.SetActive(labs[6].gameObject, false);//waittime
                labs[3].text = curlist[_index].strTime + strList[2];//活动持续文本内容
            }
            else
            {
                if (!isStart)
                {
                    labs[3].text = strList[5].Replace("%d", "00:00:00");//洗劫文本内容
                    NGUITools.SetActive(labs[6].gameObject, false);//waittime
                }
                else
                {
                    lastSecond = int.MaxValue;
                    labs[3].text = strList[5].Replace("%d", Format(_hour) + ":" + Format(_mintue) + ":" + Format(_second));//洗劫文本内容
                    if (tolWait > 0)
                    {
                        labs[6].text = strList[6] + Format(_waitMin) + ":" + Format(_waitSec);
                        NGUITools.SetActive(labs[6].gameObject, true);
                    }
                }
            }
        }
    }

    public void SetTimes(uint _times)
    {
        times = _times;
        if (_times == 0)
        {
            labs[2].text = strList[3];//集火文本内容
            NGUITools.SetActive(labs[6].gameObject, false);
            NGUITools.SetActive(btns[0].gameObject, true);
        }
        else
        {
            // For example, 1 gives strList[4] followed by "1/2".
            labs[2].text = strList[4] + _times + "/2";//集火文本内容
            NGUITools.SetActive(btns[0].gameObject, false);
        }
    }

   
    /// <summary>
    /// Pads values below 10 with one leading zero: 7 gives "07", 42 stays "42".
    /// </summary>
    private string Format(float _value)
    {
        if (_value < 10)
        {
            return "0" + _value.ToString();
        }
        else
        {
            return _value.ToString();
        }
    }

    private uint GetTotalTime(string strTime)
    {
        return uint.Parse(strTime);
    }

    private void CountTime()//活动持续的倒计时
    {
        runTime += Time.deltaTime;
        // tol is the seconds left of the total and tolWait the seconds left of the wait, both
        // measured against the same runTime.
        tol = totalTime - runTime;
        tolWait = waitTime - runTime;
        // Once the total runs out, the timer stops and the labels keep their last text until
        // SetItem(3) shows 00:00:00.
        if (tol <= 0)
        {
            isStart = false;
            return;
        }
        if (selectedItemNum == 3)
        {
            // Example: tol 3724.6 floors to 3724, giving second 4, minute (3720/60)%60 = 2 and
            // hour (3724-120-4)/3600 = 1, shown as 01:02:04.
            _intTime = Mathf.FloorToInt(tol);
            _second = _intTime % 60;
            _mintue = (_intTime - _second) / 60 % 60;
            _hour = (_intTime - _mintue * 60 - _second) / 3600;
            // Writes only when the second drops below the last one written, so the label changes
            // once a second. After 0 is written, the reset to int.MaxValue lets the wrap back to
            // 59 through.
            if (lastSecond > _second)
            {
                labs[3].text = strList[5].Replace("%d", Format(_hour) + ":" + Format(_mintue) + ":" + Format(_second));//洗劫文本内容
                lastSecond = _second == 0 ? int.MaxValue : _second;
            }


            if (tolWait >= 0)
            {
                // Same split without hours: 125.3 seconds floors to 125, giving 5 seconds and 2
                // minutes, shown as 02:05.
                _waitMin = Mathf.FloorToInt(tolWait);
                _waitSec = _waitMin % 60;
                _waitMin = (_waitMin - _waitSec) / 60;
                labs[6].text = strList[6] + Format(_waitMin) + ":" + Format(_waitSec);
            }
            else
            {
                NGUITools.SetActive(labs[6].gameObject, false);
            }
        }
    }
}
