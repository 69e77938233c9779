/*
 * Rename panel view. Init binds btn_quit, btn_sure and btn_shaizi to callbacks stored in a
 * Hashtable under "Quit", "Sure" and "Shaizi", and SetVisible toggles any object through
 * NGUITools.
 */
using System.Collections;
using UnityEngine;
public class UIResetNameComponent :MonoBehaviour
{
    public UIButton btn_quit;
    public UIButton btn_sure;
    public UIButton btn_shaizi;
    public UILabel m_name;
    private UIResetNameDelegate m_pCallBack;
    public void Init(Hashtable callbackDic)
    {
        // A missing key yields null, which the cast lets through; a value of another type throws
        // InvalidCastException.
        EventDelegate.Add(btn_quit.onClick, (EventDelegate.Callback)callbackDic["Quit"]);
        EventDelegate.Add(btn_sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
        EventDelegate.Add(btn_shaizi.onClick, (EventDelegate.Callback)callbackDic["Shaizi"]);
    }
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    public delegate void UIResetNameDelegate();
}
