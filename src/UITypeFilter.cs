/*
 * Unity component that stores a numeric filter type and a name, and shows the name on a label when
 * it is set.
 */
using UnityEngine;

public class UITypeFilter : MonoBehaviour{
	public uint m_FilterType = 0;
	public string m_FilterName;
	public UILabel m_bFilterName;

	/// <summary>
	/// Hides object.GetType when called through a UITypeFilter reference, and returns the stored
	/// uint instead.
	/// </summary>
	public uint 	GetType(){
		return m_FilterType;
	}
	public void 	SetType(uint type){
		m_FilterType = type;
	}
	public void		SetName(string name){
		// The label is updated before the stored field, so the label must be assigned first.
		m_bFilterName.text = name;
		m_FilterName = name;
	}
	public string	GetName(){
		return m_FilterName;
	}
}
