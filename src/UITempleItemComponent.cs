using UnityEngine;

/// <summary>
/// One temple slot: its button, progress label and name label.
/// </summary>
public class UITempleItemComponent : MonoBehaviour {

    public UIButton m_temple;
    public UILabel m_index;
    public UILabel m_name;

	// Use this for initialization
	void Start () {
	
	}
}
