/*
 * Updates the main mine screen: the cost counter, recovery timer, map position and a fixed array
 * of mine slot buttons. UpdateTargetMineral fills one slot according to openState. State 0 shows
 * an occupied mine's icon, level and reward tag. States 1 to 3 blank the sprites and show text
 * supplied by the caller. AddBackCall connects a slot's click to a callback that receives the
 * slot's GameObject.
 */
using System;
using UnityEngine;

public class UIHeroOccMainComponent : MonoBehaviour 
{
    public UILabel m_costLabel;            //消耗的矿石
    public UILabel m_timeLabel;            //恢复时间
    public UIButton m_addCostButton;       //添加矿石按钮
    public UIButton m_prizeButton;         //奖励
    public UIButton m_backButton;          //返回家园
    public UIButton m_battleMsgButton;     //战斗记录按钮 
    public GameObject[] m_mineralGo;       //已占矿山图标显示
    public UITable m_mineralTable;         //小地图
    public UILabel m_pos;                  //小地图坐标
    public UILabel m_myMineralTitle;       //我的矿里

    void OnEnable()
    {
        m_myMineralTitle.text = LogicHelper.GetUIStringById("HEROOCCMINERAL55");
    }

	//更新消耗矿石数目
    public void UpdateCostNum(uint curNum,uint numMax)
    {
        string beginTag = string.Empty;
        // At zero the count is red with no closing tag, so "0/5" is all red. Otherwise only the
        // current count is green: 2 of 5 shows a green "2" followed by "/5".
        if (curNum == 0)
        {
            beginTag = "[ff0000]";
            m_costLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL18") + beginTag + curNum + "/" + numMax;
        }
        else
        {
            beginTag = "[20E329]";
            m_costLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL18") + beginTag + curNum + "[-]/" + numMax;
        }
    }
	
	//更新矿石恢复矿石的时间
    public void UpdateRecoverTime(string time)
    {
        // An empty string hides the timer label. Any other string gets the localized suffix and a
        // green colour.
        if (time != string.Empty)
        {
            NGUITools.SetActive(m_timeLabel.gameObject, true);
            m_timeLabel.text = time + LogicHelper.GetUIStringById("HEROOCCMINERAL19");
            m_timeLabel.color = Color.green;
        }
        else
        {
            NGUITools.SetActive(m_timeLabel.gameObject, false);
            m_timeLabel.text = string.Empty;
        }
    }

	//更新小地图坐标
    public void UpdatePos(Vector2 pos)
    {
        // Example: (4, 9) gives the localized prefix followed by "(4,9)".
        m_pos.text = LogicHelper.GetUIStringById("HEROOCCMINERAL12") + "(" + pos.x + "," + pos.y + ")";
    }

	//显示被占领的矿山
    public void UpdateTargetMineral(uint index, uint icon, string mineral, uint level, bool hasReward = false, uint openState = 0,string showInfo = "")
    {
        // index must lie within m_mineralGo. The slot is activated for any openState, but values
        // other than 0 to 3 do nothing beyond that.
        NGUITools.SetActive(m_mineralGo[index], true);
        if (openState == 0)
        {
            // The icon number becomes the sprite name, with "_select" added for hover and pressed.
            // Icon 12 uses "12" and "12_select".
            m_mineralGo[index].GetComponent<UIButton>().normalSprite = icon.ToString();
            m_mineralGo[index].GetComponent<UIButton>().hoverSprite = icon.ToString() + "_select";
            m_mineralGo[index].GetComponent<UIButton>().pressedSprite = icon.ToString() + "_select";
            m_mineralGo[index].GetComponent<UISprite>().spriteName = icon.ToString();
            // Every slot needs child objects named "Font" and "RewarTag".
            m_mineralGo[index].transform.FindChild("Font").GetComponent<UILabel>().text = level +LogicHelper.GetUIStringById("HEROOCCMINERAL11");
            NGUITools.SetActive(m_mineralGo[index].transform.FindChild("RewarTag").gameObject, hasReward);
        }
        else if (openState == 1)
        {
            m_mineralGo[index].GetComponent<UIButton>().hoverSprite = m_mineralGo[index].GetComponent<UIButton>().pressedSprite = m_mineralGo[index].GetComponent<UIButton>().normalSprite = string.Empty;
            m_mineralGo[index].GetComponent<UISprite>().spriteName = string.Empty;
            m_mineralGo[index].transform.FindChild("Font").GetComponent<UILabel>().text = showInfo;
            // States 1 and 2 tint the sprite (0,1,1). States 0 and 3 do not set the colour at all.
            m_mineralGo[index].GetComponent<UISprite>().color = new Color(0, 1, 1);
            NGUITools.SetActive(m_mineralGo[index].transform.FindChild("RewarTag").gameObject, false);
        }
        else if (openState == 2)
        {
            m_mineralGo[index].GetComponent<UIButton>().hoverSprite = m_mineralGo[index].GetComponent<UIButton>().pressedSprite = m_mineralGo[index].GetComponent<UIButton>().normalSprite = string.Empty;
            m_mineralGo[index].GetComponent<UISprite>().spriteName = string.Empty;
            m_mineralGo[index].transform.FindChild("Font").GetComponent<UILabel>().text = showInfo;
            m_mineralGo[index].GetComponent<UISprite>().color = new Color(0, 1, 1);
            NGUITools.SetActive(m_mineralGo[index].transform.FindChild("RewarTag").gameObject, false);
        }
        else if (openState == 3)
        {
            m_mineralGo[index].GetComponent<UIButton>().hoverSprite = m_mineralGo[index].GetComponent<UIButton>().pressedSprite = m_mineralGo[index].GetComponent<UIButton>().normalSprite = string.Empty;
            m_mineralGo[index].GetComponent<UISprite>().spriteName = string.Empty;
            m_mineralGo[index].transform.FindChild("Font").GetComponent<UILabel>().text = showInfo;
            NGUITools.SetActive(m_mineralGo[index].transform.FindChild("RewarTag").gameObject, false);
        }
    }

	//添加回调
    public void AddBackCall(Func<GameObject, bool> backCall, GameObject go)
    {
        // Clearing first leaves one handler per button; the closure captures both go and backCall.
        go.GetComponent<UIButton>().onClick.Clear();
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
        {
            if (backCall != null)
            {
                backCall(go);
            }
        }));
    }

}
