/*
 * Destroys the GameObject it is attached to as soon as the component wakes.
 */
using UnityEngine;
public class NcDontActive : NcEffectBehaviour 
{
	private void Awake()
	{
		GameObject.Destroy(base.gameObject);
	}
	
	private void OnEnable()
	{
	}
}
