/*
 * Inspector-wired references for a charge popup: close and go-to buttons, a rate object and a time
 * label.
 */
using UnityEngine;
 
public class UIMultChargeComponent : MonoBehaviour
{
    public UIEventListener btn_Close;
    public UIEventListener btn_Goto;
    public GameObject m_rate;
    public UILabel text_time;
}
