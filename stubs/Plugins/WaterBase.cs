// Stand-in for Standard Assets' WaterBase: holds the water material and quality settings; renders nothing.
using UnityEngine;

public enum WaterQuality { High = 2, Medium = 1, Low = 0 }

public class WaterBase : MonoBehaviour
{
    public Material sharedMaterial;
    public WaterQuality waterQuality = WaterQuality.High;
    public bool edgeBlend = true;
}
