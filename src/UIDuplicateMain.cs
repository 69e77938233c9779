/*
 * Stage map window. OnShow sets the title and adds the close callback to the Frame/btn_Close
 * button. GetCurPage and SetArrowPos place a marker arrow over one of the map item's icons.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class UIDuplicateMain : UIMaster {

    public UIScrollView m_scrollView;
    public UILabel m_titleLabel;
    public UIDuplicateMapItemComponent m_mapItem;
    public UnityEngine.GameObject m_arrow;

    protected override void OnAwake()
    {
       
    }
    protected override System.Collections.IEnumerator OnStart()
    {
        yield return true;
    }
    protected override void OnShow(params object[] _args)
    {
        // Arguments: [0] the title text, [1] the close button callback.
        m_titleLabel.text = (string)_args[0];
        EventDelegate.Callback _dcallback = (EventDelegate.Callback)_args[1];
        EventDelegate.Add(transform.Find("Frame/btn_Close").GetComponent<UIButton>().onClick, _dcallback);
        UnityEngine.Shader _shader = UnityEngine.Shader.Find("Unlit/_Grey Colored");
        // The shader is set on the atlas's shared material, so every sprite drawn with that
        // material uses it. It is only assigned when the grey shader is found and not already in
        // place.
        if(_shader != null && m_mapItem.m_icons[0].m_button.GetComponent<UISprite>().atlas.spriteMaterial.shader != _shader)
        {
            m_mapItem.m_icons[0].m_button.GetComponent<UISprite>().atlas.spriteMaterial.shader = _shader;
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
        GC.Collect();
        UnityEngine.Debug.Log("Destroy");
    }

    protected override void OnClose(params object[] _args)
    {
        // Calls the close callback only when one is passed.
        if(_args.Length > 0)
        {
            ((CloseCallback)_args[0])(false);
        }
	}    

    public UIDuplicateIcon[] GetCurPage()
    {
        // Returns the map item's own array, not a copy.
        return m_mapItem.m_icons;
    }

    /// <summary>
    /// The arrow is raised above the icon by the arrow sprite's height. For example, an icon at
    /// (100,50) with a 40-high arrow puts the arrow at (100,90).
    /// </summary>
    public void SetArrowPos(int _index)
    {
        UnityEngine.Transform _t = GetCurPage()[_index].transform;
        if(!m_arrow.activeSelf)
        {
            NGUITools.SetActive(m_arrow, true);
        }
        m_arrow.transform.localPosition = _t.transform.localPosition + new UnityEngine.Vector3(0, m_arrow.GetComponent<UISprite>().height);
    }
}
