using UnityEngine;

/// <summary>
/// The main menu's message list (UIMainMenuComponent.messageList); nothing calls into it.
/// </summary>
public class UITextList_LJ : MonoBehaviour
{
}
