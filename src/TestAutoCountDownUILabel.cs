using UnityEngine;

/// <summary>
/// Manual test for the countdown. Pressing an on-screen button restarts the count at LastTime, and
/// every change of the count logs a line.
/// </summary>
public class TestAutoCountDownUILabel : MonoBehaviour {

	public AutoCountDownUILabel Label;
	public int LastTime = 99;
	// Use this for initialization
	void Start () {
		// Assignment replaces any callback set earlier.
		Label.m_OnCounterDone = OnTick;
	}
	
	void OnGUI () {
		if(GUI.Button(new Rect(0,0,120,30),"Test"))
		{
			// Assigning the value shows the label and restarts the countdown from LastTime
			// seconds.
			Label.CountSeconds = LastTime;
		}
	}

	void OnTick(bool value)
	{
		Debug.Log("ontick");
	}
}
