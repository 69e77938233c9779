/*
 * Holds the achievement reward popup's widgets, which other code fills, and wires its confirm
 * button. Init adds the caller's "Sure" callback to that button, and SetVisible shows or hides any
 * object it is given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AchieveReceiveComponent : MonoBehaviour 
{
    public delegate void ReceiveDelegate();

    private ReceiveDelegate m_pCallBack;

    // Resource
    public List<GameObject> m_itemquality = new List<GameObject>(2);
    public List<UISprite> m_itemicon = new List<UISprite>(2);
    public List<UISprite> m_itemflag = new List<UISprite>(2);
    public List<UILabel> m_itemnum = new List<UILabel>(2);
    //定义两个数组 用来显示奖励的物品
    public UILabel[] m_number1;

    public UISprite[] item_icon1;
    //定义两个金币标示
    public UISprite[] gold_icon1;

    //确定按钮
    public UIButton m_Sure;

    public void Init(Hashtable callbackDic)
    {
        // The "Sure" entry must hold an EventDelegate.Callback, because the cast throws on a value
        // of any other type.
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
    }

    public void SetVisible( GameObject go, bool _b )
    {
        NGUITools.SetActive(go, _b);
    }


}
