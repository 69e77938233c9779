/*
 * Displays one equipment slot with a quality frame, an item icon, an enhancement marker and
 * upgrade effects, and stores the item's uid and position for lookup. SetAttrChangeStr turns
 * semicolon-separated text into label clones of the m_Attr template. Update and ShowAttr then
 * reveal the clones one by one: Update sees bShowAttr, clears it and starts ShowAttr, which waits
 * 0.2 seconds, plays the next clone's tweens and raises the flag again until every clone has been
 * shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGodUtensil : MonoBehaviour
{
    private bool m_bActive = false;     //是否已激活强化
    public UISprite m_ItemBG;
    public UISprite m_Item;
    public UISprite m_enhance;
	public GameObject m_GodUtensilUpGradeEffect = null;		//神器升级效果
    public GameObject m_GodUtensilUpGradeActiveEffect = null;	//神器升级激活效果，循环播放
    private uint m_ItemID;
    private uint m_pos;

    public GameObject m_Attr = null;
    public GameObject m_obj = null;
    /// <summary>
    /// Label clones from the last SetAttrChangeStr call; _index points to the next one to reveal.
    /// </summary>
    private List<GameObject> m_clones = new List<GameObject>();
    private int _index = 0;
    private bool bShowAttr = false;

    void Awake()
    {
        CleanClones();
        if (m_Attr != null)
        {
            m_Attr.GetComponent<UITweener>().tweenGroup = 1;
            m_Attr.GetComponent<UITweener>().Play(false);
        }
    }

    public class ItemData
    {
        public uint m_uid;
        public string m_itemname;
        public uint m_iconid;
        public uint m_quality;
        public uint m_pos; //0:武器,1:防具,2:圣物

        public ItemData(uint _uid, string _itemname, uint _iconid, uint _quality, uint _pos)
        {
            m_uid = _uid;
            m_itemname = _itemname;
            m_iconid = _iconid;
            m_quality = _quality;
            m_pos = _pos;
        }
    }
    public void SetItemData(ItemData _data, bool bEnhance = false)
    {
		// Text after the first '+' selects a frame variant: quality 4 and the name Sword+3 give
		// uibox_sqquality04_3, while a name without '+' gives uibox_sqquality04.
		string[] nameParts = _data.m_itemname.Split ('+');

		if (nameParts.Length > 1) 
		{
			m_ItemBG.spriteName = "uibox_sqquality0" + _data.m_quality.ToString()+"_"+nameParts[1].ToString();
		} 
		else 
		{
			m_ItemBG.spriteName = "uibox_sqquality0" + _data.m_quality.ToString();
		}
        m_Item.spriteName = _data.m_iconid.ToString();
        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_ItemID = _data.m_uid;
        m_pos = _data.m_pos;
    }

	public void SetItemIcon(uint iconID)
	{
		m_Item.spriteName = iconID.ToString();
		m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
	}

    public void SetEnhanceText(bool _b)
    {
        NGUITools.SetActive(m_enhance.gameObject, _b);
    }

    public uint GetGuid()
    {
        return m_ItemID;
    }
    public uint GetPos()
    {
        return m_pos;
    }

    public void ActiveEnhance(bool bAct)
    {
        SetEnhanceText(bAct);
        SetUpGradeEffectActive(bAct);
        m_bActive = bAct;
    }
    public bool IsActivedEnhance()
    {
        return m_bActive;
    }

    public void SetUpGradeEffectActive(bool _b)
    {
        NGUITools.SetActive(m_GodUtensilUpGradeActiveEffect, _b);
    }

    public void ShowUpGradeEffect()
    {
        // Turning the effect off first makes it activate again even when already visible, so it
        // replays on every call.
        NGUITools.SetActive(m_GodUtensilUpGradeEffect, false);
        NGUITools.SetActive(m_GodUtensilUpGradeEffect, true);
    }

    /// <summary>
    /// 这边要Show出来的属性
    /// </summary>
    /// <param name="str"></param>
    public void SetAttrChangeStr(string str)
    {
        CleanClones();

        // Each ';'-separated part gets its own clone at local (0,-50,0); an empty string still
        // yields one empty label, and earlier clones are destroyed first.
        string[] strs = str.Split(';');
        for (int i = 0; i < strs.Length; i++)
        {
            GameObject o = Instantiate(m_Attr) as GameObject;
            o.transform.parent = m_obj.transform;
            o.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            o.transform.localPosition = new Vector3(0.0f, -50.0f, 0.0f);
            o.GetComponent<UILabel>().text = strs[i];
            m_clones.Add(o);
        }
        if (m_clones != null && m_clones.Count > 0)
        {
            // Restarting at index 0 and raising the flag lets Update begin the reveal sequence on
            // the next frame.
            _index = 0;
            bShowAttr = true;
        }
    }
    void CleanClones()
    {
        if (m_clones != null && m_clones.Count > 0)
        {
            foreach (GameObject c in m_clones)
            {
                // Destroy takes effect at the end of the frame, but the list is cleared now, so
                // the old clones can no longer be reached.
                Destroy(c);
            }
            m_clones.Clear();
        }
    }

    IEnumerator ShowAttr()
    {
        yield return new WaitForSeconds(0.2f);
        // With three clones they appear roughly 0.2, 0.4 and 0.6 seconds after the start, and a
        // fourth run finds none left and clears the flag.
        if (_index < m_clones.Count)
        {
            m_clones[_index].GetComponent<UITweener>().tweenGroup = 1;
            m_clones[_index].GetComponent<UITweener>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenPosition>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenAlpha>().ResetToBeginning();
            m_clones[_index].GetComponent<UITweener>().Play(true);
            NGUITools.SetActive(m_clones[_index].gameObject, true);
            _index++;
            bShowAttr = true;
        }
        else
        {
            bShowAttr = false;

        }
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (bShowAttr)
        {
            bShowAttr = false;
            StartCoroutine("ShowAttr");
        }
    }

    public delegate void delegatePlaySound();

    public delegatePlaySound m_delegatePlaySound = null;
}
