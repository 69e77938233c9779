/*
 * Wraps HUDText_LJ to set an outlined font and to add white floating texts at a position, with an
 * optional critical flag.
 */
using UnityEngine;

public class UIHeadShowComponet : MonoBehaviour 
{
    public HUDText_LJ hudtext;
	void Start () 
    {
	    
	}
    public void SetFont(Font _font)
    {
        hudtext.trueTypeFont = _font;
        hudtext.effect = UILabel.Effect.Outline;
    }
    public void Show(object _str,Vector2 _pos,bool isCri = false)
    {
        hudtext.Add(_str, Color.white, 0,_pos, isCri);
    }
}
