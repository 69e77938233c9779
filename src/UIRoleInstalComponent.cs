/*
 * Settings panel with two toggles and a slider. Awake makes sure m_MaskClose has a UIEventListener
 * and routes its clicks to Close, which calls m_delegateClose. Init takes a Hashtable but does
 * nothing with it.
 */
using System.Collections;
using UnityEngine;
public class UIRoleInstalComponent : MonoBehaviour
{
    public UIToggle m_checkmusic;
    public UIToggle m_checkaudio;
    public UISlider m_sliderquality;
    public GameObject m_MaskClose;
    private UIRoleInstalDelegate m_pCallBack;

    public delegate void delegateClose();
    public delegateClose m_delegateClose;

    void Awake()
    {
        if (m_MaskClose.GetComponent<UIEventListener>() == null)
        {
            m_MaskClose.AddComponent<UIEventListener>();
        }
        // Assigned with =, so this replaces any handler already set on that listener.
        m_MaskClose.GetComponent<UIEventListener>().onClick = Close;
    }

    public void Init(Hashtable callbackDic)
    {

    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    /// <summary>
    /// m_delegateClose must be set before the mask is clicked; it is called without a null check.
    /// </summary>
    private void Close(GameObject obj)
    {
        m_delegateClose();
    }

    public delegate void UIRoleInstalDelegate();
}
