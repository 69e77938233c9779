// Stand-in for NGUI's UIRoot (with the project's FixedSizeOfWidth scaling style): keeps the scaling settings and answers the active height.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// FixedSizeOfWidth (a local addition) keeps the width at manualHeight pixels: the height follows the screen's aspect.
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles, FixedSizeOfWidth }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    public int activeHeight
    {
        get
        {
            int height = Mathf.Max(2, Screen.height);
            if (scalingStyle == Scaling.FixedSize) return manualHeight;
            if (scalingStyle == Scaling.FixedSizeOfWidth) return Mathf.RoundToInt(manualHeight * (float)height / Mathf.Max(2, Screen.width));
            if (scalingStyle == Scaling.FixedSizeOnMobiles && (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)) return manualHeight;
            if (height < minimumHeight) return minimumHeight;
            if (height > maximumHeight) return maximumHeight;
            return height;
        }
    }


    public float GetPixelSizeAdjustment(int height)
    {
        height = Mathf.Max(2, height);
        if (scalingStyle == Scaling.PixelPerfect)
        {
            if (height < minimumHeight) return (float)minimumHeight / height;
            if (height > maximumHeight) return (float)maximumHeight / height;
            return 1f;
        }
        return (float)activeHeight / height;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}
