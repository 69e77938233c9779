/*
 * Links an effect to another GameObject. Create attaches this component to a parent, and runtime
 * speed changes are passed on to the linked object.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour 
{
	public GameObject m_LinkGameObject = null;
	
	// 속도 변화.
	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		if (bRuntime)
		{
			NcEffectBehaviour.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
		}
	}

    static public void Create(GameObject parentObj, GameObject linkObject)
	{
        NcDetachObject traceObject = parentObj.AddComponent<NcDetachObject>();
        traceObject.m_LinkGameObject = linkObject;
	}
}
