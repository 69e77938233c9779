// Stand-in for NGUI's UIToggle: keeps whether it starts on; nothing here reads or changes its state.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public bool startsActive = false;
}
