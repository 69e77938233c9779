/*
 * Chat input panel: Init hooks the send and close buttons to callbacks supplied by the caller and
 * may replace the hint list, and OnChangeSelect swaps the input's placeholder text whenever the
 * channel dropdown changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIChatComponent : MonoBehaviour
{
    public UIButton btn_Send;
    public UIButton btn_Close;
    public UIPopupList m_listType;
    public UIInput m_inputField;
    public List<string> m_uiListStr = new List<string>();
    public UILabel m_labComposite;
    public UILabel m_labWorld;
    public UILabel m_labSecretSociety;
    public UIToggle m_togPrivate;
    public UILabel m_labPrivate;

    /// <summary>
    /// callbackDic must hold EventDelegate.Callback values under "SendMessage" and "Close". _uiStr,
    /// when given, replaces the hint list and needs two entries.
    /// </summary>
    public void Init(Hashtable callbackDic, List<string> _uiStr = null)
    {
        EventDelegate.Add(btn_Send.onClick, (EventDelegate.Callback)callbackDic["SendMessage"]);
        EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        if (_uiStr != null)
            m_uiListStr = _uiStr;
    }

    public void OnChangeSelect()
    {
        // The third dropdown item gets the second hint and every other choice gets the first, so
        // the hint list needs at least two entries.
        if (m_listType.value != m_listType.items[2])
            m_inputField.defaultText = m_uiListStr[0];
        else
            m_inputField.defaultText = m_uiListStr[1];
    }
}
