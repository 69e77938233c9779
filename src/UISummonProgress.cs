/*
 * Shows gather progress toward a summon as a label and a slider. The label and slider are found in
 * Awake and again in SetProgress if still null, so SetProgress also works before Awake has run.
 * GatherAll reports from the last values passed to SetProgress.
 */
using System;
using UnityEngine;

public class UISummonProgress : MonoBehaviour
{
	UInt32 m_current = 0;
	UInt32 m_max = 0;
	UILabel m_valueText;
	UISlider m_slider;
	
	void Awake()
	{
		m_valueText = transform.Find("ProgressValue").GetComponent<UILabel>();
		m_slider = GetComponent<UISlider>();
	}

	public void SetProgress(UInt32 _curr, UInt32 _max)
	{
		if(m_valueText == null)
		{
			m_valueText = transform.FindChild("ProgressValue").GetComponent<UILabel>();
		}
		
		if(m_slider == null)
		{
			m_slider = GetComponent<UISlider>();
		}
		
		m_current = _curr;
		m_max = _max;
		// Below the target, the label reads current/max, for example 7/10 with the slider at 0.7.
		// At or above the target, a localized string replaces the numbers.
		if(m_current < m_max)
		{
			m_valueText.text = m_current+"/"+m_max;
		}
		else
		{
			m_valueText.text = UILogicHelper.m_delegateGetUIStringById("KEZHAOHUAN");
		}
		
		m_slider.value =(float)m_current / (float)m_max;
		// The Foreground child is hidden when the value is zero, so an empty bar shows no fill.
		if(m_slider.value > 0)
		{
			transform.FindChild("Foreground").gameObject.SetActive(true);
		}
		else
		{
			transform.FindChild("Foreground").gameObject.SetActive(false);
		}
	}
	
	public bool GatherAll()
	{
		// An overshoot (current > max) counts as gathered, as the label shows.
		return m_current >= m_max;
	}
	
	private void Start()
	{
		
	}
}
