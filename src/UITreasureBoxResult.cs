/*
 * Reveals one or ten drawn items one after another. On the first update it starts a coroutine
 * chain: after 0.2 s it calls the owner's init delegate, and after another 0.2 s it sets b_Show.
 * Each time OnUpdate sees b_Show it starts Reshow, which reveals the next cell. Cells report back
 * through ShowButton when their entrance tween ends, and the retry, cost and OK controls appear
 * once every cell has reported.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITreasureBoxResult : UIMaster
{
    public delegate void delegateInitData();


    #region monoBehaviour	property
    public UIButton m_btnOK;
    public UIButton m_btnRetry;

    public UILabel m_textCost;

    public GameObject m_iconZuanShiCost;
	public GameObject m_iconQiDaoCost;

    public UITreasureBoxItem[] m_TreasureBoxItems_Ten;
    public UITreasureBoxItem m_TreasureBoxItem_Only;
    public UILabel m_title;

    /// <summary>
    /// Starts true so the first OnUpdate starts InitData exactly once.
    /// </summary>
    private bool b_init= true;
    /// <summary>
    /// Index of the next ten-item cell to reveal.
    /// </summary>
    private int _index;
    /// <summary>
    /// How many cells have reported through ShowButton in this round.
    /// </summary>
    private int count;

    /// <summary>
    /// Set to request the next reveal; OnUpdate clears it and starts Reshow.
    /// </summary>
    private bool b_Show;

    private List<UITreasureBoxItem.TreasureBoxItemData> _ReshowDatas;

    public GameObject[] m_qualityEffect;
    public UITreasureBoxItem.delegateShowModel m_delegateShowModel;
    public delegateInitData m_delegateInitData;
    public GameObject m_Contains;

    private List<GameObject> m_clones = new List<GameObject>();
    private float m_fShowStarBeginTime = float.MaxValue;
    #endregion monoBehaviour	function

    #region overrided method
    protected override void OnAwake()
    {
        if (m_clones != null)
        {
            foreach (GameObject obj in m_clones)
            {
                GameObject.Destroy(obj);
            }
        }
    }
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }
    /// <summary>
    /// Expects the OK callback at index 0 and the retry callback at index 1.
    /// </summary>
    protected override void OnShow(params object[] _args )
    {
        EventDelegate.Add(m_btnOK.onClick, (EventDelegate.Callback)_args[0]);
        EventDelegate.Add(m_btnRetry.onClick, (EventDelegate.Callback)_args[1]);
    }
    protected override void OnReShow()
    {

    }
    protected override void OnBeginDestroy()
    {
    }
    protected override void OnUpdate()
    {
        if (b_init)
        {
            b_init = false;
            StartCoroutine("InitData");
        }
        if(b_Show)
        {
            b_Show = false;
            // Checked here as well, so a request after the last item starts no coroutine.
            if (_index < _ReshowDatas.Count)
                StartCoroutine("Reshow");
        }
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    #endregion overrided method

    #region Method

    /// <summary>
    /// Gold types show m_iconQiDaoCost and diamond types show m_iconZuanShiCost, hiding the other;
    /// single and ten draws differ only in the retry text, and the retry button needs a child named
    /// "Label" with a UILabel.
    /// </summary>
    public void SetCost(string _costStr, UITreasureBoxComponent.EBoxType _type ,string m_strDesc)
    {

        switch (_type)
        {
            case UITreasureBoxComponent.EBoxType.Gold_One:
                NGUITools.SetActive(this.m_iconZuanShiCost, false);
			    NGUITools.SetActive(this.m_iconQiDaoCost, true);
                m_textCost.text = _costStr;
                m_title.text = m_strDesc;
                m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_ONE");
                break;
            case UITreasureBoxComponent.EBoxType.Gold_Ten:
                NGUITools.SetActive(this.m_iconZuanShiCost, false);
			    NGUITools.SetActive(this.m_iconQiDaoCost, true);
                m_textCost.text = _costStr;
                m_title.text = m_strDesc;
                m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_TEN");
                break;
            case UITreasureBoxComponent.EBoxType.Diamond_One:
                NGUITools.SetActive(this.m_iconZuanShiCost, true);
                NGUITools.SetActive(this.m_iconQiDaoCost, false);
                m_textCost.text = _costStr;
                m_title.text = m_strDesc;
                m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_ONE");
                break;
            case UITreasureBoxComponent.EBoxType.Diamond_Ten:
                NGUITools.SetActive(this.m_iconZuanShiCost, true);
                NGUITools.SetActive(this.m_iconQiDaoCost, false);
                m_textCost.text = _costStr;
                m_title.text = m_strDesc;
                m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_TEN");
                break;
            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    public void SetTenItemData(List<UITreasureBoxItem.TreasureBoxItemData> _datas, UITreasureBoxItem.delegateShowTips m_delegaeShowTips)
    {
        _ReshowDatas = _datas;
        // More than one item fills the ten-item cells, so m_TreasureBoxItems_Ten needs at least as
        // many entries as the list; otherwise only the first item goes to the single cell, and an
        // empty list throws at _datas[0].
        if (_datas.Count > 1)
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                m_TreasureBoxItems_Ten[i].SetItemData(_datas[i]);
                // Delegates are copied into the cells here, so m_delegateShowModel must be set
                // before this call; reassigning it later does not reach the cells.
                m_TreasureBoxItems_Ten[i].m_delegateShowModel = m_delegateShowModel;
                m_TreasureBoxItems_Ten[i].m_delegateAddEffect = AddEffect;
                m_TreasureBoxItems_Ten[i].m_delegateShowButton = ShowButton;
                m_TreasureBoxItems_Ten[i].m_delegateShowTips = m_delegaeShowTips;
            }
        }
        else
        {
          
                m_TreasureBoxItem_Only.SetItemData(_datas[0]);
                m_TreasureBoxItem_Only.m_delegateAddEffect = AddEffect;
                m_TreasureBoxItem_Only.m_delegateShowButton = ShowButton;
                m_TreasureBoxItem_Only.m_delegateShowModel = m_delegateShowModel;
                m_TreasureBoxItem_Only.m_delegateShowTips = m_delegaeShowTips;
            
        }
    }
  
    /// <summary>
    /// The init delegate must have called SetTenItemData before SetShowBool fires, since OnUpdate
    /// then reads _ReshowDatas.Count.
    /// </summary>
    private IEnumerator InitData()
    {
        yield return new WaitForSeconds(0.2f);
        m_delegateInitData();
        StartCoroutine("SetShowBool");
    }

    private IEnumerator SetShowBool()
    {
        yield return new WaitForSeconds(0.2f);
        b_Show = true;
   
    }

    /// <summary>
    /// Each reveal waits 0.2 s, so ten plain items appear about 0.2 s apart, plus the frame
    /// OnUpdate needs to see b_Show.
    /// </summary>
    private IEnumerator Reshow()
    {
        yield return new WaitForSeconds(0.2f);

        if (_ReshowDatas.Count > 1)
        {
            NGUITools.SetActive(m_TreasureBoxItems_Ten[_index].gameObject, true);
            m_TreasureBoxItems_Ten[_index].PlayTween(true);
            // Setting b_Show queues the next reveal at once; plain partners, and partner
            // containers with a count of 7, 18 or 30, leave it false, so the chain waits for
            // CloseModel.
            switch (_ReshowDatas[_index].m_itemtype)
            {
                case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER:
                    break;
                case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_PARTNER_CONTAINER://包含法宝碎片
                    switch (_ReshowDatas[_index].m_num)
                    {
                        case 7://判断是玩家碎片，还是法宝碎片
                        case 18:
                        case 30:
                            break;
                        default: b_Show = true; break;//直接播出动画
                    }
                    break;
                case (int)GM_Example.Item.ENUM_ITEMTYPE.ENUM_ITEMTYPE_MOUNT:
                    b_Show = true;
                    break;
                default:
                    b_Show = true;
                    break;
            }
            if (_index < _ReshowDatas.Count)
                _index ++;
            // Once the last cell is shown, any request set above is cancelled.
            if (_index >= _ReshowDatas.Count)
                b_Show = false ;
        }
        else
        {

            NGUITools.SetActive(m_TreasureBoxItem_Only.gameObject, true);
            m_TreasureBoxItem_Only.PlayTween(true);
            // A single item is revealed once and never requests another.
            b_Show = false;
           
        }
    }
    private void AddEffect(GameObject obj, uint color)
    {
        // The effect is picked by quality minus 3, so quality 4 selects m_qualityEffect[1]; as a
        // uint, a quality below 3 wraps around and falls out of range.
        UnityEngine.GameObject go = Instantiate(m_qualityEffect[color - 3]) as GameObject;
        go.transform.parent = obj.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(0, 0, 0);

        m_clones.Add(go);

        NGUITools.SetActive(go, true);
    }
    

    /// <summary>
    /// 设置为显示下一个
    /// </summary>
    public void CloseModel()
    {
        // Resumes a reveal chain paused on a partner item; after the last item it rewinds _index
        // to 0 instead.
        if (_ReshowDatas.Count > 1 && _index < _ReshowDatas.Count)
            b_Show = true;
        if (_index >= _ReshowDatas.Count)
            _index = 0;
    }

    public void ShowButton()
    {
        // With ten items the controls wait for the tenth call, and calls 1 to 9 return early; a
        // single item shows them on its first call. count then goes back to 0 for the next round.
        if (_ReshowDatas.Count > 1)
        {
            count++;
            if (count < _ReshowDatas.Count)
                return;
        }
        count = 0;
        NGUITools.SetActive(m_btnRetry.gameObject, true);
        NGUITools.SetActive(m_iconZuanShiCost.transform.parent.gameObject, true);
        NGUITools.SetActive(m_btnOK.gameObject, true);
    }
    #endregion Method
}
