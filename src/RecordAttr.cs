/*
 * Holds the description and attribute labels of one attribute row.
 */
using UnityEngine;


public class RecordAttr : MonoBehaviour
{
    public UILabel m_labDesc;
    public UILabel m_labAttr;
}
