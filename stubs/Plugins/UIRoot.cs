// Stand-in for NGUI's UIRoot (with the project's FixedSizeOfWidth scaling style): keeps the scaling settings and answers the active height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// FixedSizeOfWidth (a local addition) keeps the width at manualHeight pixels: the height follows the screen's aspect.
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOfWidth }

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
            if (height < minimumHeight) return minimumHeight;
            if (height > maximumHeight) return maximumHeight;
            return height;
        }
    }
}
