/*
 * Binds the settings panel's buttons to callbacks supplied by the caller, shows or hides the whole
 * panel, and fills its labels with localized text. Init must run before the buttons are clicked.
 * SetStr expects its strings in a fixed order that matches child paths under BG.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIInstalComponent : MonoBehaviour {
	
	public UIButton m_close;
	public UIButton m_save;
	public UIButton m_download;
	public UIButton m_relogin;
    public UIButton m_quit;

    public UIButton m_addplayer;
    public UIButton m_reduceplayer;
    public UIButton m_addfps;
    public UIButton m_reducefps;
    public UILabel m_PlayerNum;
    public UILabel m_TextFPS;
    
	public UIToggle m_checkaudio;
	public UIToggle m_checkmusic;
    public UIToggle m_checkquality1;
    public UIToggle m_checkquality2;
    public UIToggle m_checkquality3;
    public UIToggle m_show1;
    public UIToggle m_show2;

	/*滑动条*/
	public UISlider m_slideraudio;
	public UISlider m_slidermusic;

	public delegate void InstalDelegate();
	InstalDelegate m_pCallBack;
	
	/// <summary>
	/// Looks up nine callbacks by exact key: Close, Addplayer, Reduceplayer, Addfps, Reducefps,
	/// Save, Download, Relogin and Quit. A value of any other type makes the cast throw.
	/// </summary>
	public void Init(Hashtable callbackDic)
	{
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        EventDelegate.Add(m_addplayer.onClick, (EventDelegate.Callback)callbackDic["Addplayer"]);
        EventDelegate.Add(m_reduceplayer.onClick, (EventDelegate.Callback)callbackDic["Reduceplayer"]);
        EventDelegate.Add(m_addfps.onClick, (EventDelegate.Callback)callbackDic["Addfps"]);
        EventDelegate.Add(m_reducefps.onClick, (EventDelegate.Callback)callbackDic["Reducefps"]);
		EventDelegate.Add(m_save.onClick, (EventDelegate.Callback)callbackDic["Save"]);
        EventDelegate.Add(m_download.onClick, (EventDelegate.Callback)callbackDic["Download"]);
		EventDelegate.Add(m_relogin.onClick, (EventDelegate.Callback)callbackDic["Relogin"]);
		EventDelegate.Add(m_quit.onClick, (EventDelegate.Callback)callbackDic["Quit"]);
	}
	
	public void SetVisible(bool _b)
	{
		// Toggles this panel's own GameObject together with its children through NGUITools.
		NGUITools.SetActive(this.gameObject, _b);
	}
	
    /// <summary>
    /// Needs at least 21 entries, index 0 to 20, or indexing throws. A child missing at its path
    /// makes Find return null, and the GetComponent call on it fails.
    /// </summary>
    public void SetStr(List<string> _uistr)
    {
        // The title comes first, then the sound section (entries 1 to 3) and the display section
        // (entries 4 to 10).
        transform.Find("BG/Title/Label").GetComponent<UILabel>().text = _uistr[0];
        transform.Find("BG/Sound setting").GetComponent<UILabel>().text = _uistr[1];
        transform.Find("BG/Sound setting/effect/title1").GetComponent<UILabel>().text = _uistr[2];
        transform.Find("BG/Sound setting/music/title2").GetComponent<UILabel>().text = _uistr[3];
        transform.Find("BG/Display setting").GetComponent<UILabel>().text = _uistr[4];
        transform.Find("BG/Display setting/performance/title").GetComponent<UILabel>().text = _uistr[5];
        transform.Find("BG/Display setting/performance/check_1/title").GetComponent<UILabel>().text = _uistr[6];
        transform.Find("BG/Display setting/performance/check_2/title").GetComponent<UILabel>().text = _uistr[7];
        transform.Find("BG/Display setting/performance/check_3/title").GetComponent<UILabel>().text = _uistr[8];
        transform.Find("BG/Display setting/playernum/p_number").GetComponent<UILabel>().text = _uistr[9];
        transform.Find("BG/Display setting/framenum/f_number").GetComponent<UILabel>().text = _uistr[10];
        // The six show labels take entries 11 to 16 with each pair swapped: show2 gets 11, show1
        // 12, show4 13, show3 14, show6 15 and show5 16.
        transform.Find("BG/Display setting/show/show2/title2").GetComponent<UILabel>().text = _uistr[11];
        transform.Find("BG/Display setting/show/show1/title1").GetComponent<UILabel>().text = _uistr[12];
        transform.Find("BG/Display setting/show/show4/title4").GetComponent<UILabel>().text = _uistr[13];
        transform.Find("BG/Display setting/show/show3/title3").GetComponent<UILabel>().text = _uistr[14];
        transform.Find("BG/Display setting/show/show6/title6").GetComponent<UILabel>().text = _uistr[15];
        transform.Find("BG/Display setting/show/show5/title5").GetComponent<UILabel>().text = _uistr[16];
        // Entries 17 to 20 label the Save, Download, Relogin and Quit buttons.
        transform.Find("BG/Save/title").GetComponent<UILabel>().text = _uistr[17];
        transform.Find("BG/Download/title").GetComponent<UILabel>().text = _uistr[18];
        transform.Find("BG/Relogin/title").GetComponent<UILabel>().text = _uistr[19];
        transform.Find("BG/Quit/title").GetComponent<UILabel>().text = _uistr[20];
    }
}
