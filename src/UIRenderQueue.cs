/*
 * Forces renderQueue onto the shared material of this object's renderer and of the renderers found
 * under it at Start. It does so every frame in edit and play mode, unless runOnlyOnce stops it
 * after the first pass in play mode.
 */
using UnityEngine;
[ExecuteInEditMode]
public class UIRenderQueue : MonoBehaviour
{
    public int renderQueue = 3000;
    public bool runOnlyOnce;

    private Renderer[] _renders;

    void Start()
    {
        if (transform.childCount > 0)
        {
            _renders = GetComponentsInChildren<Renderer>();
        }
        Update();
    }

    void Update()
    {
        if (renderer != null && renderer.sharedMaterial != null)
        {
            renderer.sharedMaterial.renderQueue = renderQueue;
        }
        if (_renders != null)
        {
            foreach (Renderer _render in _renders)
            {
                if (_render.sharedMaterial != null)
                {
                    _render.sharedMaterial.renderQueue = renderQueue;
                }
            }
        }
        if (runOnlyOnce && Application.isPlaying)
        {
            enabled = false;
        }
    }
}
