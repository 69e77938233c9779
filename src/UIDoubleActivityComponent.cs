/*
 * Holds the inspector-set go button and name, open-time and description labels.
 */
using UnityEngine;

public class UIDoubleActivityComponent : MonoBehaviour
{
    public UIEventListener m_btnGo;
    public UILabel m_activityName;
    public UILabel m_openTime;
    public UILabel m_activityDesc;
}
