/*
 * Holds one login-day entry's selection marker, day label and red point.
 */
using UnityEngine;

public class UILoginDayItemComponent : MonoBehaviour {

    public GameObject m_select;
    public UILabel m_loginDay;

    public GameObject m_redPoint;
}
