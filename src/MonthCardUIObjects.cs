/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using GM_Example;

public  class MonthCardUIObjects :MonoBehaviour
{

}
