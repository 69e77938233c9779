/*
 * Confirm dialog on UIMaster. OnShow binds the OK and back callbacks, fills both button captions,
 * a message and a cost caption from a string list, and shows the cost value.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UISpiritHealerComponent : UIMaster
{
    public UIButton m_back;
    public UIButton m_ok;
    public UILabel m_cost;
    public UILabel m_costLabel;
    public UILabel m_label;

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
        EventDelegate.Add(m_ok.onClick, (EventDelegate.Callback)_args[0]);
        EventDelegate.Add(m_back.onClick, (EventDelegate.Callback)_args[1]);
        // _args order is fixed: OK callback, back callback, a list of at least four strings (OK
        // caption, back caption, message, cost caption), then a boxed uint.
        List<string> str = (List<string>)_args[2];
        m_ok.transform.Find("Label").GetComponent<UILabel>().text = str[0];
        m_back.transform.Find("Label").GetComponent<UILabel>().text = str[1];
        m_label.text = str[2];
        m_costLabel.text = str[3];
        // Unboxing needs exactly a uint; a boxed int here throws InvalidCastException.
        m_cost.text = ((uint)_args[3]).ToString();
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

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }


    #endregion 重写函数
}
