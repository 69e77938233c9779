/*
 * Holds the scroll view, grid and looping scroll view for one list.
 */
using UnityEngine;

public class UIHalfBuyComponent : MonoBehaviour
{
    public UIScrollView m_scrollView;
    public UIGrid m_grid;


    public LoopScrollView_ZX m_loopScrollView;

}
