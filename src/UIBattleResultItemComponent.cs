/*
 * Animates one unit's experience bar from its before-battle fraction to its after-battle one.
 * SetItemData sets the starting level, bar value and target, then starts ExpBarUpdate repeating.
 * Each tick fills the bar by _SPEED, wraps through each gained level, and stops at the target
 * fraction, where it reveals the "cur/next" text.
 */
using System;
using UnityEngine;

public class UIBattleResultItemComponent : MonoBehaviour
{
    #region attribute
    public UIIconComponent m_icon;
    public UILabel _lv;
    public UILabel m_expLabel;
    public UISlider m_expBar;
    public UILabel m_expBarStr;
    #endregion attribute


    #region implement MonoBehaviour
    void Start()
    {

    }
    #endregion implement MonoBehaviour
    const float _SPEED = 0.01f;
    int lv;
    public UISprite m_levelup;
        
        

    float m_tarExp;
    float m_maxExp;
    float m_counter;
    /// <summary>
    /// For example, going from lv 3 to lv 5 sets m_counter to 2. The bar fills to 1, resets to 0
    /// and shows lv.4, then does the same for lv.5. With m_counter at 0 it fills to
    /// m_tarExp/m_maxExp, and the last branch stops the repeat.
    /// </summary>
    void ExpBarUpdate()
    {
        if (m_expBar.value < m_tarExp / m_maxExp && m_counter == 0)
        {                   
            m_expBar.value += _SPEED;
            
        }
        else if (m_expBar.value < 1 && m_counter > 0)
        {
            m_expBar.value += _SPEED;
        }
        else if (m_expBar.value >= 1 && m_counter > 0)
        {
            m_counter--;
            m_expBar.value = 0;
            NGUITools.SetActive(m_levelup.gameObject, true);
            lv++;
            _lv.text = "lv." + lv;
        }
        else 
        {
            
            NGUITools.SetActive(m_expBarStr.gameObject, true);
            this.CancelInvoke("ExpBarUpdate");
        } 
    }
	/// <summary>
	/// 设置item图数据
	/// </summary>
	/// <param name="_exp">获得的经验</param>
	/// <param name="_fd">升级前的数据</param>
	/// <param name="_cd">升级后的数据</param>
	public void SetItemData(uint _exp, CustomData_ZX.FormationItemData _fd, UIBattleResultComponent.CTarData _cd)
    {
        NGUITools.SetActive(this.gameObject, true);
        m_expLabel.text = "+" + _exp.ToString();
        m_icon.SetIconData(_fd.m_icon, "Lv.");
		// Starts from the before-battle experience over the before-battle next-level amount; a
		// zero nextExp gives infinity or NaN.
		UInt32 curExp = _fd.m_curExp; UInt32 nextExp = _fd.m_nextExp; lv = (int)_fd.m_level;
        _lv.text = "lv." + _fd.m_level;
		m_expBar.value = curExp * 1.0f / nextExp;
		if (_fd.m_level == _cd.m_lv)
        {
        }
        else
        {
            m_counter = _cd.m_lv - _fd.m_level;
        }
        m_maxExp = _cd.m_nextExp;
        m_tarExp = _cd.m_curExp;
        m_expBarStr.text = m_tarExp + "/" + m_maxExp;
        // _SPEED is both the per-tick step and the repeat interval, so updates start after one
        // second and then run every 0.01 s.
        InvokeRepeating("ExpBarUpdate", 1, _SPEED);
    }
}
