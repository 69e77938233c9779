/*
 * Plays a named clip on the Animation component of one direct child, picked by its index among the
 * children.
 */
using UnityEngine;

public class CGEventHelper : MonoBehaviour {

	public void PlayAnimation(int nGameObjIndex, string strAnimName)
	{
		transform.GetChild(nGameObjIndex).GetComponent<Animation>().Play(strAnimName);
	}

}
