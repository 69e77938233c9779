/*
 * A purchase dialog for one shop item. ShowTips loads the unit price, quantity cap and the
 * player's money, resets the quantity to 1 and shows the panel. The add, reduce and max buttons
 * change the quantity, and every change recomputes the total, showing it in red and clearing
 * CanBuy when money falls short. Tapping the mask hides the panel.
 */
using UnityEngine;

public class UIExchangeShopBuyTipsComponent : UnityEngine.MonoBehaviour
{
    public UIEventTrigger m_mask;
    public UIButton btnBuy;
    public UILabel labBtnBuyTxt;
    public UILabel labBuyTxt;
    public UIButton btnAdd;
    public UIButton btnReduce;
    public UILabel labNum;
    public UILabel labDescTxt;
    public UILabel labSumTxt;
    public UILabel labMoneyNum;
    public UILabel labTitleTxt;


    public UILabel labMax;
    public UIButton btn_max;
    /// <summary>
    /// The chosen quantity, which the button handlers keep between 1 and m_maxNum.
    /// </summary>
    private uint m_curNum;
    private uint m_maxNum;
    private uint m_prePrice;
    private ulong m_curMoney;
    /// <summary>
    /// Set only by SetMoneyNum, so it is false until ShowTips has run.
    /// </summary>
    private bool m_canBuy;

    public bool CanBuy
    {
        get { return m_canBuy; }
    }

    public UISprite m_moneyPic;
    public GameObject m_go1;
    public UISprite m_go2;
    public UISprite m_go3;

    void Awake()
    {
        EventDelegate.Add(btnAdd.onClick, OnClickAdd);
        EventDelegate.Add(btnReduce.onClick, OnClickReduce);
        EventDelegate.Add(btn_max.onClick, OnClickMax);

        EventDelegate.Add(m_mask.onClick, OnClickClose);
    }



    void Start()
    {

    }

    /// <summary>
    /// When _canyou is true, m_go1 is hidden and m_go2 and m_go3 are enabled; false does the
    /// reverse. SetMoneyNum runs last, so CanBuy reflects the one-unit total.
    /// </summary>
    public void ShowTips(CustomData_ZX.SellItemData _item,ulong _curMoney,bool _canyou = false)
    {
        m_curMoney = _curMoney;
        m_curNum = 1;
        m_prePrice = _item.m_cost;
        m_maxNum = _item.m_maxNum;
        labNum.text = m_curNum.ToString();
        labTitleTxt.text = _item.m_name;
        labDescTxt.text = _item.m_des;
        Debug.LogError("LJ" + _curMoney +  ":" + _item.m_cost);
        if (_curMoney >= _item.m_cost)
        {
            labMoneyNum.text = _item.m_cost.ToString();
        }
        else
        {
            // The [ff0000]...[-] wrapper is NGUI colour markup that draws the price in red.
            labMoneyNum.text = "[ff0000]" + _item.m_cost + "[-]";
        }
        NGUITools.SetActive(m_go1,!_canyou);
        m_go2.enabled = _canyou;
        m_go3.enabled = _canyou;
        SetVisible(true);
        SetMoneyNum();
    }

    public void SetVisible(bool _b)
    {
        this.gameObject.SetActive(_b);
    }

    public uint GetBuyNum()
    {
        return m_curNum;
    }

    private void SetMoneyNum()
    {
        // For example, money 250, price 100 and quantity 3 give a total of 300, shown red with
        // CanBuy false.
        if (m_curMoney >= GetBuyNum() * m_prePrice)
        {
            labMoneyNum.text = (GetBuyNum() * m_prePrice).ToString();
            m_canBuy = true;
        }
        else
        {
            labMoneyNum.text = "[ff0000]" + (GetBuyNum() * m_prePrice) + "[-]";
            m_canBuy = false;
        }
    }

    void OnClickAdd()
    {
        if (GetBuyNum() < m_maxNum)
        {
            m_curNum++;
            labNum.text = m_curNum.ToString();
        }
        SetMoneyNum();
    }

    void OnClickReduce()
    {
        if (GetBuyNum() > 1)
        {
            m_curNum--;
            labNum.text = m_curNum.ToString();
        }
        SetMoneyNum();
    }

    void OnClickMax()
    {
        // Picks the largest affordable count, so 250 / 100 gives 2. A free item takes the cap, and
        // Clamp keeps at least 1.
        int num = m_prePrice > 0 ? (int)(m_curMoney / m_prePrice) : (int)m_maxNum;
        m_curNum = (uint)Mathf.Clamp(num,1,m_maxNum);
        labNum.text = m_curNum .ToString();
        SetMoneyNum();
    }

    void OnClickClose()
    {
        SetVisible(false);
    }
}
