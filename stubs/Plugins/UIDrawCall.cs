// Stand-in for NGUI's UIDrawCall: holds the render queue a panel gave it; draws nothing.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
    public int finalRenderQueue { get { return renderQueue; } }
}
