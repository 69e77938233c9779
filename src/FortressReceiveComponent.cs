/*
 * Holds the mission reward popup's widgets, including the mission name label and three item slots,
 * for other code to fill. Init adds the caller's "Sure" callback to the confirm button, and
 * SetVisible toggles objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FortressReceiveComponent : MonoBehaviour 
{
    public delegate void ReceiveDelegate();

    private ReceiveDelegate m_pCallBack;

    // Resource
    public UILabel m_MissionName;
    public List<GameObject> m_itemquality = new List<GameObject>(3);
    public List<UISprite> m_itemicon = new List<UISprite>(3);
    public List<UISprite> m_itemflag = new List<UISprite>(3);
    public List<UILabel> m_itemnum = new List<UILabel>(3);

    //定义两个数组 用来显示奖励的物品
    public UILabel[] m_number;

    public UISprite[] item_icon;

    //确定按钮
    public UIButton m_Sure;

    public void Init(Hashtable callbackDic)
    {
        // The cast throws unless the "Sure" value is an EventDelegate.Callback.
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
    }

    public void SetVisible( GameObject go, bool _b )
    {
        NGUITools.SetActive(go, _b);
    }
}
