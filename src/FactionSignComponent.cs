using UnityEngine;

/// <summary>
/// Holds inspector references for the faction sign-in panel: one progress bar plus arrays of cost
/// sprites, VIP tips, count, description and cost labels, end markers, sign and claim listeners,
/// reward effects and reward state sprites.
/// </summary>
public class FactionSignComponent : MonoBehaviour {
	public UIProgressBar m_progress;
	public UISprite[] m_sprSignCostType;
	public UISprite[] m_sprVipSignTip;
	public UILabel[] m_labSignCounts;
	public UILabel[] m_labSignDescs;
	public UILabel[] m_labSignCosts;
	public UISprite[] m_sprSignEnd;
	public UIEventListener[] m_btnSigns;
	public GameObject[] m_GetRewardEffects;
	public UISprite[] m_sprGetRewardsState;
	public UIEventListener[] m_btnGetRewards;
}
