using UnityEngine;

/// <summary>
/// 用于给Lua方法调用的回调函数,回调函数必须都是无参数无返回值
/// </summary>

public class UpdateCallBack : MonoBehaviour 
{

	/// <summary>
	/// Set from script; while null every frame does nothing, and assigning replaces any previous
	/// handler rather than adding to it.
	/// </summary>
	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	
	// Update is called once per frame
	void Update () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class LateUpdateCallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	
	// LateUpdate is called once per frame
	void LateUpdate () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class OnGUICallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	
	// OnGUI is called for rendering and handling GUI events
	void OnGUI () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class OnWillRenderCallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	
	// OnWillRenderObject is called for each camera if the object is visible
	void OnWillRenderObject () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class OnPostRenderCallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	
	// OnPostRender is called after a camera finishes rendering the scene
	void OnPostRender () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class OnRenderCallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;
	

	void OnRenderObject () 
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}

public class OnDestroyCallBack : MonoBehaviour 
{

	public LogicHelper.StandardCallBackDelegate  m_pCallBack;

	//Called when the MonoBehaviour will be destroyed
	void OnDestroy()
	{
		if( m_pCallBack != null )
		{
			m_pCallBack();
		}
	}
}


/// <summary>
/// Only fires when the engine delivers a platform message to this object; the string is passed
/// through unchanged.
/// </summary>
public class OnPlatformMessageCallBack : MonoBehaviour 
{
	
	public PlatformMessageCallBackDelegate  m_pCallBack;
	
	//Sent when messages are received from other platforms
	void OnPlatformMessage(string str )
	{
		if( m_pCallBack != null )
		{
			m_pCallBack(str);
		}
	}

	public delegate void PlatformMessageCallBackDelegate(string str);
}

public class OnRenderImageCallBack : MonoBehaviour 
{
	
	public RenderImageCallBackDelegate  m_pCallBack;
	
	//Called after all rendering is complete to render image
	void OnRenderImage(RenderTexture source,RenderTexture dest )
	{
		// If no handler is set, nothing writes to dest, so the camera image is not copied through
		// this component.
		if( m_pCallBack != null )
		{
			m_pCallBack(source,dest);
		}
	}

	public delegate void RenderImageCallBackDelegate(RenderTexture source,RenderTexture dest);
}


public class ScreenColorEffect : MonoBehaviour {

	public Material m_Material;
	// Use this for initialization
	void Start () {
		// On hardware without image effects the component disables itself so OnRenderImage is
		// never reached.
		if (SystemInfo.supportsImageEffects == false) {
			enabled = false;
			return;
		}
	}

	/// <summary>
	/// Destroys the assigned material itself when this component is destroyed; a disabled effect
	/// keeps it for when it is enabled again.
	/// </summary>
	void OnDestroy() {
		if(m_Material)
			DestroyImmediate(m_Material);
	}


	void OnRenderImage (RenderTexture source,RenderTexture destination) {
		// Blits with whatever material is assigned; the material decides the colour change applied
		// to the full screen.
		Graphics.Blit(source,destination,m_Material);
	}

}
