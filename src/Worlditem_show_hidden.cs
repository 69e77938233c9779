using UnityEngine;

/// <summary>
/// Reports when a world map item becomes visible or invisible, using its name as id.
/// </summary>
public class Worlditem_show_hidden : MonoBehaviour
{
    public delegate void Add_item(int id);
    public delegate void Remove_item(int id);

    public Add_item add;
    public Remove_item remove;

    /// <summary>
    /// Unity calls this only for an object with a Renderer, and for any camera, the scene view
    /// included. Names that are not integers are ignored.
    /// </summary>
    void OnBecameVisible()
    {
        int id = 0;
        if (int.TryParse(name, out id) && add != null)
        {
            add(id);
        }
    }

    /// <summary>
    /// This mirrors OnBecameVisible, with the same name rule.
    /// </summary>
    void OnBecameInvisible()
    {
        int id = 0;
        if (int.TryParse(name, out id) && remove != null)
        {
            remove(id);
        }
    }
}
