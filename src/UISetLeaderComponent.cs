/*
 * Leader-selection panel. SetItemData copies the leader and skill lists, binds each icon to its
 * index and selects a starting leader through SelLeader. Selecting a leader, by click or by code,
 * goes through OnClickItem. That runs the callback from OnShow and builds the skill text, then
 * ReFreshData updates the description, flag, highlights and skill icons. OnShow must run before
 * SetItemData, because OnClickItem calls the stored callback. ShowTip shows a skill's description
 * while its icon is pressed, with a required-level note for locked skills.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISetLeaderComponent : UIMaster  {
    public class LeaderIconData
    {
        public uint m_defineID;
        public uint m_iconID;
        public uint m_quality;
        public uint m_starLv;
        public string[] m_skills;
        public int m_level;
        public LeaderIconData(uint _defineID, uint _iconID,uint _quality, uint _starLv,string[] _skills,int _level)
        {
            m_defineID = _defineID;
            m_iconID = _iconID;
            m_quality = _quality;
            m_starLv = _starLv;
            m_skills = _skills;
            m_level = _level;
        }
    }
    public delegate void SendLoadImgMessge(int index,string imgpath);
    public UIButton m_btnStart;
    public UILabel m_btnStr;
    public UISprite m_leaderFlag;
    public UILabel m_DescText;
    public UIButton m_mask;
    public UISetLeaderItem[] m_leaderIcons;
    List<LeaderIconData> data;
    /// <summary>
    /// Index of the leader in view; only ReFreshData sets it, and SetSkillData and ShowTip read it.
    /// </summary>
    public uint m_selectIndex;
    public List<List<UISkillComponent.CSkillData>> m_SkillDataList;
    public SendLoadImgMessge DownLoadImg;
    public UILabel m_Tip;
    string m_strExTip;
    EventDelegate.Callback _callBack;
    public UITexture[] m_Skills = new UITexture[4];
    /// <summary>
    /// Leader level needed to unlock each of the four skill slots.
    /// </summary>
    public int[] needLevel = { 1, 1, 11, 41 };
    private void OnClickItem(GameObject go)
    {
        // Throws if OnShow has not stored the callback yet.
        _callBack();
        // The flag goes 45 left of the icon at y 235. SelLeader then moves it to y 290.
        Vector3 _leaderFlagPos = new Vector3(go.transform.localPosition.x - 45, 235,0f);
        string _str = string.Empty;
        // Each leader needs at least two skill strings. ["A",""] gives "A", ["","B"] gives "\nB",
        // and two empties give the NOLEADERSK text.
        if(data[go.GetComponent<UISetLeaderItem>().m_index].m_skills[0] != string.Empty)
        {
            _str += data[go.GetComponent<UISetLeaderItem>().m_index].m_skills[0];
        }
        if(data[go.GetComponent<UISetLeaderItem>().m_index].m_skills[1] != string.Empty)
        {
            _str = _str + "\n" + data[go.GetComponent<UISetLeaderItem>().m_index].m_skills[1];
        }
        if(_str == string.Empty)
        {
            _str =  LogicHelper.GetUIStringById("NOLEADERSK");
        }
        ReFreshData((uint)go.GetComponent<UISetLeaderItem>().m_index,_str, _leaderFlagPos);
    }

    public void SetItemData(List<LeaderIconData> _data,List<List<UISkillComponent.CSkillData>> _SkillDataList,int _selIndex = 0)
    {
        // Both lists are copied, so later changes to the caller's lists do not affect the panel.
        m_SkillDataList = new List<List<UISkillComponent.CSkillData>>(_SkillDataList);
        data = new List<LeaderIconData>(_data);
        for (int i = 0; i < _data.Count; i++)
		{
            m_leaderIcons[i].SetItemData(_data[i]);
            m_leaderIcons[i].GetComponent<BoxCollider>().enabled =  true;  
            m_leaderIcons[i].m_index = i;  
        }
        // Icons past the data keep their old index, so they take no click.
        for (int i = _data.Count; i < m_leaderIcons.Length; i++)
        {
            m_leaderIcons[i].GetComponent<BoxCollider>().enabled = false;
        }
        // Uses the new data right away, so an out-of-range _selIndex only logs and leaves nothing
        // selected.
        SelLeader(_selIndex);
    }

    public void ReFreshData(uint _selectIndex,string _DescStr,Vector3 _leaderFlagPos)
    {
        m_DescText.text = _DescStr;
        m_leaderFlag.transform.localPosition = _leaderFlagPos;
        // Resets the scroll view holding the description, if there is one, so new text starts at
        // the top.
        if(m_DescText.parent.gameObject.GetComponent<UIScrollView>() != null)
        {
            m_DescText.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
        }        
        for (int i = 0; i < data.Count; i++)
        {
            if (i == _selectIndex)
            {
                m_leaderIcons[i].SetLeader(true);
                m_selectIndex = _selectIndex;
            }
            else
            {
                m_leaderIcons[i].SetLeader(false);
            }
        }
        // A leader with no skill list keeps the skill icons of the last leader shown.
        if(_selectIndex < m_SkillDataList.Count)
        {
            SetSkillData(m_SkillDataList[(int)_selectIndex]);
        }
    }

    public void SelLeader(int _index)
    {
        if(_index >= m_leaderIcons.Length || _index >= data.Count)
        {
            Debug.Log("the index is err.....");
            return;
        }
        // Runs the full click path, including the OnShow callback and ReFreshData.
        OnClickItem(m_leaderIcons[_index].gameObject);
        Vector3 _leaderFlagPos = new Vector3(m_leaderIcons[_index].transform.localPosition.x - 45, 290, 0f);
        m_leaderFlag.transform.localPosition = _leaderFlagPos;
        for (int i = 0; i < data.Count; i++)
        {
            if (i == _index)
            {
                m_leaderIcons[i].SetLeader(true);
            }
            else
            {
                m_leaderIcons[i].SetLeader(false);
            }
        }

    }

    /// <summary>
    /// Starts icon loads through DownLoadImg and tints each slot by the level check. m_selectIndex
    /// must already point at the leader these skills belong to.
    /// </summary>
    public void SetSkillData(List<UISkillComponent.CSkillData> _datas)
    {
        // Only the first four skills are shown; entries past four, and slots left empty in the
        // inspector, are skipped.
        for(int i = 0; i < _datas.Count; i++)
        {
            if(i < 4 && m_Skills[i] != null)
            {
                if (m_Skills[i] != null && DownLoadImg != null)
                {
                    DownLoadImg(i, _datas[i].m_iconid.ToString());
                }
                // The locked tint has red 0, which ShowTip checks. For example, a level 10 leader
                // has slots 0 and 1 unlocked and slots 2 and 3 locked.
                if (data[(int)m_selectIndex].m_level < needLevel[i])
                {
                    m_Skills[i].color = new Color(0, 255, 255);
                }
                else
                {
                    m_Skills[i].color = new Color(255, 255, 255);
                }
            }
        }
    }

    public void ShowTip(GameObject obj, bool _b)
    {
        if (m_Tip == null)
        {
            return;
        }
        if (_b)
        {
            // Skill objects are named from "1", so the object named "1" maps to skill 0.
            int _index = int.Parse(obj.name) - 1;
            // A leader without a skill list, or without this skill, has no tip.
            if (m_selectIndex >= m_SkillDataList.Count || _index >= m_SkillDataList[(int)m_selectIndex].Count)
            {
                return;
            }
            string _datastr = m_SkillDataList[(int)m_selectIndex][_index].m_desc;
            Color color = obj.GetComponent<UITexture>().color;
            if (color.r == 0)
            {
                // Adds a red line with the required level and the extra tip text, such as "(11" +
                // tip + ")".
                _datastr += "\n[ff0000](" + needLevel[_index] + m_strExTip + ")[-]";
            }
            m_Tip.text = _datastr;
            m_Tip.gameObject.SetActive(true);
        }
        else
        {
            // Releasing the press hides the tip.
            m_Tip.gameObject.SetActive(false);
        }
    }
    protected override void OnAwake()
    {
        for (int i = 0; i < m_leaderIcons.Length;i++ )
        {
            // Every leader icon needs a UIEventListener, or this throws.
            m_leaderIcons[i].GetComponent<UIEventListener>().onClick = OnClickItem;
        }
        for (int i = 0; i < m_Skills.Length; i++)
        {
            if(m_Skills[i] == null)
            {
                continue;
            }
            m_Skills[i].GetComponent<UIEventListener>().onPress = this.ShowTip;
        }

    }

    protected override System.Collections.IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // Arguments: [0] mask click, [1] start button click, [2] the text after the required level
        // in tips, [3] the callback run on each leader selection.
        EventDelegate.Add(m_mask.onClick, (EventDelegate.Callback)_args[0]);
        EventDelegate.Add(m_btnStart.onClick, (EventDelegate.Callback)_args[1]);
        m_strExTip = (string)_args[2];
        _callBack = (EventDelegate.Callback)_args[3];
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {

    }

    protected override void OnBeginDestroy()
    {

    }
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

}
