/*
 * Implements a UIMaster window for target rewards, plus the row component that fills each reward
 * entry. The window sets its title once in OnAwake; the show and close arguments carry the
 * callbacks it needs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITargetRewardComponet : UIMaster
{
    public UILabel m_titleLabel;
    public UIButton m_quitButton;
    public LoopScrollView_ZX m_list;

    protected override void OnAwake()
    {
        m_titleLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL35");
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// _args[0] must be an EventDelegate.Callback, which is attached to the quit button; a missing
    /// or mistyped argument throws.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Add(m_quitButton.onClick, (EventDelegate.Callback)_args[0]);
    }

    protected override void OnReShow() { }

    protected override void OnUpdate() { }

    /// <summary>
    /// _args[0] must be a CloseCallback; it is invoked with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }


    protected override void OnBeginDestroy() { }
}

public class UITargetRewardItem : MonoBehaviour
{
    public UISprite m_icon;
    public UISprite m_frame;
    public UILabel m_advanceLabel;
    public UILabel m_titleLabel;
    public UILabel m_rewardLabel;

    public void SetContent(string title, string advance, string rewardStr, uint iconId, uint quality)
    {
        // The quality is appended to the frame sprite name, e.g. quality 3 gives
        // "uibox_itemquality03"; the icon sprite is named by the id's digits.
        m_frame.spriteName = "uibox_itemquality0" + quality.ToString();
        m_icon.spriteName = iconId.ToString();
        m_titleLabel.text = title;
        m_advanceLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL36") + " : " + advance;
        m_rewardLabel.text = LogicHelper.GetUIStringById("HEROOCCMINERAL37") + " : " + rewardStr;
    }
}
