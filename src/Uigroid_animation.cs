/*
 * Arranges a UIGrid's children into a single column, ordered by name, so that inactive children
 * leave no gaps. reposition_in_prant animates each active child: children near their slot ease in
 * with a SpringPosition, while children far from it start off to the right and slide in after half
 * a second. reposition_2 places children instantly and then springs the m_gundong panel to the
 * height chosen by m_offset. Awake has to run before reposition_2, because reposition_2 uses m_sp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Uigroid_animation : MonoBehaviour {
    /// <summary>
    /// 整体偏移量
    /// </summary>
    public enum offset { GIFT = 32, MISSION = 216, }
    /// <summary>
    /// The enum value is cast to int and used as the panel's target y in reposition_2.
    /// </summary>
    public offset m_offset = offset.GIFT;
    public GameObject m_gundong;
    public float m_offset1;
    Hashtable old_list = new Hashtable();
    private UIGrid grid;
    private List<string> m_list_name;
    SpringPanel m_sp;

    /// <summary>
    /// 需要父物体重新定位
    /// </summary>
    public void reposition_in_prant() {
        grid = GetComponent<UIGrid>();
        List<Transform> list = new List<Transform>();
        for (int i = 0, imax = transform.GetChildCount(); i < imax; ++i) {
            list.Add(transform.GetChild(i));
        }
        list.Sort(SortByName);
        // Counts the inactive children seen so far; each one moves every later active child up one
        // row.
        int roundUpNum = 0;                                           //---向上修正数
        for (int i = 0; i < list.Count; ++i) {
            Transform t = list[i];
            if (!t.gameObject.activeInHierarchy) {
                roundUpNum++;                              //---向上修正
            } else {
                // Example: cellHeight 100, i 3 and one inactive child before it give a target y of
                // -200. A child at -320 is within 150 of it and springs there; a child at -400
                // slides in from the right.
                if (Mathf.Abs(-(i - roundUpNum) * grid.cellHeight - t.localPosition.y) <= 1.5 * grid.cellHeight) {
                    // A child already exactly at its target gets no spring.
                    if (t.localPosition.y == -(i - roundUpNum) * grid.cellHeight) {
                        continue;
                    }
                    SpringPosition spring = t.GetComponent<SpringPosition>();
                    if (spring == null) {
                        spring = t.gameObject.AddComponent<SpringPosition>();
                    }
                    spring.target = new Vector3(0, -(i - roundUpNum) * grid.cellHeight, 0);
                    spring.strength = 20;
                    spring.enabled = true;
                } else {
                    StartCoroutine(Right_tocenter(t, -(i - roundUpNum) * grid.cellHeight));
                }
            }
        }
    }
    /// <summary>
    /// 从右往左移进来的
    /// </summary>
    /// <param name="_t">_t.</param>
    /// <param name="_height">_height.</param>
    IEnumerator Right_tocenter(Transform _t, float _height) {
        // Starts the child off to the right at its final height, then waits half a second before
        // springing it to x 0.
        _t.transform.localPosition = new Vector3(1300, _height, 0);
        yield return new WaitForSeconds(0.5f);
        SpringPosition _sp = _t.GetComponent<SpringPosition>();
        if (_sp == null) {
            _sp = _t.gameObject.AddComponent<SpringPosition>();
        }
        _sp.target = new Vector3(0, _height, 0);
        _sp.strength = 20;
        _sp.enabled = true;
    }
    /// <summary>
    /// 在一个panel中重新定位，子物体x固定0
    /// </summary>
    public void reposition_2() {
        Debug.Log("reposition_2");
        grid = GetComponent<UIGrid>();
        List<Transform> list = new List<Transform>();
        for (int i = 0, imax = transform.GetChildCount(); i < imax; ++i) {
            list.Add(transform.GetChild(i));
        }
        list.Sort(SortByName);
        int roundUpNum = 0;                                           //---向上修正数
        for (int i = 0; i < list.Count; ++i) {
            Transform t = list[i];
            if (!t.gameObject.activeInHierarchy) {
                roundUpNum++;                              //---向上修正
            } else {
                t.transform.localPosition = new Vector3(0, -(i - roundUpNum) * grid.cellHeight, 0);
                // Relies on m_sp from Awake. The same target is set again for each active child.
                m_sp.target = new Vector3(0, ((int)m_offset), 0);
                m_sp.enabled = true;
            }
        }
    }
    #region new 

    void Awake() {
        // Reuses an existing SpringPanel on m_gundong or adds one, so m_gundong must be assigned
        // before Awake runs.
        m_sp = m_gundong.GetComponent<SpringPanel>();
        if (m_sp == null) {
            m_sp = m_gundong.AddComponent<SpringPanel>();
        }
    }
    #endregion	

    /// <summary>
    /// 子对象按名字排序
    /// </summary>
    /// <param name="a">第一个子对象</param>
    /// <param name="b">第二个子对象</param>
    public static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }
}
