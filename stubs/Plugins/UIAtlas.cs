// Stand-in for NGUI's UIAtlas: an atlas is its material.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;

    public Material spriteMaterial { get { return material; } set { material = value; } }
}
