/*
 * Turns its object into a translucent black widget with a box collider that follows the widget's
 * size; the attribute makes this setup also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(UITexture)), RequireComponent(typeof(BoxCollider))]
public class UIMaskComponent : MonoBehaviour
{
	private UITexture m_texture;

	private void Awake()
	{
		m_texture = GetComponent<UITexture>();

		m_texture.mainTexture = new Texture2D(8, 8);
		// Black at 0.78 alpha, so whatever lies behind shows through dimmed.
		m_texture.color = new Color(0f, 0f, 0f, 0.78f);
		// Keeps the required BoxCollider matched to the widget's size when it resizes.
		m_texture.autoResizeBoxCollider = true;
	}
	
	private void Start()
	{
	}
}
