/*
 * Shows one pending friend request and passes the requester's Guid up when the request is agreed
 * to or refused. SetData fills the sprites and labels from a FriendData and keeps its Guid. The
 * button handlers read that Guid back and call the matching delegate on the UIFriendApplyContainer
 * two parents up, which must be assigned by then.
 */
using System;
using UnityEngine;

public class UIFriendApplyItem : MonoBehaviour
{
    public class FriendData
    {
        public uint m_HeadIcon;
        public uint m_Job;
        public string m_RoleName;
        public uint m_RoleLvl;
        public uint m_RoleColor;
        public Guid m_Guid;
        public FriendData(uint _HeadIcon, uint _Job, string _RoleName, uint _RoleLvl, uint _RoleColor, Guid _Guid)
        {
            this.m_HeadIcon = _HeadIcon;
            this.m_Job = _Job;
            this.m_RoleName = _RoleName;
            this.m_RoleLvl = _RoleLvl;
            this.m_RoleColor = _RoleColor;
            this.m_Guid = _Guid;
        }
    }

    //HeadIcon
    public UISprite m_HeadIcon;
    //Quality
    public UISprite m_Quality;
    //JobIcon
    public UISprite m_Job;
    //Name
    public UILabel m_RoleName;
    //Level
    public UILabel m_RoleLvl;
    //Button Refuse
    public GameObject m_btnRefuse;
    //Button Agree
    public GameObject m_btnAgree;

    private Guid m_Guid = Guid.Empty;

    private Guid GetGuid()
    {
        return m_Guid;
    }

    //AttachButton
    void Awake()
    {
        if (m_btnRefuse.GetComponent<UIEventListener>() == null)
        {
            m_btnRefuse.AddComponent<UIEventListener>();
        }
        m_btnRefuse.GetComponent<UIEventListener>().onClick = OnRefuse;

        if (m_btnAgree.GetComponent<UIEventListener>() == null)
        {
            m_btnAgree.AddComponent<UIEventListener>();
        }
        m_btnAgree.GetComponent<UIEventListener>().onClick = OnAgree;
    }

    /// <summary>
    /// The clicked button must be a direct child of the row, and the row must be a child of the
    /// grid under the container. The Guid stays Guid.Empty until SetData has run.
    /// </summary>
    void OnRefuse(GameObject obj)
    {
        Debug.Log("Refuse the friend(Guid):" + obj.transform.parent.GetComponent<UIFriendApplyItem>().GetGuid());
        Guid guid = obj.transform.parent.GetComponent<UIFriendApplyItem>().GetGuid();
        transform.parent.parent.GetComponent<UIFriendApplyContainer>().m_delegateRefuse(guid);
    }
    void OnAgree(GameObject obj)
    {
        Debug.Log("Agree the friend(Guid):" + obj.transform.parent.GetComponent<UIFriendApplyItem>().GetGuid());
        Guid guid = obj.transform.parent.GetComponent<UIFriendApplyItem>().GetGuid();
        transform.parent.parent.GetComponent<UIFriendApplyContainer>().m_delegateAgree(guid);
    }

    public void SetData(FriendData data)
    {
        // Sprite names are built from the ids. For example, head icon 12 gives "icon_12" and job 3
        // gives "jobicon_3".
        m_HeadIcon.spriteName = "icon_" + data.m_HeadIcon.ToString();
        m_Job.spriteName = "jobicon_" + data.m_Job.ToString();
        m_RoleName.text = data.m_RoleName;
        m_RoleLvl.text = data.m_RoleLvl.ToString();
        // The quality index is padded to two digits, so 5 gives "uibox_quality05".
        m_Quality.spriteName = "uibox_quality" + UILogicHelper.GetPartnerQuality(data.m_RoleColor).ToString("00");//颜色品质
        m_Guid = data.m_Guid;
    }
}
