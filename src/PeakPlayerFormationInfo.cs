/*
 * Inspector-wired references for one formation entry: title and power labels plus item slots.
 */
using UnityEngine;

public class PeakPlayerFormationInfo : MonoBehaviour
{
    public UILabel m_labTitle = null;
    public UILabel m_labPower = null;
    public UIBagItem[] m_bagItems = null;
}
