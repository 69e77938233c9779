/*
 * Base for panels: Unity's lifecycle messages are forwarded to abstract hooks, and Show, ReShow
 * and Close add tween animation around them. Awake runs OnAwake and then hides the object, so a
 * panel stays inactive until Show or ReShow. Those two run their hook, activate the object, then
 * play every tweener forward. Close plays them in reverse, waits for the longest duration,
 * deactivates, and only then calls OnClose with the arguments it was given.
 */
using UnityEngine;
using System.Collections;

public abstract class UIMaster : MonoBehaviour
{
	/// <summary>
	/// The callback type the subclasses here expect as Close's first argument.
	/// </summary>
	public delegate bool CloseCallback(bool _b);

	public UITweener[] m_Tweeners;

	protected abstract void OnAwake();
	protected abstract void OnUpdate();
	protected abstract IEnumerator OnStart();
	protected abstract void OnBeginDestroy();

	protected abstract void OnShow(params object[] _args);
	protected abstract void OnReShow();
	protected abstract void OnClose(params object[] _args);

	// 只设置物体可见性，不调用任何函数（不能播放和关闭动画）
	public void SetActive(bool _active)
	{
		NGUITools.SetActive(this.gameObject, _active);
	}

	//对象第一次被调用

	private void Awake()
	{
		OnAwake();
		SetActive(false);
	}

	private void Update()
	{
		OnUpdate();
	}

	private IEnumerator Start()
	{
		yield return StartCoroutine(OnStart());
	}

	private void OnDestroy()
	{
		OnBeginDestroy();
	}

	private void PlaySound()
	{
	}

	private IEnumerator PlayTweeners(bool _bForward)
	{
		if (m_Tweeners == null)
		{
			yield break;
		}

		float _duration = 0f;
		for (int i = 0; i < m_Tweeners.Length; i++)
		{
			UITweener _tweener = m_Tweeners[i];
			if (_tweener == null)
			{
				continue;
			}

			// The wait is the longest tweener duration, e.g. 0.2 and 0.5 give 0.5 seconds; with no
			// tweeners it stays 0.
			_duration = _tweener.duration > _duration ? _tweener.duration : _duration;

			if (_bForward)
			{
				_tweener.PlayForward();
			}
			else
			{
				_tweener.PlayReverse();
			}
		}

		yield return new WaitForSeconds(_duration);
	}


	public void Show(params object[] _args)
	{
		PlaySound();
		OnShow(_args);
		SetActive(true);

		StartCoroutine(PlayTweeners(true));
	}

	public void ReShow()
	{
		PlaySound();
		OnReShow();
		SetActive(true);

		StartCoroutine(PlayTweeners(true));
	}

	private IEnumerator Close_Coroutines(params object[] _args)
	{
		//这里是关闭面板的代码

		PlaySound();
		yield return StartCoroutine(PlayTweeners(false));
		SetActive(false);
		OnClose(_args);
	}

	public void Close(params object[] _args)
	{
		// The coroutine runs on this component, so the object must be active when Close is called.
		StartCoroutine(Close_Coroutines(_args));
	}

	public bool GetActiveSelf()
	{
		return this.gameObject.activeSelf;
	}
}
