/*
 * Enemy info box on UIMaster. OnShow copies a TBCEnemyInfo from the first argument into the name,
 * m_zdl, level and up to four monster icons. It then binds the challenge and close callbacks from
 * the second and third arguments.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UITbcEnemyInfoBoxComponent : UIMaster
{
    #region 公有属性


    public UILabel m_monsterLv;
    public UILabel m_name;
    public UILabel m_level;
    public UILabel m_zdl;
    public UIIconComponent m_mainIcon;                                              // Boss的ICON
    public UIButton m_challenge;                                                    // 挑战按钮
    public UIEventTrigger m_close;                                                       // 关闭界面
    public UIButton m_clear;                                                       // 扫荡
    public UIIconComponent[] m_monsters = new UIIconComponent[4];

    #endregion 公有属性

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
        CustomData_ZX.TBCEnemyInfo info = (CustomData_ZX.TBCEnemyInfo)_args[0];
        m_name.text = info.m_name;
        m_zdl.text = info.m_zdl.ToString();
        // The top level label uses the first icon's m_num; with an empty list it keeps its
        // previous text.
        if (info.m_iconList.Count > 0)
        {
            m_monsterLv.text = "Lv." + info.m_iconList[0].m_num;
        }
            
        m_level.text = info.m_level;
         
        // Slots past the icon list are hidden, and icons past four are ignored. Example: three
        // icons fill slots 0–2 and hide slot 3.
        for (int i = 0; i < m_monsters.Length; i++)
        {
            if (i < info.m_iconList.Count)
            {
                m_monsters[i].SetIconData(info.m_iconList[i], "Lv.");
                Debug.Log(m_monsters[i].m_quality.color);
                // Shown icons have their HP bar hidden in this box.
                NGUITools.SetActive(m_monsters[i].m_hpbar.gameObject,false);
            }
                
            m_monsters[i].gameObject.SetActive(i < info.m_iconList.Count);
        }
			
        EventDelegate.Add(m_challenge.onClick, (EventDelegate.Callback)_args[1]);
        // m_close is a UIEventTrigger, so the callback goes on the trigger's onClick list.
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback) _args[2]);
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

    }
    #endregion 重写函数
}
