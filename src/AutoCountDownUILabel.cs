/*
 * Runs a seconds countdown shown as hours, minutes and seconds. Setting CountSeconds formats the
 * text, passes it to the virtual SetTime, then shows or hides the label and notifies the callback.
 * A coroutine started from Start lowers the value by one each second until it reaches zero. Each
 * of those steps goes back through the setter, so the text and the callback update on every tick.
 */
using UnityEngine;
using System.Collections;

public class AutoCountDownUILabel : MonoBehaviour {

	public delegate void OnCounterDone(bool value);

	public GameObject m_LabelObject;
	/// <summary>
	/// Starts as an empty lambda, so the count can run before any listener is assigned.
	/// </summary>
	public OnCounterDone m_OnCounterDone = (value)=>{};
	private int m_countSeconds;
	public int CountSeconds
	{
		get{return m_countSeconds;}
		set
		{
			m_countSeconds  = value;
			// Hours use TotalHours, so they can pass 23: 3725 gives "01:02:05" and 90000 gives
			// "25:00:00".
			System.TimeSpan ts = new System.TimeSpan(0,0,m_countSeconds);
			// The label is shown first, and TriggerWhenCounterDone then hides it again when the
			// value is zero.
			m_LabelObject.SetActive(true);
			SetTime( string.Format("{0}:{1}:{2}",((int)ts.TotalHours).ToString("00"),ts.Minutes.ToString("00"),ts.Seconds.ToString("00")));
			TriggerWhenCounterDone(value);
		}
	}

	/// <summary>
	/// Empty here; subclasses override it to put the text on an actual label.
	/// </summary>
	protected virtual void SetTime(string timeStr)
	{

	}

	IEnumerator Start () {
		while(true)
		{
			yield return new WaitForSeconds(1);
			// The decrement goes through the setter, so it refreshes the text and fires the
			// callback. A value that is zero or negative is left alone.
			if(m_countSeconds>0)CountSeconds --;
		}
	}

	protected void TriggerWhenCounterDone(int value)
	{
		m_LabelObject.SetActive(value!=0);
		// Receives true only when the value is exactly zero. It receives false on every other set,
		// including each tick of the countdown.
		if(m_OnCounterDone!=null)
			m_OnCounterDone(value ==0);
	}
}
