/*
 * Lets code that is not a component run every frame. Functions are added to or removed from one
 * multicast delegate, which Update invokes once per frame in the order they were added.
 */
using UnityEngine;

public class MonoBridge : MonoBehaviour {
	public delegate void UpdateDelegate();
	/// <summary>
	/// Starts with an empty lambda, so invoking it works before anything is added.
	/// </summary>
	private UpdateDelegate m_updateDelegate = ()=>{};

	public void AddUpdateDelegate(UpdateDelegate updateFunction)
	{
		// Adding the same function twice makes it run twice per frame. Each removal takes out one
		// copy.
		m_updateDelegate += updateFunction;
	}
	public void RemoveUpdateDelegate(UpdateDelegate updateFunction)
	{
		m_updateDelegate -= updateFunction;
	}
	void Update () {
		if (m_updateDelegate != null)
		{
			m_updateDelegate();
		}
	}
}
