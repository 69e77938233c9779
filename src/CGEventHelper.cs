using UnityEngine;

public class CGEventHelper : MonoBehaviour {

	/// <summary>
	/// Accepts a request to play an animation and currently does nothing with it.
	/// </summary>
	public void PlayAnimation(int nGameObjIndex, string strAnimName)
	{
	}

}
