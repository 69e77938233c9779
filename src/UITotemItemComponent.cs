/*
 * Shows one totem entry and plays attribute-change lines one after another above its icon.
 * SetAttrChangeStr splits a semicolon-separated string into label clones under the icon. Update
 * starts the ShowAttr coroutine whenever bShowAttr is set; each run waits 0.2 seconds, plays the
 * next label and sets the flag again, so the chain stops after the last label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UITotemItemComponent : MonoBehaviour
{
    #region 通灵icon
    public UIIconComponent m_totemIcon;
    #endregion
    #region 通灵条
    public UISlider m_expBar;
    #endregion
    #region 通灵描述
    public UILabel m_expText;
    #endregion
    #region 金币消耗
    public UILabel m_gold;
    #endregion
    #region 等级
    public UILabel m_lv;
    #endregion
    #region 名称
    public UILabel m_name;
    #endregion
    #region Tips
    public UILabel m_Tips;
    #endregion
    #region 加号
    public UISprite m_add;
    #endregion 
    #region m_sprBg
    public UISprite m_sprBg;
    #endregion
    #region m_sprQuality
    public UISprite m_sprQuality;
    #endregion
    #region 育灵按钮
    public GameObject m_add_kzb;
    public GameObject m_add_no_kzb;
    #endregion
    #region 访灵按钮
    public GameObject m_info;
    #endregion
    #region 对齐对象
    public UIEventListener m_item;
    #endregion
    #region m_highlight
    public GameObject m_highlight;
    #endregion
    #region 逐个属性显示标签
    public GameObject m_textAttr;
    /// <summary>
    /// Labels of the current attribute string in display order; _index is the next one to play.
    /// </summary>
    private List<GameObject> m_clones = new List<GameObject>();
    //属性显示相关
    private int _index = 0;
    /// <summary>
    /// Set when the next ShowAttr step may start; Update clears it before starting the coroutine,
    /// so each setting starts one step.
    /// </summary>
    private bool bShowAttr = true;
    #endregion
    void Awake()
    {

    }
    /// <summary>
    /// 逐条显示通灵属性
    /// </summary>
    /// <param name="str"></param>
    public void SetAttrChangeStr(string str)
    {
        CleanClones();//先清空之前的标签
        // E.g. "A;B" makes two labels; an empty string still makes one label with empty text.
        string[] attrstr = str.Split(';');
        for (int i = 0; i < attrstr.Length; i++)
        {
            GameObject attrObj = (GameObject)Instantiate(m_textAttr);
            attrObj.transform.parent = m_totemIcon.transform;
            attrObj.transform.localScale = new Vector3(1, 1, 1);
            // All clones start at the same point, 50 units below the icon.
            attrObj.transform.localPosition = new Vector3(0, -50, 0);
            attrObj.GetComponent<UILabel>().text = attrstr[i];
            m_clones.Add(attrObj);

        }
        if (m_clones != null && m_clones.Count > 0)
        {
            // A chain still waiting is stopped, so only the new one advances the labels.
            StopCoroutine("ShowAttr");
            // Restarts the chain from the first label.
            _index = 0;
            bShowAttr = true;
        }
    }
    /// <summary>
    /// 清空通灵标签
    /// </summary>
    private void CleanClones()
    {
        if (m_clones != null && m_clones.Count > 0)
        {
            foreach (GameObject clone in m_clones)
            {
                // Clones are destroyed, not pooled, so each string builds fresh labels.
                Destroy(clone);
            }
            m_clones.Clear();
        }
    }
    /// <summary>
    /// 逐条开启显示属性变化
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowAttr()
    {

        yield return new WaitForSeconds(0.2f);
        if (_index < m_clones.Count)
        {
            // Each clone needs UITweener, TweenPosition and TweenAlpha components; they are
            // rewound before playing so a label always plays from its start.
            m_clones[_index].GetComponent<UITweener>().tweenGroup = 1;
            m_clones[_index].GetComponent<UITweener>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenPosition>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenAlpha>().ResetToBeginning();
            m_clones[_index].GetComponent<UITweener>().Play(true);

            NGUITools.SetActive(m_clones[_index].gameObject, true);
            _index++;
            bShowAttr = true;
        }
        else
        {
            // No labels left: the flag stays false and Update starts nothing more until
            // SetAttrChangeStr sets it again.
            bShowAttr = false;
        }
    }
    /// <summary>
    /// 循环逐条显示通灵
    /// </summary>
    void Update()
    {
        if (bShowAttr)
        {
            bShowAttr = false;
            StartCoroutine("ShowAttr");
        }
    }
}
