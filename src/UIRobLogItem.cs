/*
 * One rob log row. LogData carries an action code, an action type code and three texts. SetData
 * switches on one action icon and one type icon chosen by those codes, then fills the labels.
 */
using UnityEngine;

public class UIRobLogItem : MonoBehaviour
{

    public class LogData
    {
        public uint             m_Action;
        public uint             m_ActionType;
        public string           m_Name;
        public string           m_ActionContent;
        public string           m_ActionTime;

        public LogData(uint _Action, uint _ActionType, string _Name,string _ActionContent,string _ActionTime)
        {
            m_Action           = _Action;
            m_ActionType       = _ActionType;
            m_Name             = _Name;
            m_ActionContent    = _ActionContent;
            m_ActionTime       = _ActionTime;

        }
    }
    public UISprite[]  m_Action;
    public UISprite[]  m_ActionType;
    public UILabel m_NameLabel;
    public UILabel m_ActionContent;
    public UILabel m_ActionTime;

    private void SetActionIcon(uint type)
    {
        // Because type is unsigned, only values above 2 are logged and rejected. Code 2 shows no
        // icon, while 0 and 1 switch on m_Action[0] or m_Action[1].
        if (type < 0 || type > 2)
        {
            Debug.Log("type ERR! ---" + type);
            return;
        }
        if (type == 2)
        {
            return;
        }
        m_Action[type].gameObject.SetActive(true);
    }
    private void SetActionTypeIcon(uint type)
    {

        // Values above 5 are rejected, and 0 and 1 show no type icon. Codes 2 to 5 switch on that
        // element of m_ActionType, so the array needs at least six entries.
        if (type < 0 || type > 5)
        {
            Debug.Log("type ERR! ---" + type);
            return;
        }
        if (type == 0 || type == 1)
        {
            return;
        }
        m_ActionType[type].gameObject.SetActive(true);
    }
    public void SetData(LogData data)
    {
        // SetData only switches icons on; it never hides an icon that was shown earlier.
        SetActionIcon(data.m_Action);
        SetActionTypeIcon(data.m_ActionType);
        
        m_NameLabel.text = data.m_Name;
        m_ActionContent.text = data.m_ActionContent;
        m_ActionTime.text = data.m_ActionTime;
    }

}
