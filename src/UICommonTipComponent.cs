/*
 * Item tooltip panel built on UIMaster. SetItemData fills the name, price, attributes,
 * description, icon and level from an ItemTipData, sets the description's top offset, flips the
 * background sprites for left or right placement and records the up/down choice. OnStart launches
 * UpdateTipState, which reads that recorded choice once to pick which of the two backgrounds is
 * visible, so the up/down state takes effect only if SetItemData ran before it. OnShow stores the
 * callback that RunDelegateCallBack later invokes, and OnClose passes false to the close callback
 * given in its arguments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICommonTipComponent : UIMaster
{
    public UILabel[] m_Attr = new UILabel[2];
    public UISprite[] m_Bg = new UISprite[2];
    public UILabel m_InfoName;
    public UILabel m_Price;
    public UILabel m_Desc;
    public GameObject m_Icon;
    public GameObject m_Level;
    public GameObject m_Info;
    public GameObject m_Pos;
    EventDelegate.Callback callback;

    ETipStateLR e_stateLR = ETipStateLR.RIGHT;
    ETipStateDU e_stateDU;

    /// <summary>
    /// Plain data carrier for SetItemData; m_Color is a quality index passed to
    /// UILogicHelper.GetQualityColor, and m_Attr is read at indices 0 and 1 when present.
    /// </summary>
    public class ItemTipData
    {
        public string m_Name;
        public string[] m_Attr;
        public string m_Desc;
        public uint m_Color = 1;
        public UITreasureBoxItem.TreasureBoxItemData m_IconData;
        public string m_Price = string.Empty;
        public string m_Lv = string.Empty;
    }
    public enum ETipStateLR
    {
        LEFT,
        RIGHT
    }
    public enum ETipStateDU
    {
        DOWN,
        UP
    }

    protected override void OnAwake()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnShow(params object[] _args)
    {
        callback = (EventDelegate.Callback)_args[0];
    }

    protected override void OnReShow()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override IEnumerator OnStart()
    {
        StartCoroutine(UpdateTipState());
        yield return true;
    }

    public void SetItemData(ItemTipData _data, ETipStateLR _stateLR = ETipStateLR.RIGHT, ETipStateDU _stateDU = ETipStateDU.DOWN)
    {
        if (_data == null) return;

        // The name and its quality color are overwritten only when a non-empty name is given, so
        // an empty name leaves the previous text in place.
        if (m_InfoName != null)
            if (_data.m_Name != null && _data.m_Name != string.Empty)
            {
                m_InfoName.text = _data.m_Name;
                m_InfoName.color = UILogicHelper.GetQualityColor(_data.m_Color);
            }

        if (m_Price != null)
            if (_data.m_Price != null)
            {
                m_Price.text = _data.m_Price;

                // The child named Sprite is shown only when the price parses as an integer: "120"
                // shows it, while non-numeric text or the default empty string hides it.
                int price = 0;
                if (int.TryParse(_data.m_Price, out price))
                    NGUITools.SetActive(m_Price.transform.FindChild("Sprite").gameObject, true);
                else
                    NGUITools.SetActive(m_Price.transform.FindChild("Sprite").gameObject, false);
            }

        if (m_Attr != null)
        {
            // Both attribute labels are filled only when the first entry is non-empty, and the
            // array then needs at least two entries; with attributes the description sits at
            // offset -10, otherwise at 30.
            if (_data.m_Attr != null && _data.m_Attr[0] != string.Empty)
            {
                m_Attr[0].text = _data.m_Attr[0];
                m_Attr[1].text = _data.m_Attr[1];

                if (m_Desc != null)
                {
                    m_Desc.topAnchor.Set(0, -10);
                }
            }
            else
            {
                if (m_Desc != null)
                {
                    m_Desc.topAnchor.Set(0, 30);
                }
            }
        }
        else
        {
            if (m_Desc != null)
            {
                m_Desc.topAnchor.Set(0, 30);
            }
        }

        if (m_Desc != null)
        {
            // This block sets the final description offset whenever m_Desc exists, and it checks
            // only that m_Attr is non-null: for m_Attr {"", ""} with a description, the earlier
            // block sets 30 and this one resets it to -10.
            if (_data.m_Desc != null && _data.m_Desc != string.Empty)
            {
                m_Desc.text = _data.m_Desc;
                if (m_Desc != null)
                {
                    if (_data.m_Attr != null)
                    {
                        m_Desc.topAnchor.Set(0, -10);
                    }
                    else
                    {
                        m_Desc.topAnchor.Set(0, 30);
                    }
                }
            }
            else
            {
                if (m_Desc != null)
                {
                    m_Desc.topAnchor.Set(0, 30);
                }
            }
        }

        // The second background is always flipped vertically relative to the first: LEFT mirrors
        // the first horizontally and the second both ways, RIGHT leaves the first alone and flips
        // the second vertically.
        if (m_Bg[0] != null)
        {
            switch (_stateLR)
            {
                case ETipStateLR.LEFT:
                    m_Bg[0].flip = UISprite.Flip.Horizontally;
                    if (m_Bg[1] != null)
                        m_Bg[1].flip = UISprite.Flip.Both;
                    break;
                case ETipStateLR.RIGHT:
                    m_Bg[0].flip = UISprite.Flip.Nothing;
                    if (m_Bg[1] != null)
                        m_Bg[1].flip = UISprite.Flip.Vertically;
                    break;
            }
        }

        if (m_Icon != null)
            if (_data.m_IconData != null)
                if (m_Icon.GetComponent<UITreasureBoxItem>() != null)
                {
                    m_Icon.GetComponent<UITreasureBoxItem>().SetItemData(_data.m_IconData);
                }

        // The level label is set even when m_Lv is empty, which clears any earlier level text.
        if (m_Level != null)
            if (m_Level.GetComponent<UILabel>() != null)
                m_Level.GetComponent<UILabel>().text = _data.m_Lv;

        e_stateLR = _stateLR;
        e_stateDU = _stateDU;
    }

    /// <summary>
    /// Exactly one of the two backgrounds is active afterwards: the first for DOWN, the second for
    /// UP.
    /// </summary>
    IEnumerator UpdateTipState()
    {
        switch (e_stateDU)
        {
            case ETipStateDU.DOWN:
                if (m_Bg[0] != null)
                {
                    NGUITools.SetActive(m_Bg[0].gameObject, true);
                }
                if (m_Bg[1] != null)
                {
                    NGUITools.SetActive(m_Bg[1].gameObject, false);
                }
                break;
            case ETipStateDU.UP:
                if (m_Bg[0] != null)
                {
                    NGUITools.SetActive(m_Bg[0].gameObject, false);
                }
                if (m_Bg[1] != null)
                {
                    NGUITools.SetActive(m_Bg[1].gameObject, true);
                }
                break;
        }
        yield return true;
    }
    public void SetPos(Vector3 _pos)
    {
        m_Pos.transform.localPosition = _pos;
        Debug.Log("m_Pos.localPosition = " + m_Pos.transform.localPosition);
        Debug.Log("m_Pos.position = " + m_Pos.transform.position);
    }
    void RunDelegateCallBack()
    {
        if (callback != null)
        {
            callback();
        }
    }
}
