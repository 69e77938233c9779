/*
 * Invite panel behaviour that has no fields and an empty Awake.
 */
using UnityEngine;

public class UIInviteComponent : MonoBehaviour
{
    private void Awake()
    {
    }



}
