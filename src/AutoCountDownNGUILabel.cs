/*
 * Pushes countdown text from the base countdown into an NGUI label. Awake caches the first UILabel
 * found under the label object, and every SetTime call writes the text straight to that cached
 * label.
 */
using UnityEngine;

public class AutoCountDownNGUILabel : AutoCountDownUILabel {

	private UILabel m_label;

	protected override void SetTime(string timeStr)
	{
		m_label.text = timeStr;
	}

	void Awake()
	{
		// The lookup must happen before the first CountSeconds assignment, since SetTime
		// dereferences m_label without a null check.
		m_label = m_LabelObject.GetComponentInChildren<UILabel>();
	}
}
