/*
 * Draws a tree-shaped connector from sprites: a trunk half the given height, a horizontal bar of
 * the given width, and nbranch copies of a hidden branch sprite spread evenly along the bar. Child
 * sprites are looked up lazily on the first call. Each call destroys the branches made by the
 * previous call before it builds new ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMergeTree : MonoBehaviour 
{

    private UISprite m_vertical;            //根干
    private UISprite m_vertical_branch;     //枝干
    private UISprite m_horizontal;
    private List<GameObject> m_clones;
    private static int LINEWIDTH = 4;

    void Awake()
    {
        Debug.Log("init Branch");
    }


    public void DrawBranch(int len_v, int len_h,int nbranch)
    {
        Debug.Log("DrawBranch");
        Debug.Log("width:" + len_h + "height:" + len_v + "nums of branch:" + nbranch);
        if (m_vertical == null)
        {
            m_vertical = transform.Find("vertical").GetComponent<UISprite>();
        }
        if (m_vertical_branch == null)
        {
            m_vertical_branch = transform.Find("branch/vertical_branch").GetComponent<UISprite>();
        }
        if (m_horizontal == null)
        {
            m_horizontal = transform.Find("horizontal").GetComponent<UISprite>();
        }

        NGUITools.SetActive(m_vertical_branch.gameObject, false);

        if (m_clones == null)
        {
            m_clones = new List<GameObject>();
        }

        foreach (GameObject obj in m_clones)
        {
            Destroy(obj);
        }
        m_clones.Clear();

        transform.localScale = new Vector3(1f,1f,1f);

        
        // Integer halving splits len_v between trunk and branches: len_v 80 gives 40 to each, with
        // the trunk centred at y 20 and the branches at y -20.
        int verticalheight = len_v / 2;
        m_vertical.SetDimensions(verticalheight, LINEWIDTH);
        m_vertical.transform.localPosition = new Vector3(0, verticalheight / 2, 0);            //主干之间位移
        m_horizontal.SetDimensions(len_h, LINEWIDTH);

        GameObject go;
        // Branches span the bar from -len_h/2 to +len_h/2: len_h 200 with 3 branches gives spacing
        // 100 and x positions of -100, 0 and 100. A single branch gets spacing 0 and sits at the
        // left end, and 0 branches draw none.
        int dis = nbranch > 1? len_h / (nbranch-1): 0;                              //间距
        for(int i = 0; i < nbranch; i++)
        {
            go = Instantiate(m_vertical_branch.gameObject) as GameObject;
            go.GetComponent<UISprite>().SetDimensions(verticalheight, LINEWIDTH);
            go.transform.parent = transform.Find("branch").transform;
            go.transform.localScale = new Vector3(1f,1f,1f);
            go.transform.localPosition = new Vector3(-len_h/2 + i*dis,-verticalheight/2,0); //初始化位置
            NGUITools.SetActive(go, true);                        
            m_clones.Add(go);
        }
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
