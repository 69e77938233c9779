/*
 * Shows a star rating on a row of star objects in one of three ways: swapping sprites between
 * yellow and blank, hiding stars past the level and repacking the grid, or tinting all the stars.
 */
using System;
using UnityEngine;

public class UIStarLv : MonoBehaviour
{
	public GameObject[] m_stars = null;
	public UIGrid m_grid = null;
	
	/// <summary>
	/// Example: level 3 on five stars makes stars 0 to 2 yellow and stars 3 and 4 blank. A level
	/// above the star count makes all of them yellow.
	/// </summary>
	public void SetStarLv(UInt32 _lv)
	{
		for(int i=0;i<m_stars.Length;i++)
		{
			if(i < _lv)
			{
				m_stars[i].GetComponent<UISprite>().spriteName = "ui_star_yellow";
			}
			else
			{
				m_stars[i].GetComponent<UISprite>().spriteName = "ui_star_blank";
			}
		}

	}
	/// <summary>
	/// Hides stars instead of blanking them, then repositions the grid so the visible stars close
	/// up.
	/// </summary>
	public void SetStarLvVisible(UInt32 _lv)//星级大于5级也可显示
	{
		for(int i=0;i<m_stars.Length;i++)
		{
			if(i < (int)_lv)
			{
				NGUITools.SetActive(m_stars[i],true);
			}
			else
			{
				NGUITools.SetActive(m_stars[i],false);
			}
		}
		m_grid.repositionNow = true;
		m_grid.Reposition();
	}
	
	public  void SetGreyStar(bool bGrey)
	{
		if(bGrey)
		{
			for(int i=0;i<m_stars.Length;i++)
			{
				// Grey mode tints each star (0,1,1), and white brings the sprite back to its own
				// colors.
				m_stars[i].GetComponent<UISprite>().color = new Color(0f,1f,1f);
			}
		}
		else
		{
				for(int i=0;i<m_stars.Length;i++)
			{
				m_stars[i].GetComponent<UISprite>().color = new Color(1f,1f,1f);
			}
		}
	}
	private void Start()
	{
	}
}
