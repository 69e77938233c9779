/*
 * Drives a panel for merging shards: a centre axis icon ringed by up to six shard icons, a grid of
 * selectable entries, a merge button and a close button. Init wires the caller's click handlers
 * and hides the ring. SetMergeView then fills the ring, lays it out in a circle and records the
 * shard count that PlayEffect later uses to pick an effect. SetTargetList keeps a reusable pool of
 * grid entries, and SelectIcon highlights one of them by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITotemCompoundComponent : MonoBehaviour {

    /// <summary>
    /// Slot count for the shard ring; every loop over m_icons runs to this bound, so the array must
    /// hold that many entries.
    /// </summary>
    const uint _MAXNUM = 6;    

    #region Axis
    public UIIconComponent m_axis;    
    #endregion

    #region Shards    
    public UIIconComponent[] m_icons = new UIIconComponent[_MAXNUM];
    #endregion

    #region Scroll View
    public UIGrid m_scroll;   
    #endregion

    #region Icon
    /// <summary>
    /// Pool of entries cloned from m_TotemItem; when a later list is shorter, entries are hidden
    /// and kept for reuse, not destroyed.
    /// </summary>
    private List<GameObject> _iconsList = new List<GameObject>(); 
    public UIIconComponent m_TotemItem;
    #endregion
    #region btn_Compound
    public UIButton m_btnCompound;
    #endregion    
    #region m_currentID
    public uint m_currentID;
    /// <summary>
    /// Shard count from the last SetMergeView; PlayEffect reads it, so SetMergeView must run first.
    /// </summary>
    private int m_ShardNum;
    #endregion    

    #region m_NameLabel   
    public UILabel m_NameLabel;
    #endregion
    #region m_Effects
    /// <summary>
    /// One effect per ring size: index 0 for three shards up to index 3 for six.
    /// </summary>
    public GameObject[] m_Effects = new GameObject[4];
    #endregion
    #region Delegate
    public delegate void delegateUpdateUIData();
    public delegateUpdateUIData m_delegateUpdateUIData;
    #endregion
    void Awake()
    {        
    }
    /// <summary>
    /// All six shard icons share one click handler and start hidden until SetMergeView shows the
    /// used ones. The close button and title label are found by path, so the prefab needs
    /// Frame/Btn_Close and Frame/Title/Label.
    /// </summary>
    public void Init(EventDelegate.Callback _OnClickCompound, UIEventListener.VoidDelegate _OnClickAxisIcon, UIEventListener.VoidDelegate _OnClickShards, EventDelegate.Callback _OnClickClose,string _titleStr)
    {        
        EventDelegate.Add(m_btnCompound.onClick, _OnClickCompound);        
        UIEventListener _onClickAxisIcon = UIEventListener.Get(m_axis.gameObject);
        _onClickAxisIcon.onClick = _OnClickAxisIcon;
        for (int i = 0; i < _MAXNUM; ++i)
        {
            UIEventListener _onClickShards = UIEventListener.Get(m_icons[i].gameObject);
            _onClickShards.onClick = _OnClickShards;
            NGUITools.SetActive(m_icons[i].gameObject, false);
        }
        UIButton _btnCompScene = transform.Find("Frame/Btn_Close").GetComponent<UIButton>();
        EventDelegate.Add(_btnCompScene.onClick, _OnClickClose);
        transform.Find("Frame/Title/Label").GetComponent<UILabel>().text = _titleStr;
    }
    /// <summary>
    /// 设置列表数据，如果_delegate！=null，则添加点击事件
    /// </summary>
    /// <param name="_target"></param>
    /// <param name="_delegate"></param>
    public void SetTargetList(List<CustomData_ZX.IconData> _target,UIEventListener.VoidDelegate _delegate = null)
    {        
        // If the pool is no longer than the list, existing entries are refilled and missing ones
        // are cloned; otherwise entries past the list length are hidden. E.g. pool 3 and list 5
        // refill 0 to 2 and clone 3 and 4; pool 5 and list 2 hide 2 to 4.
        if (_iconsList.Count <= _target.Count)
        {
            int count = _iconsList.Count;
            for (int i = 0; i < _target.Count; ++i)
            {
                if (i >= count)
                {
                    GameObject _clone = (GameObject)Instantiate(m_TotemItem.gameObject);
                    _iconsList.Add(_clone);
                    _clone.name = i.ToString();
                    _clone.transform.parent = m_scroll.transform;
                    _clone.transform.localPosition = new Vector3(0, 0, 0);
                    _clone.transform.localScale = new Vector3(1, 1, 1);
                    UIIconComponent _iconComp = _clone.GetComponent<UIIconComponent>();
                    _iconComp.SetIconData(_target[i], "Lv.");
                    if(_iconsList[i].gameObject.GetComponent<UIEventListener>() == null)
                    {
                        _iconsList[i].gameObject.AddComponent<UIEventListener>();
                    }
                    UIEventListener _onClickIcon = _clone.gameObject.GetComponent<UIEventListener>();
                    // Only newly cloned entries get this handler; reused entries keep the one from
                    // their creation.
                    _onClickIcon.onClick = _delegate;  
                    NGUITools.SetActive(_iconsList[i].gameObject, true);
                }
                else
                {
                    UIIconComponent _icon = _iconsList[i].GetComponent<UIIconComponent>();
                    _icon.SetIconData(_target[i], "Lv.");
                    NGUITools.SetActive(_iconsList[i].gameObject, true);
                }
            }
        }
        else
        {
            for (int i = 0; i < _iconsList.Count; ++i)
            {
                if (i >= _target.Count)
                {
                    NGUITools.SetActive(_iconsList[i].gameObject,false);
                }
                else
                {
                    UIIconComponent _icon = _iconsList[i].GetComponent<UIIconComponent>();
                    _icon.SetIconData(_target[i], "Lv.");
                    NGUITools.SetActive(_iconsList[i].gameObject, true);                    
                }
            }
        }        
        // Lays out the grid at once and sets repositionNow so it lays out again on its next
        // update.
        m_scroll.GetComponent<UIGrid>().Reposition();
        m_scroll.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// 设置当前碎片和碎片预览的界面显示
    /// </summary>
    /// <param name="_Axis"></param>
    /// <param name="_Shard"></param>
    /// <param name="_tar"></param>    
    /// <param name="_name"></param>
    public void SetMergeView(CustomData_ZX.IconData _Axis,List<CustomData_ZX.IconData> _Shard,uint _tar,string _name)
    {
        m_currentID = _tar;       
        m_axis.SetIconData(_Axis, "Lv.");
        // Icons past _Shard.Count are not touched here; SetIconPos hides them. A longer list shows
        // only its first six.
        for (int i = 0; i < _MAXNUM; ++i)
        {
            if(i < _Shard.Count)
            {   
                m_icons[i].SetIconData(_Shard[i], "Lv.");
                // Owned shards show their count in normal colour; a count of zero or less greys
                // the icon and passes "0" as its amount.
                if (_Shard[i].m_num > 0)
                {
                    m_icons[i].SetAmountLabel(_Shard[i].m_num.ToString(), true, false);
                    m_icons[i].SetIconColor(UIIconComponent.EIconState.NORMAL);
                }
                else
                {
                    m_icons[i].SetIconColor(UIIconComponent.EIconState.DISABLE);
                    m_icons[i].SetAmountLabel("0", false, true);
                }
            }
            
        }
        m_ShardNum = _Shard.Count;
        if(m_NameLabel != null)
        {
            m_NameLabel.text = _name;
        }        
        SetIconPos(_Shard.Count);    
    }
    /// <summary>
    /// Lights the highLight child of the entry at _index and darkens all others; an index past the
    /// pool lights none. Every pooled entry, hidden ones too, needs a child named highLight.
    /// </summary>
    public void SelectIcon(uint _index)
    {
        for (int i = 0; i < _iconsList.Count; ++i)
        {
            if (i == _index)
            {
                NGUITools.SetActive(_iconsList[i].gameObject.transform.Find("highLight").gameObject, true);
            }
            else
            {
                NGUITools.SetActive(_iconsList[i].gameObject.transform.Find("highLight").gameObject, false);
            }
        }
    }
    private void SetIconPos(int _count)
    {
        // Integer division gives the step between icons, e.g. 4 shards give 90 and 5 give 72
        // degrees; _count must be above zero, as 360 / 0 throws.
        float _angle = 360 / _count;
        for (int i = 0; i < _MAXNUM; ++i)
        {
            if (i < _count)
            {
                m_icons[i].transform.localPosition = Vector3.zero;
                // Each icon starts at the parent origin and is turned i * _angle about the world z
                // axis through the axis icon; its local rotation is then reset so it moves but
                // stays upright.
                m_icons[i].transform.RotateAround(m_axis.transform.position, Vector3.forward, i * _angle);
                m_icons[i].transform.localRotation = Quaternion.identity;
            }
            NGUITools.SetActive(m_icons[i].gameObject, (i < _count) ? true : false);
        }
    }
    public void PlayEffect()
    {
        // Only rings of three to six shards have an effect; e.g. five shards replay m_Effects[2].
        // Switching it off first restarts an effect that is already showing.
        if(m_ShardNum >= 3 && m_ShardNum < 7)
        {                        
            NGUITools.SetActive(m_Effects[m_ShardNum - 3], false);
            NGUITools.SetActive(m_Effects[m_ShardNum - 3], true);
        }
    }
    public void SetDelegate(delegateUpdateUIData _delegateUpdateUIData)
    {
        m_delegateUpdateUIData = _delegateUpdateUIData;
    }
    private void PlayDelegate()
    {
        // Calls the callback stored by SetDelegate only when one has been set.
        if(!(m_delegateUpdateUIData == null))
        {
            m_delegateUpdateUIData();
        }
    }
}
