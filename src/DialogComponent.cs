/*
 * Dialog window managed through UIMaster. OnShow hooks the callback passed in as the first
 * argument to clicks on both the background and the mask. OnClose calls the close callback passed
 * in as its first argument with false. SetRewards fills up to two currency rewards and up to two
 * item rewards. SetIcon chooses the currency icon's sprite and height from a key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogComponent : UIMaster {
	public UILabel m_TextNPCName;
	public UILabel m_TextPlayerName;
	public UITexture m_NPCHeaderImg;
	public UITexture m_PlayerHeaderImg;
	public UILabel m_TextTalkText;
	public UILabel m_TextTaskResult1;
	public UILabel m_TextTaskResult2;
    public UILabel m_TextTaskResult3;
    public UILabel m_TextTaskResult4;
	public UIButton m_Mask;
	public UIButton m_DialogBg;
    /// <summary>
    /// Has two item slots. SetRewards indexes these by the item list position, so the item list can
    /// hold at most two entries.
    /// </summary>
    public UITreasureBoxItem[] m_items = new UITreasureBoxItem[2];
    public GameObject[] m_rewardIcons;

	protected override void OnAwake ()
	{
	}

	protected override void OnClose (params object[] _args)
	{
        ((UIMaster.CloseCallback)_args[0])(false);
	}
	
	protected override void OnShow (params object[] _args)
	{
		// Both clicks run the same callback, so clicking the background or the mask does the same
		// thing.
		EventDelegate.Add (m_DialogBg.onClick, (EventDelegate.Callback)_args [0]);
		EventDelegate.Add (m_Mask.onClick, (EventDelegate.Callback)_args [0]);
	}

	protected override void OnReShow ()
	{
	}

	protected override void OnBeginDestroy ()
	{
	}

	protected override void OnUpdate ()
	{
	}

	protected override IEnumerator OnStart ()
	{
		yield return true;
	}

    public void SetRewards(List<string> resultList, List<string> itemList, List<uint> itemNumList, List<uint> itemColorList, List<UITreasureBoxItem.TreasureBoxItemData> itemlist)
    {
        // Each entry has the form "Key:Text". Only the first two entries are used, e.g. "Gold:500"
        // shows the gold icon and the text "500". An entry without a colon leaves no element at
        // index 1, so reading it throws.
        if (resultList.Count > 0)
        {
            string[] firstReward = resultList[0].Split(':');
            SetIcon(0, firstReward[0]);
            m_TextTaskResult1.text = firstReward[1];
            if (resultList.Count > 1)
            {
                string[] secondReward = resultList[1].Split(':');
                SetIcon(1, secondReward[0]);
                m_TextTaskResult2.text = secondReward[1];
            }
        }

        for (int i = 0; i < itemlist.Count; i++)
        {
            m_items[i].gameObject.SetActive(true);
            m_items[i].SetItemData(itemlist[i]);
            // The counts come from itemNumList by position, e.g. a value of 3 shows "x3".
            // itemNumList needs as many entries as itemlist has, up to two.
            if (i == 0)
            {
                m_TextTaskResult3.text = "x" + itemNumList[0];
            }
            else if (i == 1)
            {
                m_TextTaskResult4.text = "x" + itemNumList[1];
            }
        }
    }

    private void SetIcon(int iconIndex, string key)
    {
        NGUITools.SetActive(m_rewardIcons[iconIndex], true);
        // Exp uses a height of 30, while Diamond and Gold use 50. Every other key sets the sprite
        // name "null" and keeps the current height.
        switch (key)
        {
            case "Exp":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "exp";
                m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 30;
                break;
            case "Diamond":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "ui_gem";
                m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 50;
                break;
            case "Gold":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "ui_golds";
                m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 50;
                break;
            case "XiaYi":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
                break;
            case "LiLian":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
                break;
            case "GuildOffer":
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
                break;
            default:
                m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
                break;
        }
    }
}
