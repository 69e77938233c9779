using UnityEngine;

/// <summary>
/// UIRoot scaling script. Attach it to any object with UIRoot to make that UIRoot scale its children
/// based on the size of the screen, making it possible to create a responsive user interface.
/// </summary>

[RequireComponent(typeof(UIRoot))]
[ExecuteInEditMode]
public class UIRootScale_ZX : MonoBehaviour
{
	/// <summary>
	/// Reference dimensions of the screen.
	/// </summary>

	public int m_aspectRatioHeight;
	/// <summary>
	/// With both reference fields at zero the ratio is NaN, the comparison fails and the fixed-size
	/// branch is taken.
	/// </summary>
	public int m_aspectRatioWidth;
	public bool m_runOnlyOnce;
	UIRoot m_Root;
	static UIRoot currentRoot = null;
	bool m_Started = false;

	void Awake ()
	{
		UICamera.onScreenResize += ScreenSizeChanged;
	}

	void OnDestroy () { UICamera.onScreenResize -= ScreenSizeChanged; }

	void Start ()
	{
		m_Root = NGUITools.FindInParents<UIRoot>(gameObject);
		// Forced to true, so in play mode Update disables the component after its first run and
		// later passes come only from screen-resize events.
		m_runOnlyOnce = true;
        // 如果当前屏幕的分辨率限制
        // 比当前设备提供的真实分辨率有更大的宽高比(1024 / 768 = 1.333)
        // 那么这种屏幕比较"胖", 应该采用UIRoot.Scaling.FixedSizeOfWidth的适配策略
        float aspectRatioLimited = m_aspectRatioWidth * 1.0f / m_aspectRatioHeight;
        float aspectRatioReal = Screen.width * 1.0f / Screen.height;
        // The real ratio is width over height, e.g. 1.78 for 1920x1080; fixed-width scaling is
        // used only when the reference ratio is larger.
        if (aspectRatioLimited > aspectRatioReal)
        {
            m_Root.scalingStyle = UIRoot.Scaling.FixedSizeOfWidth;
            m_Root.manualHeight = 768;
            m_Root.minimumHeight = 768;
            m_Root.maximumHeight = 768;
        }
        else
        {
            m_Root.scalingStyle = UIRoot.Scaling.FixedSize;
            m_Root.manualHeight = 1024;
            m_Root.minimumHeight = 1024;
            m_Root.maximumHeight = 1024;
        }
        // Only the first root to start is kept; GetRootScaleSize reads it.
        if (currentRoot == null)
            currentRoot = m_Root;
        Update();
        // Set after the first Update so a resize event before Start cannot reach Update while
        // m_Root is still null.
        m_Started = true;
	}

	private void ScreenSizeChanged ()
	{
		if (m_Started && m_runOnlyOnce)
			Update();
	}


    /// <summary>
    /// Update the UIRoot's size.
    /// </summary>

    private void Update ()
    {
        float aspectRatioLimited = m_aspectRatioWidth * 1.0f / m_aspectRatioHeight;
        float aspectRatioReal = Screen.width * 1.0f / Screen.height;
        if (aspectRatioLimited > aspectRatioReal)
        {
            m_Root.scalingStyle = UIRoot.Scaling.FixedSizeOfWidth;
            m_Root.manualHeight = 1366;
        }
        else
        {
            m_Root.scalingStyle = UIRoot.Scaling.FixedSize;
            m_Root.manualHeight = 1024;
        }
			
		// In edit mode the component stays enabled and keeps recomputing.
		if(m_runOnlyOnce && Application.isPlaying)
			enabled = false;
	}
    /// <summary>
    /// 获得一个满足设计需求yr的宽高
    /// </summary>
    /// <returns></returns>
    public static Vector2 GetRootScaleSize ()
    {
        // Needs a started root. Example: activeHeight 1024 on a 1920x1080 screen gives scale 0.948
        // and a width of about 1820.
        float scale = (float)currentRoot.activeHeight / (float)Screen.height;
        Debug.Log("Scale:" + scale);
        /*
        * Screen.height/activeHeig = 实际真实分辨率/当初设计的计算RootHeight
        * Screen.width/activeWidth = 缩放值
        *  
        * 如果: 已知activeHeight,Screen.height,Screen.width, 求 activeWidth
        * 那么: activeWidth = Screen.width * (activeHeight / Screen.height)
        */
		Vector2 correctSize = new Vector2 (Screen.width * scale, currentRoot.activeHeight);
		return correctSize;
	}
}
