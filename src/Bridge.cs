/*
 * Forwards each string passed to Going on to the BUA handler, if one is set.
 */
using UnityEngine;

public class Bridge : MonoBehaviour
{
    public void Going(string _s)
    {
        if (BUA != null)
        {
            BUA(_s);
        }
    }
    public delegate void BridgeUA(string _s);
    public BridgeUA BUA = null;
}
