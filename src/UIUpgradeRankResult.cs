/*
 * Result popup for an upgrade: ResetData hides both titles, then fills the two head images, names,
 * unlock-skill text and title for the given result type, and finally passes the attribute changes
 * to the grid. The OK button, wired in Awake, calls m_delegateClose, which the owner must assign
 * before the button can be clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIUpgradeRankResult : MonoBehaviour {
	public enum EResultType:int
	{
		PartnerLvlUp = 0,
		GodUtensilLvlUp,
		RoleBlessLvlUp,
        BreakLvlUp,
	};
	/// <summary>
	/// Index 0 pairs with m_preName and index 1 with m_curName, matching the two entries read from
	/// ResultData.
	/// </summary>
	public UIHeadImg[] m_HeadImg;
    public UIUpRankAtrrGrid m_AttrChange;

	public GameObject m_btnOK;
	public UIRenderQueue m_Effect;

	public GameObject m_TitleGodUp;
	public GameObject m_TitleBreakUp;
	public UILabel m_preName;
	public UILabel m_curName;
    public UILabel m_unlockSkill;
	public class ResultData
	{
		public UIHeadImg.PartnerData[] m_HeadImgData;
        public List<string[]> m_strAtrrChage;
		public string[] m_Name;
		public string m_UnlockSkill;
        public ResultData(UIHeadImg.PartnerData[] _HeadImgData, List<string[]> _strAtrrChage,
			string[] _Name = null,string _UnlockSkill = null)
        {
			m_HeadImgData = _HeadImgData;
            m_strAtrrChage = _strAtrrChage;
			m_Name = _Name;
			m_UnlockSkill = _UnlockSkill;
        }
	}
	public delegate void delegateClose();
	public delegateClose m_delegateClose;
    void Awake () {
		if(m_btnOK != null)
		{
			m_btnOK.GetComponent<UIEventListener>().onClick = OnClose;
		}
	}
	void OnClose(GameObject obj)
	{
		m_delegateClose();
	}
    public void ResetData(ResultData _data, EResultType _type)
    {
		NGUITools.SetActive(m_TitleGodUp, false);
		NGUITools.SetActive(m_TitleBreakUp, false);
		switch(_type)
		{
		case EResultType.PartnerLvlUp:
		{
			// This case does not check the data, so m_HeadImgData must hold at least two entries.
			for (int i = 0; i < 2; i++)
			{
				if (m_HeadImg[i] != null)
				{
					m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
				}
			}
			NGUITools.SetActive(m_TitleGodUp, true);
			break;
		}
		case EResultType.GodUtensilLvlUp:
		{
			for (int i = 0; i < 2; i++)
			{
				if (m_HeadImg[i] != null)
				{
					// 神器图片
					m_HeadImg[i].m_PartnerIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
					m_HeadImg[i].m_PartnerIcon.spriteName = _data.m_HeadImgData[i].m_iconid.ToString();
					if(_data.m_Name != null)
					{
						// The frame sprite combines the color with any suffix after a plus sign:
						// color 4 and name Sword+3 give uibox_sqquality04_3, while a name without
						// a plus gives uibox_sqquality04. With no names the frame keeps its
						// previous sprite.
						string[] split = _data.m_Name[i].Split('+');
						if(split.Length > 1)
						{
							m_HeadImg[i].m_PartnerColor.spriteName = "uibox_sqquality0" + _data.m_HeadImgData[i].m_color + "_"  + split[1];
						}
						else
						{
							m_HeadImg[i].m_PartnerColor.spriteName = "uibox_sqquality0" + _data.m_HeadImgData[i].m_color;
						}
					}
					// 没有星级
					m_HeadImg[i].m_StarLv.SetStarLvVisible(0);
				}
			}
			NGUITools.SetActive(m_TitleGodUp, true);
			break;
		}
		case EResultType.RoleBlessLvlUp:
			// Null data or fewer than two head entries returns early, leaving both titles hidden
			// and the attribute grid untouched.
			if(_data == null || _data.m_HeadImgData.Length < 2)
			{
				return;
			}
			for (int i = 0; i < 2; i++)
			{
				if (m_HeadImg[i] != null)
				{
					m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
				}
			}
			if(m_preName != null && m_curName != null && _data.m_Name != null)
			{
				m_preName.text = _data.m_Name[0];
				m_preName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[0].m_color);
				m_curName.text = _data.m_Name[1];
				m_curName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[1].m_color);
				NGUITools.SetActive(m_preName.gameObject, true);
				NGUITools.SetActive(m_curName.gameObject, true);
			}
			
			NGUITools.SetActive(m_TitleGodUp, true);
			// m_unlockSkill is used without a null check, so it must be assigned for this case and
			// the default one.
			if(_data.m_UnlockSkill != null)
			{
				m_unlockSkill.text = _data.m_UnlockSkill;
				NGUITools.SetActive(m_unlockSkill.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_unlockSkill.gameObject, false);
			}
			break;
		// Any other type, including BreakLvlUp, repeats the RoleBlessLvlUp steps but shows the
		// break title instead.
		default:
			if(_data == null || _data.m_HeadImgData.Length < 2)
			{
				return;
			}
			for (int i = 0; i < 2; i++)
			{
				if (m_HeadImg[i] != null)
				{
					m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
				}
			}
			if(m_preName != null && m_curName != null && _data.m_Name != null)
			{
				m_preName.text = _data.m_Name[0];
				m_preName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[0].m_color);
				m_curName.text = _data.m_Name[1];
				m_curName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[1].m_color);
				NGUITools.SetActive(m_preName.gameObject, true);
				NGUITools.SetActive(m_curName.gameObject, true);
			}

			NGUITools.SetActive(m_TitleBreakUp, true);
			if(_data.m_UnlockSkill != null)
			{
				m_unlockSkill.text = _data.m_UnlockSkill;
				NGUITools.SetActive(m_unlockSkill.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_unlockSkill.gameObject, false);
			}
			break;
		}
        // Reached by every case except the early returns; m_strAtrrChage is passed on as given.
        m_AttrChange.AddGridItem(_data.m_strAtrrChage);
	}
    // Use this for initialization
    void Start () {
	
	}
}
