/*
 * Shrinks a button while it is pressed and grows its box collider by the inverse factor so the hit
 * area stays the same size, then restores both on release. Awake records the original scale, the
 * collider size and the widget's auto-resize setting that release restores.
 */
using UnityEngine;

public class UIPressScale : MonoBehaviour
{
    public float            m_Scale = 0.9f;
    private Vector3         m_OrglocalScale;
    private Vector3         m_OrglocalBoxSize;
    private BoxCollider     collider;
    private UIWidget        m_uiWidget;
    private bool            m_bOrglocalWidget;
 
    void Start () 
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
	}
    void Awake()
    {

        m_OrglocalScale =  transform.localScale;
        collider = gameObject.GetComponent<BoxCollider>();
        if (collider != null)
        {        
            m_OrglocalBoxSize = collider.size;
        }

        m_uiWidget = gameObject.GetComponent<UIWidget>();
        if (m_uiWidget != null)
        {
            m_bOrglocalWidget = m_uiWidget.autoResizeBoxCollider;
        }

    }
    void OnPress(bool Isdown)
    {
        if (Isdown)
        {
            transform.localScale = m_OrglocalScale * m_Scale;
            if ( m_Scale< 1.0f )
            {
                if (m_uiWidget != null)
                {
                    // Stops the widget from resizing the collider during the press, which would
                    // undo the enlarged size.
                    m_uiWidget.autoResizeBoxCollider = false;
                }

                if (collider != null)
                {
                    m_OrglocalBoxSize = collider.size;
                    // Dividing by the scale keeps the world-size hit area: with 0.9, a size of 100
                    // becomes about 111, and 111 times 0.9 comes back to 100.
                    collider.size = collider.size / m_Scale;
                }
            }
        }
        else
        {
            transform.localScale = m_OrglocalScale;
            if (m_Scale < 1.0f)
            {
                if (m_uiWidget != null)
                {
                    m_uiWidget.autoResizeBoxCollider = m_bOrglocalWidget;
                }
                
                if (collider != null)
                {
                    // Restores the size captured when the press began.
                    collider.size = m_OrglocalBoxSize;
                }

            }
        }

    }
}
