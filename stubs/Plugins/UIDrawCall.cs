// Stand-in for NGUI's UIDrawCall: holds the render queue a panel gave it; draws nothing.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, SoftClip = 3, ConstrainButDontClip = 4 }

    public int renderQueue;
    public int sortingOrder;
    public int finalRenderQueue { get { return renderQueue; } }
}
