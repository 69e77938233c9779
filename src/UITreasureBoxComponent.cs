/*
 * Front panel of a draw offered in two currencies, each as a single and a ten draw, told apart by
 * EBoxType. OnShow takes the handlers for the four buy buttons and the close button from its
 * argument array. SetCost, SetFreeCD and SetButtonState each route a string to the label that
 * belongs to the given type. The class keeps no state beyond its widget references.
 */
using UnityEngine;
using System.Collections;

public class UITreasureBoxComponent : UIMaster
{

    #region monoBehaviour	property

    public UIButton m_BuyGold_One;
    public UIButton m_BuyGold_Ten;
    public UIButton m_BuyDiamond_One;
    public UIButton m_BuyDiamond_Ten;

    public UILabel m_textGoldOne_Cost;
    public UILabel m_textGoldTen_Cost;
    public UILabel m_textDiamondOne_Cost;
    public UILabel m_textDiamondTen_Cost;
    public UILabel m_textFreeCD_Gold;
    public UILabel m_textFreeCD_Diamond;

    public GameObject m_btnClose;

    public GameObject m_Contains;
    public GameObject m_objEffectGoldOnce;
    public GameObject m_objEffectDiamondOnce;
    public GameObject m_objEffectDiamondTen;

    public UILabel m_textDiamondOne_tip;
    public UILabel m_textDesc;

    public UILabel[] m_textItemTitle = new UILabel[4];

    public UILabel m_textOnce_Gold;
    public UILabel m_textOnce_Diamond;
    public UILabel m_textTen_Gold;
    public UILabel m_textTen_Diamond;
    public UILabel m_textBtnGoldOne;
    public UILabel m_textBtnDiamondOne;
    public UILabel m_textBtnDiamondTen;

    public Animation[] m_Animations;
    /// <summary>
    /// Values start at 1, so default(EBoxType), which is 0, is no member and lands in the default
    /// branch of each switch below.
    /// </summary>
    public enum EBoxType
    {
        Gold_One = 1,
        Gold_Ten,
        Diamond_One,
        Diamond_Ten
    }
    #endregion monoBehaviour	function

    #region overrided method
    protected override void OnAwake()
    {

    }
    /// <summary>
    /// Expects a CloseCallback as the first argument and calls it with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }
    /// <summary>
    /// Argument order is fixed: four EventDelegate.Callback values for gold single, gold ten,
    /// diamond single and diamond ten, then a UIEventListener.VoidDelegate for the close button; a
    /// wrong type at any index makes its cast throw.
    /// </summary>
    protected override void OnShow(params object[] _args )
    {
        EventDelegate.Add(m_BuyGold_One.onClick, (EventDelegate.Callback)_args[0]);
        EventDelegate.Add(m_BuyGold_Ten.onClick, (EventDelegate.Callback)_args[1]);
        EventDelegate.Add(m_BuyDiamond_One.onClick, (EventDelegate.Callback)_args[2]);
        EventDelegate.Add(m_BuyDiamond_Ten.onClick, (EventDelegate.Callback)_args[3]);

        // Replaces the close handler with =, and the close object must already carry a
        // UIEventListener.
        m_btnClose.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[4];
    }
    protected override void OnReShow()
    {

    }
    protected override void OnBeginDestroy()
    {
    }
    protected override void OnUpdate()
    {
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    #endregion overrided method

    #region Method

    /// <summary>
    /// Each of the four types has its own cost label; unknown values only log.
    /// </summary>
    public void SetCost(string _costStr, EBoxType _type)
    {

        switch (_type)
        {
            case EBoxType.Gold_One:
                m_textGoldOne_Cost.text = _costStr;
                break;
            case EBoxType.Gold_Ten:
                m_textGoldTen_Cost.text = _costStr;
                break;
            case EBoxType.Diamond_One:
                m_textDiamondOne_Cost.text = _costStr;
                break;
            case EBoxType.Diamond_Ten:
                m_textDiamondTen_Cost.text = _costStr;
                break;
            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    /// <summary>
    /// Only the single draws have a free-cooldown label; ten-draw types and unknown values just
    /// log.
    /// </summary>
    public void SetFreeCD(string _costStr, EBoxType _type)
    {
        switch (_type)
        {
            case EBoxType.Gold_One:
                m_textFreeCD_Gold.text = _costStr;
                break;
            case EBoxType.Gold_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;
            case EBoxType.Diamond_One:
                m_textFreeCD_Diamond.text = _costStr;
                break;
            case EBoxType.Diamond_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;
            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    /// <summary>
    /// As in SetFreeCD, only the single draws have a button label to set, and other types log.
    /// </summary>
    public void SetButtonState(string _str , EBoxType _type)
    {
        switch (_type)
        {
            case EBoxType.Gold_One:
                m_textBtnGoldOne.text = _str;
                break;
            case EBoxType.Gold_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;
            case EBoxType.Diamond_One:
                m_textBtnDiamondOne.text = _str;
                break;
            case EBoxType.Diamond_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;
            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }
    #endregion Method
}
