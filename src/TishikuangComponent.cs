/*
 * Tip box that closes itself. Start launches Close, which waits two seconds of scaled time and
 * then calls m_delegateShow if one is assigned. Init takes the callback table but does nothing
 * with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CustomData_ZX;

public class TishikuangComponent : MonoBehaviour
{
    public UILabel m_Text;
    public delegateShow m_delegateShow;
    public void Init(Hashtable callbackDic)
    {
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    System.Collections.IEnumerator Close()
    {
        yield return new WaitForSeconds(2);
        if (m_delegateShow != null)
        {
            m_delegateShow();
        }
    }

    private void Start()
    {
        StartCoroutine(Close());
    }
    public delegate void delegateShow();
   
}
