/*
 * Holds inspector-set references to an array of UIEquipItem slots and to four pairs of title and
 * value labels, with no behavior of its own.
 */
using UnityEngine;

public class UIPartnerEquip : MonoBehaviour 
{
    public UIEquipItem[] m_equis;
    public UILabel m_labHpvalue;
    public UILabel m_labAtkvalue;
    public UILabel m_labDefvalue;
    public UILabel m_labMdefvalue;
    public UILabel m_labHptitle;
    public UILabel m_labAtktitle;
    public UILabel m_labDeftitle;
    public UILabel m_labMdeftitle;
}
