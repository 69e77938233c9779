// Stand-in for Standard Assets' WaterBase: renders nothing.
using UnityEngine;

public class WaterBase : MonoBehaviour
{
}
