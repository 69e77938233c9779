/*
 * Keeps the render queue of this object's renderer and its child renderers offset from an NGUI
 * widget's draw call, so with a positive m_add they draw after that widget. Update reads the draw
 * call's queue plus m_add and writes the result to every material, but only when the value changed
 * since the last write. ReSetRenders collects the child renderers again and forces the next write.
 */
using UnityEngine;

public class UIRenderQueue_v2 : MonoBehaviour 
{
    public UIWidget m_widget;
    public int m_renderQueue = 3000;
    public int m_add = 1;
    public bool m_runOnlyOnce;
    public bool m_updateOnce = true;
    private Renderer[] m_renders;
    private int m_oldRenderQueue;
    private bool m_updateRQflag = true;
    void Start () 
    {
        ReSetRenders();
	    Update();
	}
    [ContextMenu("ShowRenderQueue")]
    void ShowRenderQueue()
    {
        Debug.Log(m_widget.drawCall.finalRenderQueue);
    }

    void Update()
    {
        if (m_widget != null && m_widget.drawCall != null)
        {
            // Without a widget or draw call the inspector value stays in use; a draw call at 3010
            // with m_add 1 gives 3011.
            m_renderQueue = m_widget.drawCall.renderQueue + m_add;
        }

        // m_oldRenderQueue starts at 0, so the first Update writes the queue unless the target is
        // also 0.
        if (m_renderQueue != m_oldRenderQueue)
        {
            if (renderer != null)
            {
                // In Unity, reading materials or material gives this renderer its own material
                // copies, while the shared materials are the assets other renderers also use; both
                // sets are written so that either path ends at the same queue.
                if (renderer.materials != null)
                {
                    foreach (Material m in renderer.materials)
                    {
                        m.renderQueue = m_renderQueue;
                    }
                }

                if (renderer.sharedMaterials != null)
                {
                    foreach (Material m in renderer.sharedMaterials)
                    {
                        m.renderQueue = m_renderQueue;
                    }
                }

                if (renderer.sharedMaterial != null)
                {
                    renderer.sharedMaterial.renderQueue = m_renderQueue;
                }
                if (renderer.material != null)
                {
                    renderer.material.renderQueue = m_renderQueue;
                } 
            }
            if (m_renders != null)
            {
                foreach (Renderer _render in m_renders)
                {
                    if (_render.materials != null)
                    {
                        foreach (Material m in _render.materials)
                        {
                            m.renderQueue = m_renderQueue;
                        }
                    }

                    if (_render.sharedMaterials != null)
                    {
                        foreach (Material m in _render.sharedMaterials)
                        {
                            m.renderQueue = m_renderQueue;
                        }
                    }

                    if (_render.sharedMaterial != null)
                    {
                        _render.sharedMaterial.renderQueue = m_renderQueue;
                    }
                    if (_render.material != null)
                    {
                        _render.material.renderQueue = m_renderQueue;
                    } 
                }
            }

            m_oldRenderQueue = m_renderQueue;
        }

        if (m_runOnlyOnce && Application.isPlaying)
        {
            enabled = false;
        }
    }

    public void ShowEffect()
    {
        gameObject.SetActive(true);
    }
    public void HideEffect()
    {
        gameObject.SetActive(false);
    }

    public void ReSetRenders()
    {
        // Setting the last written value to 0 makes the next Update write again even when the
        // queue has not changed.
        m_oldRenderQueue = 0;
        m_renders = new Renderer[0];

        if (transform.childCount > 0)
        {
            m_renders = GetComponentsInChildren<Renderer>();
        }
    }
}
