/*
 * Sits on an NGUI label and, when clicked, resolves a link from the clicked text. It then raises
 * onClick with its own GameObject, so listeners read the url field.
 */
using System.Text.RegularExpressions;
using UnityEngine;


public class OpenMyURLFuncComponent : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    
    public string url = string.Empty;
    public bool isAutoGetUrl = true;
    
    private void OnClick()
    {
        UILabel lbl = GetComponent<UILabel>();
        if (lbl != null)
        {
            url = lbl.GetUrlAtPosition(UICamera.lastHit.point);  
            if (isAutoGetUrl)
            {
                if (url == string.Empty || url == null)
                {
                    Regex regex = new Regex(@"\[url=.*?\]");
                    MatchCollection matches = regex.Matches(lbl.text);
                    foreach (Match m in matches)
                    {
                        if (m.Success)
                        {
                            // Strips the five characters of "[url=" and the closing bracket:
                            // "[url=abc]" has length 9 and yields Substring(5, 3), which is "abc";
                            // with several tags the last one wins.
                            url = m.ToString().Substring(5, m.Length - 6);
                        }
                    }
                }
                
            }           
            if (onClick != null)
            {
                onClick(gameObject);
            }        
        }
    }
}
