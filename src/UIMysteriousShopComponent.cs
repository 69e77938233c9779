/*
 * Runs a shop panel whose OnShow picks one of two setups based on args[6]. A nonzero value wires
 * the menu tabs, close and tip handlers and fills labels from a string list. Zero wires only the
 * close and tip handlers and turns on a standalone timer by setting index to 0. OnUpdate runs two
 * clocks. m_countdown, started by SetCountDown, fires m_reqDelegate and then showPoint once when
 * it reaches zero. Time_late counts down only in the zero setup and is written to labs[4] through
 * ConvrtToTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMysteriousShopComponent : UIMaster
{
	public delegate void ReqUIDelegate();

	public delegate void RedPoint();

	private const string SPTGOLD = "ui_golds";

	private const string SPTDIA = "ui_gem";

	private const string SPSMB = "ui_shenmi";

	public ReqUIDelegate m_reqDelegate;

	public RedPoint showPoint;

	public GameObject[] m_cell;

	public GameObject[] m_cell_jp;

	public UILabel m_SmbText;

	public UILabel m_Reflash;

	public UILabel m_ReflashCount;

	private string myName;

	private List<string> _texts;

	public GameObject m_shownumSelect;

	public UIButton[] m_add_;

	public UILabel m_buycount;

	public UIButton m_ShowLookInfo;

	public ulong gold;

	public ulong diamond;

	public uint m_smb;

	public List<string> record;

	private uint num;

	private int _curIndex;

	private float m_totalTime;

	private float lastTime;

	private uint h;

	private uint m;

	private uint s;

	public UILabel[] labs;

	public UIButton[] btns;

	public UISprite[] spts;

	public UIEventListener[] listener;

	public UIPanel Tip;

	public UIIconComponent iconItem;

	public UITreasureBoxItem _iconitem;

	public GameObject bg;

	public UITexture[] titles;

	public UILabel viptips;

	private float m_countdown;

	private bool isrefresh;

	private Color yellow = new Color(0.9f, 0.8f, 0.1f);

	/// <summary>
	/// Counted down by frame time and displayed as seconds, so 1000 shows "00:16:40".
	/// </summary>
	public float Time_late = 1000f;

	/// <summary>
	/// Stays -1 until the zero setup of OnShow sets it to 0, which enables the Time_late display.
	/// </summary>
	private int index = -1;

	public uint Num
	{
		get
		{
			return num;
		}
	}

	protected override void OnAwake()
	{
	}

	protected override void OnBeginDestroy()
	{
	}

	protected override void OnClose(params object[] _args)
	{
	}

	protected override void OnReShow()
	{
	}

	protected override void OnShow(params object[] _args)
	{
		if ((int)_args[6] != 0)
		{
			m_totalTime = 0f;
			lastTime = 0f;
			EventDelegate.Add(btns[0].onClick, (EventDelegate.Callback)_args[0]);
			listener[9].onClick = OnMenuClick;
			listener[10].onClick = OnMenuClick;
			listener[11].onClick = (UIEventListener.VoidDelegate)_args[3];
			EventDelegate.Add(spts[2].GetComponent<UIEventTrigger>().onClick, CloseTip);
			listener[16].onClick = (UIEventListener.VoidDelegate)_args[5];
			_texts = (List<string>)_args[1];
			// _texts needs at least 17 entries; indices 9 and 10 each fill two labels.
			labs[2].text = _texts[0];
			labs[3].text = _texts[1];
			labs[5].text = _texts[4];
			labs[6].text = _texts[5];
			labs[0].text = _texts[9];
			labs[18].text = _texts[9];
			labs[1].text = _texts[10];
			labs[19].text = _texts[10];
			labs[14].text = _texts[13];
			labs[16].text = _texts[16];
		}
		else
		{
			index = 0;
			_texts = (List<string>)_args[1];
			EventDelegate.Add(btns[0].onClick, (EventDelegate.Callback)_args[0]);
			EventDelegate.Add(spts[2].GetComponent<UIEventTrigger>().onClick, CloseTip);
		}
	}

	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	public void CloseTip()
	{
		Tip.gameObject.SetActive(false);
	}

	public void SetCountDown(float _countdown, string _content)
	{
		// Clearing isrefresh lets the new countdown fire its callbacks again. labs[4] is also the
		// Time_late label, so in the zero setup OnUpdate overwrites this text every frame.
		isrefresh = false;
		m_countdown = _countdown;
		labs[4].text = _content;
	}

	protected override void OnUpdate()
	{
		if (m_countdown > 0f)
		{
			m_countdown -= Time.deltaTime;
			// m_reqDelegate and showPoint must both be assigned by this point; isrefresh keeps
			// them from firing twice.
			if (!isrefresh && m_countdown <= 0f)
			{
				m_reqDelegate();
				showPoint();
				m_countdown = 0f;
				isrefresh = true;
			}
		}
		if (index != 0)
		{
			return;
		}
		if (Time_late >= 0f)
		{
			Time_late -= Time.deltaTime;
			// The cast truncates, so 59.7 seconds shows "00:00:59".
			labs[4].text = ConvrtToTime((uint)Time_late);
			return;
		}
		labs[4].text = "00:00:00";
	}

	/// <summary>
	/// listener[9] (named "0") and listener[10] act as two tabs. The clicked tab's two children are
	/// flipped and its collider turned off, the other tab's children are flipped and its collider
	/// turned on, and spts[0] or spts[1] is shown. The tabs stay in opposite states only if they
	/// start that way.
	/// </summary>
	private void OnMenuClick(GameObject go)
	{
		UILogicHelper.PlaySoundById(4u);
		NGUITools.SetActive(go.transform.GetChild(0).gameObject, !go.transform.GetChild(0).gameObject.activeSelf);
		NGUITools.SetActive(go.transform.GetChild(1).gameObject, !go.transform.GetChild(1).gameObject.activeSelf);
		go.collider.enabled = false;
		if (go.name == "0")
		{
			NGUITools.SetActive(listener[10].transform.GetChild(0).gameObject, !listener[10].transform.GetChild(0).gameObject.activeSelf);
			NGUITools.SetActive(listener[10].transform.GetChild(1).gameObject, !listener[10].transform.GetChild(1).gameObject.activeSelf);
			NGUITools.SetActive(spts[0].gameObject, true);
			NGUITools.SetActive(spts[1].gameObject, false);
			listener[10].collider.enabled = true;
		}
		else
		{
			NGUITools.SetActive(listener[9].transform.GetChild(0).gameObject, !listener[9].transform.GetChild(0).gameObject.activeSelf);
			NGUITools.SetActive(listener[9].transform.GetChild(1).gameObject, !listener[9].transform.GetChild(1).gameObject.activeSelf);
			NGUITools.SetActive(spts[0].gameObject, false);
			NGUITools.SetActive(spts[1].gameObject, true);
			listener[9].collider.enabled = true;
		}
	}

	/// <summary>
	/// Example: 3725 gives h = 1 with 125 left over, then m = 2 and s = 5, so the result is
	/// "01:02:05".
	/// </summary>
	private string ConvrtToTime(uint _num)
	{
		if (_num > 0)
		{
			h = _num / 3600;
			m = (_num - 3600 * h) / 60;
			s = (_num - 3600 * h) % 60;
		}
		else
		{
			h = 0u;
			m = 0u;
			s = 0u;
		}
		return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
	}
}
