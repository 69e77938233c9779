/*
 * Lists totems from a data list as cloned rows in a scrolling grid. OnShow reads its arguments by
 * position: _args[1] is the list, _args[3] the replace-button handler, _args[6] that button's
 * text, _args[2] the close handler and _args[8] the press handler for each row icon. SetListData
 * destroys the previous rows before cloning new ones. On close, the CloseCallback in _args[0] is
 * called with false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UITotem_EquipComponent : UIMaster
{
    class CItem
    {
        /// <summary>
        /// 图标
        /// </summary>
        public UIIconComponent m_icon;

        /// <summary>
        /// 名称标签
        /// </summary>
        public UILabel m_name;

        /// <summary>
        /// 等级标签
        /// </summary>
        public UILabel m_lv;

        /// <summary>
        /// 按钮
        /// </summary>
        public UIButton m_button;

        /// <summary>
        /// 按钮标签
        /// </summary>
        public UILabel m_buttonLabel;

        /// <summary>
        /// 经验条
        /// </summary>
        public UISlider m_expBar;

        /// <summary>
        /// 经验条标签
        /// </summary>
        public UILabel m_expLabel;

        public UILabel m_tips;

    }

    public GameObject m_item;

    private CItem[] m_bag = new CItem[5];

    /// <summary>
    /// 当前正在操作的列表
    /// </summary>
    public List<GameObject> m_clones = new List<GameObject>();

    private string m_btnLable = string.Empty;

    public UILabel m_Title;

    public UIGrid m_scroll;
    public UIButton m_btnClose;

    #region 继承接口
    protected override void OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        SetActive(true);
        List<UITotemComponent.CTotemData> _data = (List<UITotemComponent.CTotemData>)_args[1];
        SetListData(_data);
        for (int i = 0; i < m_clones.Count; i++)
        {
            // Rows were just rebuilt by SetListData, so each row's btn_replace gets this handler
            // once; all rows share it.
            EventDelegate.Add(m_clones[i].transform.Find("btn_replace").GetComponent<UIButton>().onClick, (EventDelegate.Callback)_args[3]);
            m_clones[i].transform.Find("btn_replace/Label").GetComponent<UILabel>().text = (string)_args[6];
        }
        //按钮事件;
        EventDelegate.Add(m_btnClose.onClick, (EventDelegate.Callback)_args[2]);

        //为通灵埋入长按启动矿石卡界面显示
        for (int i = 0; i < m_clones.Count; i++)
        {
            GameObject go = m_clones[i].transform.Find("Icon_kuang").gameObject;
            // Adds a listener when the row icon lacks one; assigning onPress replaces any earlier
            // press handler.
            if (go.GetComponent<UIEventListener>() == null)
            {
                go.gameObject.AddComponent<UIEventListener>();
            }
            UIEventListener _onLongPressIcon = go.GetComponent<UIEventListener>();
            _onLongPressIcon.onPress = (UIEventListener.BoolDelegate)_args[8];
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {


    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        //调用关闭后的回调;
        UIMaster.CloseCallback EndFunc = (UIMaster.CloseCallback)_args[0];
        EndFunc(false);
    }
    #endregion
    private void SetCurrent(UITotemComponent.CTotemData _data)
    {

    }
    private void SetListData(List<UITotemComponent.CTotemData> _data)
    {
        // Old rows are destroyed before rebuilding, so no row carries over between shows.
        foreach (GameObject _old in m_clones)
        {
            NGUITools.Destroy(_old);
        }
        m_clones.Clear();
        for (int i = 0; i < _data.Count; i++)
        {   //clone出一个背包item
            GameObject _clone = (GameObject)Instantiate(m_item);

            m_clones.Add(_clone);

            _clone.name = i.ToString();
            _clone.transform.parent = m_scroll.transform;
            _clone.transform.localPosition = new Vector3(0f, 0f, 0f);
            _clone.transform.localScale = new Vector3(1, 1, 1);
            // Each row's qihun child is shown only when the totem's m_bActiveQiHun is set.
            NGUITools.SetActive(_clone.transform.Find("qihun").gameObject, _data[i].m_bActiveQiHun);
            _clone.transform.Find("Icon_kuang").GetComponent<UIIconComponent>().SetIconData(new CustomData_ZX.IconData(_data[i].m_defineid,
                            _data[i].m_iconId, _data[i].m_quality, CustomData_ZX.EIconType.DEFAULT, _data[i].m_amount, 0), "Lv.");


            _clone.transform.Find("Info/Name").GetComponent<UILabel>().text = _data[i].m_name;
            _clone.transform.Find("Info/Name").GetComponent<UILabel>().color = _data[i].m_fontcolor;
            
            if (_data[i].m_Attr != null)
            {
                for (int j = 0; j < _data[i].m_Attr.Length; j++)
                {
                    // Only desc0 to desc3 exist on a row; attributes past the fourth are skipped,
                    // and desc slots past the attribute count keep the template's state.
                    if (j < 4)//只显示前4条属性;
                    {
                        NGUITools.SetActive(_clone.transform.Find("Info/desc" + j).gameObject, true);
                        _clone.transform.Find("Info/desc" + j).GetComponent<UILabel>().text = _data[i].m_Attr[j];
                    }
                }
            }
            
            NGUITools.SetActive(_clone, true);
        }
        // The template is hidden after cloning so it never shows as an extra row; the clones were
        // each activated above.
        NGUITools.SetActive(m_item, false);
        m_scroll.keepWithinPanel = true;
        m_scroll.Reposition();
        // The grid needs a LoopScrollView_ZX component; its scroll view is reset so the rebuilt
        // list starts from its first row.
        m_scroll.GetComponent<LoopScrollView_ZX>().m_scrollView.ResetPosition();
    }
}
