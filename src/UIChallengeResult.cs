/*
 * Shows the result panel after a challenge. SetUIData fills the previous and new badge sprites and
 * names from a UIData and passes the unlocked skill id to LoadImg for the image. It then shows
 * either the end badge or the notmax container, depending on m_bIsMaxBadge. Awake routes the OK
 * button to m_delegateBtnOK.
 */
using UnityEngine;

/// <summary>
/// 挑战副本结果界面
/// </summary>
public class UIChallengeResult : MonoBehaviour 
{
	public class UIData
	{
		public uint m_preBadge;
		public uint m_newBadge;
		public uint m_unlockSkill;
		public string m_preName;
		public string m_newName;
		public string m_skillName;
		public string m_skillDemand;
		public bool m_bIsMaxBadge;
		public UIData(uint _preBadge, uint _newBadge, uint _unlockSkill, string _preName, 
			string _newName, string _skillName, string _skillDemand, bool _bIsMaxBadge)
		{
			m_preBadge = _preBadge; m_newBadge = _newBadge; m_unlockSkill = _unlockSkill;
			m_preName = _preName; m_newName = _newName; m_skillName = _skillName; 
			m_skillDemand = _skillDemand; m_bIsMaxBadge = _bIsMaxBadge;
		}
	}
	public delegate void DownloadSkillImg(string _path);	
	public delegate void delegateBtnOK();	
	
	public delegateBtnOK m_delegateBtnOK;
	public DownloadSkillImg LoadImg;
	
	public GameObject m_btnOK;
	public GameObject notmax;	//未满勋章等级容器	

	public UISprite preBadge;
	public UISprite newBadge;
	public UISprite endBadge;
	public UITexture unlockSkill;
	public UILabel preName;
	public UILabel newName;
	public UILabel endName;
	public UILabel skillName;
	public UILabel skillDemand;

	void Awake()
	{
		if(m_btnOK.GetComponent<UIEventListener>() == null)
		{
			m_btnOK.AddComponent<UIEventListener>() ;
		}
		// OnReset calls m_delegateBtnOK without a check, so the delegate must be assigned before
		// the button can be clicked.
		m_btnOK.GetComponent<UIEventListener>().onClick = OnReset;
	}
	
	private void OnReset(GameObject obj)
	{
		m_delegateBtnOK();
	}
	
	public void SetUIData(UIData data)
	{
		// Badge sprite names are the badge numbers as text, so badge 4 uses sprite 4. endBadge
		// always mirrors the new badge.
		preBadge.spriteName = data.m_preBadge.ToString();
		newBadge.spriteName = data.m_newBadge.ToString();
		endBadge.spriteName = data.m_newBadge.ToString();
		if (LoadImg != null)
		{
			LoadImg (data.m_unlockSkill.ToString());
		}
		preName.text = data.m_preName.ToString();
		newName.text = data.m_newName.ToString();
		endName.text = data.m_newName;
		skillName.text = data.m_skillName.ToString();
		skillDemand.text = data.m_skillDemand.ToString();
		NGUITools.SetActive(endBadge.gameObject, data.m_bIsMaxBadge);
		NGUITools.SetActive(notmax, !data.m_bIsMaxBadge);
	}

	// Use this for initialization
	void Start() 
	{
		
	}
}
