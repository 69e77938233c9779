/*
 * Holds the sign-in label and grid, and builds the sign-in rows by handing the total count
 * straight to that grid's AddGridItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignUIObjects : MonoBehaviour {

	public UILabel m_signLabel;
	public UIActivitySineGrid m_activitySineGrid;
	
	/// <summary>
	/// 设置签到消息列表
	/// </summary>
	/// <param name="totalNum">签到总次数.</param>
	public List<UIActivitySineItem> SetSignMessageGridList(int totalNum)
	{
		return m_activitySineGrid.AddGridItem(totalNum);
	}
}
