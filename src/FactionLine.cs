/*
 * Holds inspector references for one faction search row: icon, name, id, description, join label
 * and join listener.
 */
using UnityEngine;

public class FactionLine : MonoBehaviour {
	public UISprite m_facIcon;
	public UILabel m_facName;
	public UILabel m_facId;
	public UILabel m_facDesc;
	public UILabel m_joinLab;
	public UIEventListener m_btnJoin;
}
