/*
 * Lists entries in a grid by cloning m_cloneItem under m_list on demand. AddOccedMineralItem keeps
 * each clone in a map by uint index, reuses it for a repeated index, activates it and returns it
 * for the caller to fill. OnEnable resets the tip text and clears the quit button's click list.
 */
using System.Collections;
using UnityEngine;

public class UIOccFullTipPanelComponent : MonoBehaviour
{
    public UILabel m_tipInfo;
    public UIButton m_quitButton;
    public GameObject m_getedMinerralItem;
    public GameObject m_cloneItem;
    public UIGrid m_list;

    public delegate void ActionOneParamter(uint occId);

    private ActionOneParamter m_giveUpAndOccTargetMinralCall;

    private Hashtable m_getedMineralContainer = new Hashtable();
    void OnEnable()
    {
        m_quitButton.onClick.Clear();
        m_tipInfo.text = LogicHelper.GetUIStringById("HEROOCCMINERAL62");
    }

    public GameObject AddOccedMineralItem(uint index)
    {
        GameObject go = null;
        if (!m_getedMineralContainer.ContainsKey(index))
        {
            go = NGUITools.AddChild(m_list.gameObject, m_cloneItem.gameObject);
            m_getedMineralContainer[index] = go;
        }
        else
        {
            go = m_getedMineralContainer[index] as GameObject;
        }

        NGUITools.SetActive(go, true);

        return go;
    }
}
