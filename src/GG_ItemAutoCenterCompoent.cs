/*
 * Lays out the active items of a row so they are centred on local x zero. The items sit at an even
 * spacing, measured once from their starting positions. Start collects the direct children when no
 * items were assigned, then runs the layout, which can also be rerun from the context menu.
 */
using UnityEngine;

public class GG_ItemAutoCenterCompoent : MonoBehaviour {
	public GameObject[] m_item;
	// Use this for initialization
	void Start () {
		if (m_item.Length == 0) {
			// This fills the array with every direct child in transform order, active or not.
			int allCount = transform.GetChildCount ();
			m_item = new GameObject[allCount];
			int i = 0;
			foreach(Transform tChild in transform)
			{
				m_item[i] = tChild.gameObject;
				++ i;
				if (i == allCount) {
					break;
				}
			}
		}
		ReCheckItempostion ();
	}

	/// <summary>
	/// Zero means the spacing has not been measured yet. Once measured it is reused, so later moves
	/// of the items do not change the spacing.
	/// </summary>
	private float distance;
	[ContextMenu("Execute")]
	public void ReCheckItempostion()
	{
		if (m_item == null || m_item.Length == 0) {
			return;
		}
		distance = (distance == 0)?TogetherMindistance() : distance;
		int allCount = 0;
		for(int i = 0;i < m_item.Length;i++)
		{
			if(m_item[i].activeInHierarchy)
			{
				allCount ++;
			}
		}
		// With 3 active items and a spacing of 100, the offset is -1.5*100+50 = -100, so the items
		// go to -100, 0 and 100. Two items go to -50 and 50.
		float posOffset = (allCount == 1)?(0):(-(float)(allCount) / 2 * distance + distance / 2);
		int j = 0;
		int index = 0;
		for(;j < m_item.Length;++ j)
		{
			if(m_item[j].activeInHierarchy)
			{
				// Only x is laid out; y is kept and z is set to 0. Inactive items keep their
				// positions and take up no slot.
				m_item[j].transform.localPosition = new Vector3(posOffset + distance * index,m_item[j].transform.localPosition.y,0);
				++ index;
			}
		
		}


	}

	/// <summary>
	/// Returns the smallest distance between neighbours in array order, inactive items included,
	/// measured on all three axes. With fewer than two items it returns 0, so the spacing is
	/// re-measured on each call and every item lands at x 0.
	/// </summary>
	private float TogetherMindistance()
	{
		if (m_item.Length < 2) {
			return 0;
		}
		float fresult = Vector3.Distance(m_item[0].transform.localPosition,m_item[1].transform.localPosition);
		for(int i = 2;i < m_item.Length;i ++)
		{
			float l = Vector3.Distance(m_item[i - 1].transform.localPosition,m_item[i].transform.localPosition);
			fresult = (fresult <= l)? fresult : l;
		}
		return fresult;
	}
}
