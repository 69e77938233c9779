/*
 * Holds the close button, three sub-views and five click listeners of a record window; no logic
 * runs here.
 */
using UnityEngine;

public class UIHeroRecordComponent : MonoBehaviour
{
    public UIButton btnClose;
    public UIHeroEquip m_heroEquip;
    public HeroRecord m_heroRecord;
    public EquipGongMingComponent m_equipGongMingComponent;
    public UIEventListener m_btnZhanHun;
    public UIEventListener m_btnQiHun;
    public UIEventListener m_btnEquipGm;
    public UIEventListener m_btnShGm;
    public UIEventListener m_btnJingLianGm;
}
