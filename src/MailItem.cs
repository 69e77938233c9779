/*
 * One row of the mail list. SetUIData shows the title and sender, and formats m_valideDay, read as
 * a YYYYMMDD-style integer, as year-month-day text. It keeps that integer's decimal string in time
 * for MailGrid to parse, and stores the entry so GetData can return it to the click handler.
 */
using System;
using UnityEngine;
using static CustomData_ZX;

public class MailItem : MonoBehaviour
{
    public enum ReadState
    {
        EUnRead = 1,
        EReaded = 2,
    };

    /// <summary>
    /// Plain data for one mail. MailGrid builds rows only for entries whose m_readed is EUnRead.
    /// </summary>
    public class CElementStruct
    {
        public CElementStruct(Guid gid, string _szTitle, string _szSender, int _valideDay, ReadState _readed)
        {
            m_szTitle = _szTitle;
            m_szSender = _szSender;
            m_valideDay = _valideDay;
            m_readed = _readed;
            m_guid = gid;
        }
        public string m_szTitle = string.Empty;
        public string m_szSender = string.Empty;
        public int m_valideDay = 0; /// 邮件有效期
        /// <summary>
        /// The default 0 matches neither ReadState member, so for it SetUIData's switch leaves both
        /// marker sprites as they are.
        /// </summary>
        public ReadState m_readed = 0; //状态
        public Guid m_guid;
    };

    public UILabel m_Mail;
    public UILabel m_bName;
    public UILabel m_Day;
    public UISprite m_read;
    public UISprite m_notread;
    public string time;
    private CElementStruct m_maildata;
    public MailGrid m_genPath;
    public Guid m_guid;

    public void SetUIData(CElementStruct data)
    {
        // For example, 1230507 gives year 123, month 1230507 % 10000 / 100 = 5 shown as "05", and
        // day 7 shown as "07", so the label reads "123-05-07".
        string Year = (data.m_valideDay / 10000).ToString();
        string month = (data.m_valideDay % 10000 / 100).ToString("00");
        string day = (data.m_valideDay % 10000 % 100).ToString("00");

        time = data.m_valideDay.ToString();

        m_Mail.text = data.m_szTitle;
        m_bName.text = data.m_szSender;
        m_Day.text = Year + "-" + month + "-" + day;

        switch (data.m_readed)
        {
            case ReadState.EUnRead:
                m_notread.gameObject.SetActive(false);
                m_read.gameObject.SetActive(false);
                break;
            case ReadState.EReaded:
                m_read.gameObject.SetActive(false);
                m_notread.gameObject.SetActive(false);
                break;
        }

        m_maildata = data;
    }

    public CElementStruct GetData()
    {
        return m_maildata;
    }
}
