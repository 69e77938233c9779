/*
 * Sets global shader keywords that turn vertex displacement on or off, following whether this
 * component is enabled.
 */
using UnityEngine;

[ExecuteInEditMode] // Live-update even when not in play mode
[RequireComponent (typeof(WaterBase))]
public class Displace : MonoBehaviour {
	public void Awake () {
		// Awake also runs while the component is disabled, so the keywords match its state from
		// load.
		if(enabled)
			OnEnable();
		else
			OnDisable();
	}

	public void OnEnable () {	
		Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
		Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
	}

	public void OnDisable () {
		Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
		Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
	}
}
