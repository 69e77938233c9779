/*
 * Holds two scrollable lists, left and right, each with a looping scroll, scroll view and grid.
 */
using UnityEngine;

public class UIWeeklyGoalComponent : MonoBehaviour
{

    public LoopScrollView_ZX m_leftLoopScroll;
    public UIScrollView m_leftUIScroll;
    public UIGrid m_leftGrid;

    public LoopScrollView_ZX m_rightLoopScroll;
    public UIScrollView m_rightUIScroll;
    public UIGrid m_rightGrid;
}
