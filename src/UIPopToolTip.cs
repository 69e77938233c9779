/*
 * Shows the skill description from m_delegateGetSkillDesc as a tooltip while the object is
 * pressed, and clears it on release.
 */
using UnityEngine;

public class UIPopToolTip : MonoBehaviour 
{
	public delegate string delegateGetSkillDesc();
	public delegateGetSkillDesc m_delegateGetSkillDesc;
	
	void OnPress(bool _b)
	{
		if (_b)
		{
Debug.Log("OnPress");
Debug.Log(m_delegateGetSkillDesc());
			UITooltip.ShowText(m_delegateGetSkillDesc());
		}
		else
		{
Debug.Log("OnUnPress");
			UITooltip.ShowText(string.Empty);
		}
	}
}
