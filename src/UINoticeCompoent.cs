/*
 * A notice panel driven by UIMaster show arguments. OnShow hooks the close callback, replaces the
 * previous lines with one label copy per string and stacks them down the scroll area. OnClose
 * calls the callback in its own first argument with false.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UINoticeCompoent : UIMaster
{
    public UILabel m_Title;
    public UIScrollView m_scrollview;
    public GameObject m_item;
    public UIButton m_close;
    private float m_space = 30;
    /// <summary>
    /// Copies made by the last OnShow, kept so the next OnShow can destroy them.
    /// </summary>
    private List<GameObject> m_lines = new List<GameObject>();

    protected override void OnAwake()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Add(m_close.onClick,(EventDelegate.Callback)_args[0]);
        // Arguments are read by position: 0 is the close callback, 2 the lines and 3 the link
        // click handler.
        OpenMyURLFuncComponent.VoidDelegate onClick =(OpenMyURLFuncComponent.VoidDelegate)_args[3];
        List<string>str = (List<string>)_args[2];
        float total = -5;
        foreach (GameObject line in m_lines)
        {
            NGUITools.Destroy(line);
        }
        m_lines.Clear();
        for (int i = 0; i < str.Count; i++)
        {
            // Each line is a copy of m_item under the same parent; the earlier Show's copies were
            // removed above.
            GameObject line = NGUITools.AddChild(m_item.transform.parent.gameObject,m_item);
            m_lines.Add(line);
            NGUITools.SetActive(line,true);
            line.transform.localScale = Vector3.one;
            line.transform.localPosition = new Vector3(-543,-total);
            line.GetComponent<UILabel>().text = str[i];
            line.GetComponent<OpenMyURLFuncComponent>().onClick = onClick;
            total += m_space;
            total += line.GetComponent<UILabel>().localSize.y;
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnBeginDestroy()
    {
    }

}
