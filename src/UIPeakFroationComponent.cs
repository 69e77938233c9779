/*
 * References for a formation view: a close button and an array of PeakPlayerFormationInfo entries.
 */
using UnityEngine;

public class UIPeakFroationComponent : MonoBehaviour
{
    public UIEventListener m_btnClose = null;
    public PeakPlayerFormationInfo[] m_Froations = null;
}
