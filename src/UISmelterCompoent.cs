/*
 * Smelter window on UIMaster. It holds public references to many widgets, grouped in regions for
 * hero display, detailed attributes and replaceable background textures. Its own logic only adds
 * the first show argument, an EventDelegate.Callback, to the close button's clicks. On close, it
 * calls the CloseCallback passed first, with false.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UISmelterCompoent :UIMaster
{
    public UIButton m_close;
    public GameObject[] m_smelteritem;
    public UIEventListener[] m_smelterbutton;
    public UILabel m_des;

    public UILabel[] m_rewaredinfo;
    public UISprite[] m_rewaredicon;

    public UIButton[] m_OtherClick;

    public GameObject m_rewaredobj;

    public TweenPosition[] m_movetocenter;
    public TweenScale[] m_Scale;

    public UILabel m_SmelterDes;

    public UIBagItem[] m_bagItems;

    public UIEventListener[] m_functionselect;
    public GameObject[] m_functionshow;

    #region 展示英雄详细UI
    public UIButton m_Addhero;
    public UIButton m_Rebirth;
    public UISprite m_icon;
    public UISprite m_color;
    public UILabel[] m_level_and_Color;
    public UILabel m_zuanshi;
    public GameObject m_buttomobj;
    public UITexture m_showHero;

    public UILabel m_rebirthdes;
    #endregion

    #region 详细属性UI
    public GameObject m_showInfo;
    public UILabel[] m_showInfoLabels;
    public UIButton[] m_showInfoClick;

    public UIGrid m_grid;
    public UIStarLv m_starNum;
    public UIGrid m_stargrid;
    public UILabel m_HeroName;
    public GameObject[] m_Title;
    public GameObject m_InfoItem;

    public GameObject[] HiddenObj;
    #endregion

    #region 可替换背景图UI
    public UITexture m_tettureBg;
    public UITexture m_smelterNeiQuan;
    public UITexture m_smelterWaiQuan;
    public UITexture m_rebirthBg;
    public UITexture m_rebirthnoHero;
    #endregion

    #region 重写内容
    protected override void OnAwake()
    {
        
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // The first argument must be an EventDelegate.Callback or null; any other type throws
        // InvalidCastException.
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);

    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {
        
    }

    /// <summary>
    /// An empty _args throws IndexOutOfRangeException before any callback runs.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnBeginDestroy()
    {
        
    }
    #endregion
}
