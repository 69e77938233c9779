/*
 * Shows a progress bar with a text label, driven by SetProgress. A maximum of -1 switches the bar
 * to full with free text, in place of a current/max ratio.
 */
using UnityEngine;

public class UIRankProgress : MonoBehaviour 
{
    private uint m_current;
    private int m_max;
    private UILabel m_valueText;
    private UISlider m_slider;

    void Awake()
    {
        m_valueText  = this.transform.FindChild("ProgressValue").GetComponent<UILabel>();
        m_slider = GetComponent<UISlider>();
    }

    public void SetProgress(uint _curr, int _max, string _str = "")
    {
        // Awake's lookups are repeated here so that SetProgress also works if it is called before
        // Awake has run.
        if (null == m_valueText)
        {
            m_valueText = this.transform.FindChild("ProgressValue").GetComponent<UILabel>();
        }

        if (null == m_slider)
        {
            m_slider = GetComponent<UISlider>();
        }

        m_current = _curr;
        m_max = _max;

        if(_max != -1)
        {
            m_valueText.text = m_current.ToString() + "/" + m_max.ToString();
        }
        else
        {
            m_valueText.text = _str;
        }

        if (_max != -1)
        {
            // For example, 3 of 10 shows "3/10" and sets a value of 0.3.
            m_slider.value = (float)m_current / (float)m_max;
        }
        else
        {
            m_slider.value = 1;
        }

        // The foreground is hidden when the value is 0, such as when the current count is 0.
        if (m_slider.value > 0)
        {
            this.transform.FindChild("Foreground").gameObject.SetActive(true);
        }
        else
        {
            this.transform.FindChild("Foreground").gameObject.SetActive(false);
        }

    }

    public bool GatherAll()
    {
        // The uint and the int are both compared as long, so a max of -1 never counts as gathered.
        return m_current == m_max;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
}
