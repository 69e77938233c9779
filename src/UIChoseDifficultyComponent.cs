/*
 * Fills a difficulty-selection popup from a positional argument array: OnShow wires the mask, buy
 * and selection callbacks, shows either a remaining count or the buy button, and enables one
 * selection button per unlocked difficulty. UpdateUIAfterBuy later reuses the count prefix saved
 * in _str.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIChoseDifficultyComponent : UIMaster
{
    private Color red = new Color32(215, 93, 71, 255);  //自定义红色
    public UILabel m_title;
    public UILabel m_content;
    public UIButton[] m_btnSel;
    public UILabel[] m_btnSelStr;
    public UILabel m_count;
    /// <summary>
    /// Count-label prefix (_strList[1]) kept from OnShow so UpdateUIAfterBuy can rebuild the label.
    /// </summary>
    private string _str;
    public UILabel m_buyTxt;
    public UIButton m_buy;
    public UIEventTrigger m_mask;
    protected override void OnAwake()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// Expected _args: [0] close callback, [1] string list (title, count prefix, button prefix,
    /// no-count text, buy text, content), [2] selection callback, [3] unlocked count as int, [4]
    /// buy callback, [5] a count whose text parses as int, [6] uint[] unlock levels.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Callback m_closeWindow = (EventDelegate.Callback)_args[0];
        EventDelegate.Add(m_mask.onClick, m_closeWindow);
        EventDelegate.Add(m_buy.onClick, (EventDelegate.Callback)_args[4]);
        List<string> _strList = (List<string>)_args[1];
        
        m_title.text = _strList[0];
        m_buyTxt.text = _strList[4];
        m_content.text = _strList[5];
        _str = _strList[1];
        Debug.LogError(_args[5].ToString());
        // A count of 3 shows prefix + "3" and hides buy; 0 or below shows _strList[3] and the buy
        // button.
        if(int.Parse( _args[5].ToString())>0)
        { 
            m_count.text = _strList[1]+_args[5].ToString();
            NGUITools.SetActive(m_buy.gameObject,false);
        }else
        {
            m_count.text = _strList[3];
            NGUITools.SetActive(m_buy.gameObject, true);
        }
        uint[] _unlockLevels = (uint[])_args[6];
        
        int _unlockCount = (int)_args[3];
        EventDelegate.Callback _action = (EventDelegate.Callback)_args[2];
        for(int _j = 0;_j < m_btnSel.Length;_j++)
        {
            // With _unlockCount 2 and three buttons, buttons 0 and 1 read prefix + "1" and "2" in
            // white. Button 2 is disabled and red, showing _unlockLevels[2] plus the LVL_OPEN
            // text, so locked indexes must exist in _unlockLevels.
            bool _b = _j<_unlockCount;
            m_btnSel[_j].isEnabled = _b;
            m_btnSelStr[_j].text = _b ? _strList[2] + (_j+1) : _unlockLevels[_j] + LogicHelper.GetUIStringById("LVL_OPEN");
            m_btnSelStr[_j].color = _b ? Color.white : red;
            EventDelegate.Add(m_btnSel[_j].onClick,_action);
        }

    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// _args[0] must be a UIMaster.CloseCallback; it is invoked with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback)(_args[0]))(false);
    }
    public void UpdateUIAfterBuy(uint _times)
    {
        NGUITools.SetActive(m_buy.gameObject, false);
        m_count.text = _str+_times;
    }

}
