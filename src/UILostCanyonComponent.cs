/*
 * Drives a three-slot event panel. Everything it shows comes from the positional arguments handed
 * to OnShow: callbacks, strings, open flags per slot, countdown seconds and reward icon lists.
 * Slots 0 and 1 show countdown labels. Slot 2 shows a card texture chosen by m_isopen[2]. When
 * that state differs from old_state, Late_time runs one second later and plays the Play_Turn_Card
 * flip. OnUpdate counts every timer down by frame time. When the slot 2 close time runs out, it
 * flips the card back to weikaiqi and resets the slot 2 state to 0. ShowTips opens or closes a
 * popup filled from the same strings and icon lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using static CustomData_ZX;


public class UILostCanyonComponent : UIMaster {
	public UIButton m_btnClose;
	public Texture weikaiqi;
	public Texture taitan;
	public Texture gift;
	public UIButton[] m_btns = new UIButton[3];
	public UILabel[] m_titles = new UILabel[3];
	public UILabel[] m_timers = new UILabel[3];
	/// <summary>
	/// Only its length of 2 is read, as the bound of the OnUpdate loop over slots 0 and 1.
	/// </summary>
	private DateTime[] m_lastTime = new DateTime[2];
	const uint _TIME10= 10;
	const uint _TIME120= 120;
	public GameObject m_three;
	public GameObject m_three_copy;
	public UILabel m_title;
	/// <summary>
	/// Slot 2 state from the last time the card was drawn. OnShow compares it with m_isopen[2] to
	/// decide between drawing the card at once and flipping it.
	/// </summary>
	public int old_state=0;
	public UILabel m_bossName;
	public UISprite m_bossBg;

	public UIButton m_invite;
	public UILabel m_inviteStr;
	/// <summary>
	/// State per slot. 0 is closed and 1 is open; for slot 2, any other value selects the gift
	/// texture.
	/// </summary>
	List<byte> m_isopen;
	/// <summary>
	/// True only when slot 2 has time left, its state is 1 and the invite flag from the arguments
	/// is 1. It decides whether the invite button is shown.
	/// </summary>
	bool _isopen;
	DateTime m_startTime;
	/// <summary>
	/// Slot 2 countdown in seconds. It is taken from _time[2] when the state is 1 and from _time[3]
	/// otherwise; when it reaches zero OnUpdate closes the slot.
	/// </summary>
	float m_eventCloseTime;
	/// <summary>
	/// Countdown seconds. Entries 0 to 2 are slot timers and entry 3 is the other slot 2 close
	/// time. OnUpdate subtracts frame time from each entry, so values can go below zero.
	/// </summary>
	List<float> _time;

	private int titan_count;

	/// <summary>
	/// The string list from _args[1]. Tips and OnUpdate read it by fixed index (0, 1, 6, 7, 8, 11),
	/// so it must be at least 12 long.
	/// </summary>
	List<string> tipsStr = new List<string>();
	
	public UIEventListener m_tips;
	public UILabel m_tipstitle;
	public UILabel m_tipsContent;
	public UILabel m_tipsContentEX;
	public TweenScale m_tween;
	public UILabel[] m_eventContent;
	public UIIconComponent[] m_tipsitems;

	public GameObject m_des;
	public GameObject m_rank;
	public List<GameObject> m_rankcells;
	public List<UIButton> m_but;
	public List<UILabel> m_text;

	List<CustomData_ZX.IconData> _items1 = new List<CustomData_ZX.IconData>();
	List<CustomData_ZX.IconData> _items2 = new List<CustomData_ZX.IconData>();


	public float m_time_late=0;

	#region base
	protected override void OnAwake(){
	}

	protected override IEnumerator OnStart () {
		yield return true;
	}
	/// <summary>
	/// Argument layout: 0 close callback, 1 strings, 2 click callback shared by all three slot
	/// buttons, 3 tips click, 4 open flags, 5 times, 7 invite callback, 8 boss colour, 9 invite
	/// flag (boxed byte), 10 and 11 icon lists, 12 boss name, 13 previous slot 2 state, 14 per-slot
	/// counts. A value of the wrong type makes its cast throw.
	/// </summary>
	protected override void OnShow (params object[] _args) {
		m_titles[2].text = UILogicHelper.m_delegateGetUIStringById("UILOSTCANYON_COLSE");
		_items1 = (List<CustomData_ZX.IconData>)_args[10];
		_items2 = (List<CustomData_ZX.IconData>)_args[11];

		List<int> m_titancount = (List<int>)_args[14];
		titan_count = m_titancount[2];
		EventDelegate.Add(m_btnClose.onClick, (EventDelegate.Callback)_args[0]);
		m_tips.onClick = (UIEventListener.VoidDelegate)_args[3];
		List<string> m_str = (List<string>)_args[1];
		m_title.text = m_str[4];
		m_inviteStr.text = m_str[9];
		EventDelegate.Add(m_invite.onClick, (EventDelegate.Callback)_args[7]);
		m_isopen = (List<byte>)_args[4];
		old_state = (int)_args[13];
		_time = (List<float>)_args[5];
		for(int i=0;i<m_btns.Length;i++) {
			EventDelegate.Add(m_btns[i].onClick, (EventDelegate.Callback)_args[2]);

			if(i<2)
			{
				m_titles[i].text = m_str[i];
							// An open slot 0 or 1 with time 0 hides both its timer and its event
							// text. With time left, the timer is hidden only when that slot's
							// count is 2. A closed slot shows its event text instead.
							if(m_isopen[i]==1)
							{
								Debug.LogError("loggggg   time"+ i + "       " + _time[i]);
							    if(_time[i]==0)
							    {
								Debug.LogError("1111111111");
								  NGUITools.SetActive(m_timers[i].gameObject, false);
								  NGUITools.SetActive(m_eventContent[i].gameObject, false);
							     }
							else
							    {
								Debug.LogError("22222222222");
								      if(m_titancount[i]==2)
                                      {
                                         NGUITools.SetActive(m_timers[i].gameObject, false);
                                      }
								      else
								     {
										 NGUITools.SetActive(m_timers[i].gameObject, true);
								     }

										}
										}
				else
				{
					NGUITools.SetActive(m_eventContent[i].gameObject, true);
				}
			}
				
			else
			{
				// Slot 2: any nonzero state counts as started. State 1 shows the boss name and
				// colour; other states use the alternate title and the _time[3] close time.
				bool state= !(m_isopen[i] == 0);
				if(state)
					{
                        if(m_isopen[i] == 1)
						{
							Color m_color=(Color)_args[8];
							m_titles[i].text = m_str[2];
							m_bossBg.color = m_color;
							m_bossName.text = (string)_args[12];
							Debug.Log("boss name is "+ (string)_args[12]);
						    NGUITools.SetActive(m_bossBg.gameObject, true);
							m_eventCloseTime = _time[2];
						}
						else
						{
							m_titles[i].text = m_str[3];
							m_eventCloseTime = _time[3];
						}
					

						bool hasTime = _time[i]>0;
						byte inviteFlag = (byte)_args[9];
						_isopen = hasTime && m_isopen[i]==1 && inviteFlag==1;

					Debug.LogError("qian" + m_isopen[2] + "old_state" + old_state);
					    // With an unchanged state, the card texture and timer position are set at
					    // once. With a changed state, the update is deferred to the flip
					    // animation.
					    if(old_state==m_isopen[2])
							{

								  NGUITools.SetActive(m_invite.gameObject, _isopen);
							      NGUITools.SetActive(m_timers[i].transform.parent.gameObject, true);
							if(m_isopen[2]==0)
							{
								m_three.GetComponent<UITexture>().mainTexture = weikaiqi;
								
							}
							else if(m_isopen[2]==1)
							{
								m_three.GetComponent<UITexture>().mainTexture = taitan;
							}
							else
							{
								m_three.GetComponent<UITexture>().mainTexture = gift;
							}
							Debug.Log("相同");
							      if(_isopen)
						           {
						           	  Set_timer_postion(true);
						           }
								  else
								  {
									Set_timer_postion(false);
								  }
							

						}
						else
						{

							Debug.Log("不同");
							// Invoke finds the method by its name string, so renaming Late_time
							// silently stops the flip.
							Invoke("Late_time",1f);
						}
					}
					
				
					
			}


		}
		tipsStr = m_str;

	}
	/// <summary>
	/// Records the new state first, so a later OnShow with the same state takes the direct path.
	/// State 2 hides the invite button but still shows the timer after the flip, because isshow is
	/// true.
	/// </summary>
	public void Late_time()
	{
		old_state = m_isopen[2];
		Debug.LogError("after" + m_isopen[2] + "old_state" + old_state);
		if(m_isopen[2]==0)
		{
			StartCoroutine(Play_Turn_Card(weikaiqi,_isopen,false));
		}
		if(m_isopen[2]==1)
		{
			StartCoroutine(Play_Turn_Card(taitan,_isopen,true));
		}
		if(m_isopen[2]==2)
		{
			StartCoroutine(Play_Turn_Card(gift,false,true));
		}
	}
	/// <summary>
	/// Turns m_three about Y from 0 to 88 in steps of 4 (23 steps), swaps the texture while the
	/// card is edge-on, then turns it from 90 down to 2 (23 steps). At 1/45 s per step that is 46
	/// steps, about 1.02 s. With isshow false, the invite button and timer are hidden before
	/// turning and stay hidden.
	/// </summary>
	public IEnumerator Play_Turn_Card(Texture Texture,bool ON_OFF,bool isshow)
	{
		if(!isshow)
		{
			NGUITools.SetActive(m_invite.gameObject,false);
			NGUITools.SetActive(m_timers[2].transform.parent.gameObject, false);
		}

		float time = 1;
		for(int i=0;i<90;i+=4)
		{
			m_three.transform.eulerAngles = new Vector3 (0,i,0);
			yield return new WaitForSeconds(time / 45);
		}
		m_three.GetComponent<UITexture>().mainTexture = Texture;
		for(int i=90;i>0;i-=4)
		{
			m_three.transform.eulerAngles = new Vector3 (0,i,0);
			yield return new WaitForSeconds(time / 45);
		}
		if(isshow)
		{
			NGUITools.SetActive(m_invite.gameObject,  ON_OFF);
			if(ON_OFF)
			{
				Set_timer_postion(true);
			}
			else
			{
				Set_timer_postion(false);
			}
			NGUITools.SetActive(m_timers[2].transform.parent.gameObject, isshow);
		}
		yield return true;
	}
	/// <summary>
	/// The timer moves up to y 35 when the invite button is visible and back to y 0 when it is not;
	/// x stays 25.
	/// </summary>
	public void Set_timer_postion(bool _up)
	{
		if(_up)
		{
			m_timers[2].transform.localPosition= new Vector3(25,35,0);
		}
		else
		{
			m_timers[2].transform.localPosition= new Vector3(25,0,0);
		}
	}
	/// <summary>
	/// Forward waits for the scale tween before showing the popup. Id 1 uses _items1 with strings 6
	/// and 0, id 2 uses _items2 with strings 7 and 1, and id 3 shows only string 8 with no icons.
	/// Any other id shows the popup with its contents unchanged. Reverse hides the popup after the
	/// tween.
	/// </summary>
	IEnumerator PlayTipsTween(bool _forward, uint _id)
	{
		if(_forward)
		{
			m_tween.PlayForward();
			yield return new WaitForSeconds(m_tween.duration);
			NGUITools.SetActive(m_tips.gameObject, true);
			switch(_id)
			{
			case 1:
				NGUITools.SetActive(m_tipsContentEX.gameObject, false);
				NGUITools.SetActive(m_tipsContent.gameObject, true);
				NGUITools.SetActive(m_tipstitle.gameObject, true);
				// Icon slots past the end of the list are hidden; list items past the last slot
				// are not shown.
				for(int i=0;i<m_tipsitems.Length;++i)
				{
					if(i<_items1.Count)
					{
						m_tipsitems[i].SetIconData(_items1[i], "Lv.");
					}
					NGUITools.SetActive(m_tipsitems[i].gameObject, i<_items1.Count);
				}
				m_tipsContent.text = tipsStr[6];
				m_tipstitle.text = tipsStr[0];
				break;
			case 2:
				NGUITools.SetActive(m_tipsContentEX.gameObject, false);
				NGUITools.SetActive(m_tipsContent.gameObject, true);
				NGUITools.SetActive(m_tipstitle.gameObject, true);
				for(int i=0;i<m_tipsitems.Length;++i)
				{
					if(i<_items2.Count)
					{
						m_tipsitems[i].SetIconData(_items2[i], "Lv.");
					}
					NGUITools.SetActive(m_tipsitems[i].gameObject, i<_items2.Count);
				}
				m_tipsContent.text = tipsStr[7];
				m_tipstitle.text = tipsStr[1];
				break;

				case 3:
				NGUITools.SetActive(m_tipsContentEX.gameObject, true);
				NGUITools.SetActive(m_tipsContent.gameObject, false);
				NGUITools.SetActive(m_tipstitle.gameObject, false);
				for(int i=0;i<m_tipsitems.Length;++i)
				{
					
					NGUITools.SetActive(m_tipsitems[i].gameObject, false);
				}
				m_tipsContentEX.text = tipsStr[8];
				break;

				
			}
		} else {
			m_tween.PlayReverse();
			yield return new WaitForSeconds(m_tween.duration);
			NGUITools.SetActive(m_tips.gameObject, false);
		}
	}

	/// <summary>
	/// The default id of 0 matches no case, so opening with it reuses whatever contents were last
	/// filled.
	/// </summary>
	public void ShowTips(bool _b, uint _id=0)
	{
		StartCoroutine(PlayTipsTween(_b, _id));
	}

	protected override void OnReShow () {

	}
	
	/// <summary>
	/// Runs each frame. It reads m_isopen and _time, which OnShow sets.
	/// </summary>
	protected override void OnUpdate () {
		for (int i = 0; i < _time.Count; i++) {
			_time [i] -= Time.deltaTime;
		}
		m_eventCloseTime -= Time.deltaTime;

		for (int i= 0; i < m_lastTime.Length;i++)
		{
            	if(m_isopen[i]==1)
						{  
							if(_time[i]>0)
							{  
								 // The cast truncates, so 59.9 seconds left is shown as 00:00:59.
								 m_timers[i].text = Gettime((int)_time[i]);

							}
							else
							{
							    NGUITools.SetActive(m_timers[i].gameObject, false);
							}
								
						}
		}
		if(m_isopen[2]!=0)
		{ 
          // m_time_late follows _time[3] each frame while slot 2 is not closed.
          m_time_late = _time[3];
			if(m_eventCloseTime>0)
			{
				m_timers[2].text = Gettime((int)m_eventCloseTime);
			}
			else
			{
				// The check on the timer's active state makes the closing flip start only once.
				// Setting the state to 0 below stops this branch from running again.
				if(m_timers[2].gameObject.activeInHierarchy)
				{
					NGUITools.SetActive(m_timers[2].transform.parent.gameObject, false);
					StartCoroutine(Play_Turn_Card(weikaiqi,false,false));
				}
				m_titles[2].text = tipsStr[11];
				NGUITools.SetActive(m_bossBg.gameObject, false);
				m_isopen[2] = 0;
				old_state = 0;
					
			}
		}



	}
	
	protected override void OnBeginDestroy () {
		m_isopen = null;
	}

	protected override void OnClose (params object[] _args) {
		((UIMaster.CloseCallback)_args[0])(false);
	}
	#endregion
	/// <summary>
	/// Formats seconds as hh:mm:ss. For example, 3725 gives 01:02:05; hours wrap at 24, so 90000
	/// gives 01:00:00.
	/// </summary>
	private string Gettime(int _t)
	{
		int m_s = _t % 60;
		int m_m = (_t / 60) %60;
		int m_h = (_t / 3600) %24;
		return m_h.ToString("00") + ":" + m_m.ToString("00") + ":" + m_s.ToString("00");
	}
}
