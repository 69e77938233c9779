/*
 * Shows the result of a use action as floating text. Each ShowTextEffect call clones the m_show
 * label with the m_ShowStr text and plays its fade and rise tweens, and when the multiplier is not
 * 1 it also clones the m_crit badge showing that multiplier. Clones are kept in two lists, and
 * each fade's finish callback destroys the oldest entry in its list. Awake makes a click on the
 * mask call the close delegate, and Init adds the caller's "Use" and "Vip" callbacks to the two
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMidasComponent : MonoBehaviour 
{
    public delegate void UIMidasDelegate();
    public delegate void delegateClose();

    private UIMidasDelegate m_pCallBack;

    // Resource
    public GameObject m_Mask;
    public UIButton btn_Use;
    public UIButton btn_Vip;
    public UILabel m_demand;
	public UILabel m_diamond;
	public UILabel m_gold;
    public UILabel m_schedule;
    public UILabel m_show;
    public GameObject m_frame;
    public string m_ShowStr;
	public GameObject m_crit;

    List<GameObject> m_clones = new List<GameObject>();
	List<GameObject> m_critclones = new List<GameObject>();
    public delegateClose m_delegateClose;

    public void Awake()
    {
		// Adds a listener when the mask lacks one, so the onClick assignment below always has a
		// target. Assigning replaces any earlier handler.
		if(m_Mask.GetComponent<UIEventListener>()==null)
		{
			m_Mask.AddComponent<UIEventListener>();
		}
		m_Mask.GetComponent<UIEventListener>().onClick = Close;
    }

    public void Init(Hashtable callbackDic)
    {
        // Both keys must hold EventDelegate.Callback values, or the casts throw.
        EventDelegate.Add(btn_Use.onClick, (EventDelegate.Callback)callbackDic["Use"]);
        EventDelegate.Add(btn_Vip.onClick, (EventDelegate.Callback)callbackDic["Vip"]);
    }

    public void SetVisible( GameObject go, bool _b )
    {
        NGUITools.SetActive(go, _b);
    }	

    void Close(GameObject obj)
    {
        // m_delegateClose must be assigned before the mask can be clicked, or this call throws a
        // NullReferenceException.
        m_delegateClose();
    }   	

    public void ShowTextEffect(uint cri)
    {
		GameObject showClone = Instantiate(m_show.gameObject) as GameObject;
        m_clones.Add(showClone);
        // Parenting keeps the clone beside the template, and position and scale are then reset so
        // that every clone starts at the same local spot.
        showClone.transform.parent = m_show.transform.parent.transform;
        showClone.transform.localPosition = new Vector3(0, 0, 0);
        showClone.transform.localScale = new Vector3(1, 1, 1);
        showClone.GetComponent<UILabel>().text = m_ShowStr;

        // The finish callback gets no reference to the clone, so ClearClones removes the oldest
        // one. That is right only when clones finish in the order they started, as they do when
        // every tween has the same duration.
        showClone.GetComponent<TweenAlpha>().SetOnFinished(ClearClones);
        showClone.GetComponent<TweenAlpha>().ResetToBeginning();
        showClone.GetComponent<TweenAlpha>().Play(true);

        showClone.GetComponent<TweenPosition>().ResetToBeginning();
        showClone.GetComponent<TweenPosition>().Play(true);
		// Any multiplier other than 1, including 0 or 4, shows the crit badge.
		if(cri != 1)
		{
			GameObject critClone = Instantiate(m_crit.gameObject) as GameObject;
			m_critclones.Add(critClone);
			critClone.transform.parent = m_crit.transform.parent.transform;
			critClone.transform.localPosition = new Vector3(-60, 120, 0);
			critClone.transform.localScale = new Vector3(1, 1, 1);

			critClone.GetComponent<TweenAlpha>().SetOnFinished(ClearCrits);
			critClone.GetComponent<TweenAlpha>().ResetToBeginning();
			critClone.GetComponent<TweenAlpha>().Play(true);

			critClone.GetComponent<TweenScale>().ResetToBeginning();
			critClone.GetComponent<TweenScale>().to = new Vector3(1.5f, 1.5f, 1.5f);
			critClone.GetComponent<TweenScale>().enabled = true;
			critClone.GetComponent<TweenScale>().Play(true);

			NGUITools.SetActive(critClone.gameObject, true);

			// For a one-digit value, num1 shows that digit, so cri 5 uses sprite "5". The value 10
			// shows num1 as "1" next to num2's own sprite.
			if(cri != 10)
			{
				NGUITools.SetActive(critClone.transform.Find("num1").gameObject, true);
				NGUITools.SetActive(critClone.transform.Find("num2").gameObject, false);
				critClone.transform.Find("num1").GetComponent<UISprite>().spriteName = cri.ToString();
			}
			else
			{
				NGUITools.SetActive(critClone.transform.Find("num1").gameObject, true);
				NGUITools.SetActive(critClone.transform.Find("num2").gameObject, true);
				critClone.transform.Find("num1").GetComponent<UISprite>().spriteName = "1";
			}
		}

		//字体缩放
		switch(cri)
		{
			// Only 2 and 3 grow the text to 1.5 and only 5 and 10 grow it to 2. Any other value
			// leaves the clone's TweenScale untouched.
			case 2:
			{
				showClone.GetComponent<TweenScale>().ResetToBeginning();
				showClone.GetComponent<TweenScale>().to = new Vector3(1.5f, 1.5f, 1.5f);
				showClone.GetComponent<TweenScale>().enabled = true;
				showClone.GetComponent<TweenScale>().Play(true);
			}
			break;
			case 3:
			{
				showClone.GetComponent<TweenScale>().ResetToBeginning();
				showClone.GetComponent<TweenScale>().to = new Vector3(1.5f, 1.5f, 1.5f);
				showClone.GetComponent<TweenScale>().enabled = true;
				showClone.GetComponent<TweenScale>().Play(true);
			}
			break;
			case 5:
			{
				showClone.GetComponent<TweenScale>().ResetToBeginning();
				showClone.GetComponent<TweenScale>().to = new Vector3(2f, 2f, 2f);
				showClone.GetComponent<TweenScale>().enabled = true;
				showClone.GetComponent<TweenScale>().Play(true);
			}
			break;
			case 10:
			{
				showClone.GetComponent<TweenScale>().ResetToBeginning();
				showClone.GetComponent<TweenScale>().to = new Vector3(2f, 2f, 2f);
				showClone.GetComponent<TweenScale>().enabled = true;
				showClone.GetComponent<TweenScale>().Play(true);
			}
			break;
		}
    }

    public void ClearClones()
    {
        // destroy the oldest clone after its tween finishes
        if (m_clones.Count > 0)
        {
            Destroy(m_clones[0]);
            m_clones.RemoveAt(0);
        }
    }

	public void ClearCrits()
	{
		// destroy the oldest clone after its tween finishes
		if (m_critclones.Count > 0)
		{
			Destroy(m_critclones[0]);
			m_critclones.RemoveAt(0);
		}
	}
}
