// Stand-in for Standard Assets' WaterBase: holds the water material; renders nothing.
using UnityEngine;

public class WaterBase : MonoBehaviour
{
    public Material sharedMaterial;
}
