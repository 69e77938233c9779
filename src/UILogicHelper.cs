/*
 * Static UI helpers built around delegate fields that other code must fill before the wrappers
 * here are used. They also map quality levels 1 to 6 to colours or to NGUI colour-tagged text, and
 * swap an atlas's sprite material between a grey and a normal shader. InitShader must run before
 * the shader swaps, since they assign whatever shaders it found. GetAtlasByName, GetItemBgType and
 * GetItemFlagType call their delegates directly, while PlaySoundById returns quietly when its
 * delegate is unset.
 */
using System;
using UnityEngine;

public class UILogicHelper : MonoBehaviour
{
    public static UILogicHelper.delegateGetAtlasByName m_delegateGetAtlasByName;
    public static UILogicHelper.delegateGetItemBgType m_delegateGetItemBgType;
	public static UILogicHelper.delegateGetUIStringById		m_delegateGetUIStringById;
    public static UILogicHelper.delegateGetItemFlagType m_delegateGetItemFlagType;
    public static UILogicHelper.SetIconInfo m_SetIcon;

    public delegate UIAtlas delegateGetAtlasByName(string _name);
    public delegate UIBagItem.EItemBgType delegateGetItemBgType(Guid id, uint defId = 0);
    public delegate UIBagItem.EItemFalgType delegateGetItemFlagType(Guid id, uint defId = 0);
	public delegate string delegateGetUIStringById (string id);
    public delegate void SetIconInfo(uint _type, uint _definid, uint _count, UIIconComponent _icon);

    public static Shader _GreyShader;
    public static Shader _NormalShader;

    /// <summary>
    /// Qualities 1 to 6 map to white, green, blue, purple, orange and red; any other value,
    /// including 0, falls back to white.
    /// </summary>
    public static Color GetQualityColor(uint _quality)
    {
        switch (_quality)
        {
            case 1:
                return Color.white;
            case 2:
                return new Color32(72, 179, 72, 255); 
            case 3:
                return new Color32(62, 137, 199, 255);
            case 4:
                return new Color32(163, 73, 164, 255); 
            case 5:
                return new Color32(255, 127, 39, 255);
            case 6:
                return new Color32(255, 0, 0, 255); 
        }

        return Color.white;
    }

    /// <summary>
    /// Returns the smallest n whose sum 1+2+...+n reaches _color, found by subtracting 1, 2, 3 and
    /// so on. For 4, the remainder goes 3 then 1, which is below 3, so the result is 3; 6 ends with
    /// remainder 0 at i = 4 and gives 3; 7 gives 4; 0 gives 0.
    /// </summary>
    public static uint GetPartnerQuality(uint _color)
    {
        uint remaining = _color;
        uint i = 1;

        while (true)
        {
            if (remaining >= i)
            {
                remaining -= i;
                i++;
                continue;
            }

            if (remaining == 0)
            {
                return i - 1;
            }
            else
            {
                return i;
            }
        }
    }

    public static void InitShader()
    {
        // Both shaders are looked up by name once and cached in the static fields used by
        // ChangeAtlasGreyShader and DestroyGreyAtlasClone.
        _GreyShader = Shader.Find("_Grey Colored (SoftClip)");
        _NormalShader = Shader.Find("Unlit/Transparent Colored");
    }

    /// <summary>
    /// Wraps the text in NGUI colour tags for qualities 2 to 6, and returns quality 1 or any other
    /// value unchanged. The general form closes with an explicit white tag; the other form closes
    /// with [-], which restores the previous colour, and uses other colours for 2 and 5.
    /// </summary>
    public static string GetQualityColor( string _str ,uint _quality ,bool _General = true )
    {
        if (_General)
        {
            switch (_quality)
            {
                case 1:
                    return _str;
                case 2:
                    return "[48B348]" + _str + "[FFFFFF]";
                case 3:
                    return "[3E89C7]" + _str + "[FFFFFF]";
                case 4:
                    return "[A349A4]" + _str + "[FFFFFF]";
                case 5:
                    return "[FF7F27]" + _str + "[FFFFFF]";
                case 6:
                    return "[FF0000]" + _str + "[FFFFFF]";
            }
        }
        else
        {
            switch (_quality)
            {
                case 1:
                    return _str;
                case 2:
                    return "[1dff00]" + _str + "[-]";
                case 3:
                    return "[3E89C7]" + _str + "[-]";
                case 4:
                    return "[A349A4]" + _str + "[-]";
                case 5:
                    return "[ffea00]" + _str + "[-]";
                case 6:
                    return "[FF0000]" + _str + "[-]";
            }
        }

        return _str;
    }

    public static void ChangeAtlasGreyShader(string _atlasName)
    {
        // Cloned objects carry a "(Clone)" suffix; removing it lets the lookup match the atlas
        // name, so "Common(Clone)" becomes "Common".
        _atlasName = _atlasName.Replace("(Clone)", string.Empty);
        if (m_delegateGetAtlasByName(_atlasName) == null)
        {
            return;
        }

        // The shader is set on spriteMaterial, so every sprite drawn from this atlas turns grey,
        // not just one widget.
        m_delegateGetAtlasByName(_atlasName).spriteMaterial.shader = _GreyShader;
    }

    public static void DestroyGreyAtlasClone(string _atlasName)
    {
        _atlasName = _atlasName.Replace("(Clone)", string.Empty);

        if (m_delegateGetAtlasByName(_atlasName) == null)
        {
            return;
        }

        // Puts back the shader cached by InitShader, undoing ChangeAtlasGreyShader for that atlas.
        m_delegateGetAtlasByName(_atlasName).spriteMaterial.shader = _NormalShader;
    }

    public static string GetZhongWenShuZi(int i)
    {
        string[] strs = LogicHelper.GetUIStringById("CHILESE_NUMS").Split('|');
        // Only indices 0 to 10 are accepted; any other index logs an error and returns an empty
        // string, and an index in range picks the matching '|'-separated part of the looked-up
        // string.
        if (i > 10 || i < 0)
        {
            Debug.LogError("error");
            return string.Empty;
        }
        return strs[i];
    }

    public static UIAtlas GetAtlasByName(string name)
    {
        return m_delegateGetAtlasByName(name);
    }

    public static UIBagItem.EItemBgType GetItemBgType(Guid guid, uint defid = 0)
    {
        return m_delegateGetItemBgType(guid, defid);
    }

    public static UIBagItem.EItemFalgType GetItemFlagType(Guid guid, uint defid = 0)
    {
        return m_delegateGetItemFlagType(guid, defid);
    }

    public delegate void delegatePlaySound( uint id );
    public static delegatePlaySound m_delegatePlaySound;

    public static void PlaySoundById(uint id)
    {
        if (m_delegatePlaySound == null)
        {
            return;
        }

        m_delegatePlaySound(id);
    }
}
