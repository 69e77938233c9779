/*
 * Holds four label references for one player's rank row, with no logic.
 */
using UnityEngine;

public class UINewRankComponent : MonoBehaviour
{
    public UILabel myRank = null;
    public UILabel myName = null;
    public UILabel myLevel = null;
    public UILabel myPower = null;
}
