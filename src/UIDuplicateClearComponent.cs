/*
 * Shows a results popup that reveals its rows one at a time and scrolls to follow them. OnShow
 * stores the row count and the titles, and resets the reveal index to 1 and the timer. OnUpdate
 * then calls ClearDupItemScroll for each index in turn, about every 0.4 seconds, until the index
 * reaches the count. When it does, it shows the done title and resets the tall-row counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDuplicateClearComponent : UIMaster
{
    public UILabel m_title;
    public UIEventListener m_mask;
    public UIScrollView m_scroll;
    public UITable m_table;

    /// <summary>
    /// Rows in display order; ClearDupItemScroll indexes it by row number, so it needs at least as
    /// many entries as the count passed to OnShow.
    /// </summary>
    public List<UIDuplicateClearItemComponent> m_cleardupitems = new List<UIDuplicateClearItemComponent>();

    private const int _MAXITEMNUM = 6;
    private int _index = 1;
    private string _strDone;

    private float _offset;

    private int _count;
    private float _timer;

    private int _tallRowCount;

    /// <summary>
    /// The parameter _count hides the field of the same name and is the row index here. The row is
    /// activated before Reposition so that the table lays it out.
    /// </summary>
    public void ClearDupItemScroll(int _count)
    {
        NGUITools.SetActive(m_cleardupitems[_count].gameObject, true);
        m_table.Reposition();
        // The panel only scrolls from the third row on, or from the second row if that row is
        // tall.
        if (_count > 1 || (_count > 0 && m_cleardupitems[_count].m_item2.activeSelf))
        {
            if (m_cleardupitems[_count].m_item2.activeSelf)
            {
                _tallRowCount += 1;
            }
            // Target y is 245 per earlier row, plus 175 per tall row so far, plus 175. For
            // example, row 2 with no tall rows gives 1*245+0+175 = 420.
            SpringPanel.Begin(m_scroll.gameObject, new Vector2(0,(_count-1)*(245)+_tallRowCount*(175)+175), 8);
        }
    }


    protected override void OnAwake()
    {
       
    }

    protected override System.Collections.IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // Arguments: [0] the mask click handler, [1] the row count, [2] the in-progress title, [3]
        // the done title.
        m_mask.onClick = (UIEventListener.VoidDelegate)_args[0];
        Debug.Log("count:" + (int)_args[1]);
        _count = (int)_args[1];
        _index = 1;
        _timer = 0;
        // With one row no reveal runs, so the done text becomes the title at once.
        if (_count == 1)
        {
            m_title.text = (string)_args[3];
        }
        else
        {
            m_title.text = (string)_args[2];
            _strDone = (string)_args[3];
        }
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {
        // Stops once _index reaches _count, so a count of 0 or 1 reveals nothing.
        if (_count > 1 && _index != _count)
        {
            _timer += Time.deltaTime;
            if (_timer > 0.4)
            {
                ClearDupItemScroll(_index);
                _index += 1;
                if(_index == _count)
                {
                    m_title.text = _strDone;
                    // _tallRowCount must be reset here, or a reused panel would add stale tall-row offsets.
                    _tallRowCount = 0;
                    m_scroll.SetDragAmount(0f, 1f, false);
                }
                _timer = 0;
            }          
        }
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
       ((CloseCallback)_args[0])(false);
    }

}
