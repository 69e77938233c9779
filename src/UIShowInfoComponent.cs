/*
 * Shows another player's profile: a four-slot formation, battle force, union, name and VIP.
 * Callers build a DetailData and pass it to SetUIData, and call Init to wire the add-friend, mask
 * and send-message clicks. Every UIMaster lifecycle hook is empty except OnClose, which calls the
 * CloseCallback passed as its first argument with false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

 
public class UIShowInfoComponent : UIMaster
{
    /// <summary>
    /// Snapshot of the player being shown. SetUIData copies m_guid onto the component.
    /// </summary>
    public class DetailData
    {
        public List<CustomData_ZX.IconData> m_FormationDatas;
        public uint m_TotalBattleForce;
        public string m_UnionName;
        public Guid m_guid;
        public string m_name;
        public uint m_vip;

        #region ConStructor
        public DetailData(
            List<CustomData_ZX.IconData> _FormationDatas,
            uint _TotalBattleForce,
            string _UnionName,
            Guid _guid,
            string _name,
            uint _vip)
        {
            m_FormationDatas = _FormationDatas;
            m_TotalBattleForce = _TotalBattleForce;
            m_UnionName = _UnionName;
            m_guid = _guid;
            m_name = _name;
            m_vip = _vip;
        }
        #endregion
    }

    public UIIconComponent[] m_BattleFormation;
    public UIIconComponent m_PlayerFormation;

    public UILabel m_TotalBattleForce;
    public GameObject[] spts;
    public UILabel m_TotalBattleForcePre;

    public UILabel m_UnionName;
    public UILabel m_UnionNamePre;

    public UILabel m_Title;
    public UILabel m_SubTitle;

    public UILabel m_PlayerName;
    public UILabel m_PlayerVip;
    public UILabel m_labPlayerId;
    public UILabel m_labPlayerIdNum;
    public GameObject m_btnSendMessage;
    public GameObject m_btnAddFriend;
    public GameObject m_mask;


  
   
    public Guid m_guid = Guid.Empty;

    protected override void OnAwake()
    {
       
    }

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// Requires _args[0] to be a CloseCallback; an empty or differently typed argument list throws.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Argument order is fixed: add-friend, then mask, then send-message. Each must be a
    /// UIEventListener.VoidDelegate.
    /// </summary>
    public void Init(params object[] _args)
    {
        m_btnAddFriend.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        m_mask.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];
        m_btnSendMessage.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];
    }

    /// <summary>
    /// Fills slots 0 to 3. For example, with two formation entries, slots 0 and 1 show icons and
    /// slots 2 and 3 show their placeholders in spts. m_BattleFormation and spts each need at least
    /// four elements. A null or empty formation leaves the slots and the player icon as they were;
    /// otherwise the player icon shows entry 0.
    /// </summary>
    public void SetUIData(DetailData data)
    {

        if(data.m_FormationDatas != null && data.m_FormationDatas.Count !=0)
        {
            for(int i=0;i<4;i++)
            {
                if (i < data.m_FormationDatas.Count)
                {
                    m_BattleFormation[i].gameObject.SetActive(true);
                    spts[i].SetActive(false);
                    
                    m_BattleFormation[i].SetIconData(data.m_FormationDatas[i],"Lv.");
                    
                }
                else
                {
                    spts[i].SetActive(true);
                    m_BattleFormation[i].gameObject.SetActive(false);
                }
            }
            m_PlayerFormation.SetIconData(data.m_FormationDatas[0],"Lv.");
        }
        m_TotalBattleForce.text = data.m_TotalBattleForce.ToString();
        m_UnionName.text = data.m_UnionName;
        m_guid = data.m_guid;
        m_PlayerName.text = data.m_name;
      
        // For example, vip 3 shows "vip3".
        m_PlayerVip.text = "vip" + data.m_vip;      
    }
}
