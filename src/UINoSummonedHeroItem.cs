/*
 * Shows a hero that may not be summoned yet. SetPartnerData fills the nested head image, tints it
 * and greys its stars while summoned is below required, picks one of two job badges, sets the name
 * and progress bar, and keeps the partner id for GetPartnerID.
 */
using UnityEngine;

public class UINoSummonedHeroItem : MonoBehaviour
{
    public class PartnerData
    {
        public UIHeadImg.PartnerData    m_headimg;
        public uint                     m_partnerID;
        public uint                     m_jobicon;
        public string                   m_jobname;
        public uint                     m_summoned;
        public uint                     m_requiresummon;

        public PartnerData(uint _partnerID, UIHeadImg.PartnerData _headimg, uint _jobicon,string _jobname, uint _summoned, uint _requiresummon)
        {
            m_headimg = _headimg;
            m_partnerID = _partnerID;
            m_jobicon = _jobicon;
            m_jobname = _jobname;
            m_summoned = _summoned;
            m_requiresummon = _requiresummon;
        }
    }

    public UIHeadImg        m_HeadImg;
    public UISprite         m_job;
    public UILabel          m_TextJob;
    public UILabel          m_jobName;
    public UISummonProgress         m_progress;
    /// <summary>
    /// Zero until SetPartnerData runs.
    /// </summary>
    private uint			m_partnerID;
    void Awake()
	{

	}

	public uint GetPartnerID()
	{
		return m_partnerID;
	}

	/// <summary>
	/// The head image is optional, but m_job, m_TextJob, m_jobName and m_progress are written
	/// unconditionally.
	/// </summary>
	public void SetPartnerData(PartnerData data)
    {
        // When m_HeadImg is set, its m_PartnerIcon and m_StarLv are used directly, so both must be
        // assigned on that head image.
        if(m_HeadImg != null)
        {
            m_HeadImg.SetData(data.m_headimg);
            // An unsummoned hero is tinted and its stars greyed; a ready one is shown plain again,
            // as the item may be reused.
            if (data.m_summoned < data.m_requiresummon)
            {
                m_HeadImg.m_PartnerIcon.color = new Color(0, 255, 255);
                m_HeadImg.m_StarLv.SetGreyStar(true);
            }
            else
            {
                m_HeadImg.m_PartnerIcon.color = Color.white;
                m_HeadImg.m_StarLv.SetGreyStar(false);
            }
        }
        // Only job icon 1 gets the first badge; every other value, including 0, falls to the
        // second.
        if (data.m_jobicon == 1)    //金斩
        {
            m_job.spriteName = "jinzhan_flag";
            m_TextJob.text = LogicHelper.GetUIStringById("JINZHAN");
            m_TextJob.color = new Color(215f / 255f, 93f / 255f, 71f / 255f);
        }
        else                        //远程
        {
            m_job.spriteName = "yuancheng_flag";
            m_TextJob.text = LogicHelper.GetUIStringById("YUANCHENG");
            m_TextJob.color = new Color(177f / 255f, 202f / 255f, 210f / 255f);
        }
        m_jobName.text = data.m_jobname;
        m_partnerID = data.m_partnerID;
        // The summoned and required counts go straight to the progress bar, for example 3 of 10.
        m_progress.SetProgress(data.m_summoned,data.m_requiresummon);
    }

    // Use this for initialization
    void Start () {
	}	
}
