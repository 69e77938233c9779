// Stand-in for NGUI's UIAtlas and UISpriteData: an atlas is its material and a list of named sprites.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public Material spriteMaterial { get { return material; } set { material = value; } }
    public Texture texture { get { return material != null ? material.mainTexture : null; } }
    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value; } }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sp in mSprites)
            if (sp != null && sp.name == name) return sp;
        return null;
    }

    public List<string> GetListOfSprites()
    {
        List<string> list = new List<string>();
        foreach (UISpriteData sp in mSprites) if (sp != null) list.Add(sp.name);
        return list;
    }
}
