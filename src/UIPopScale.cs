/*
 * Pop-in animation: a TweenScale grows the object from m_Start to m_End enlarged by m_SpringRate,
 * then OnAnimEnd settles it back to m_End, all relative to the scale read in Awake. With the
 * defaults and unit scale it goes from 0 to 1.1 in 0.2 s, then back to 1.
 */
using UnityEngine;


public class UIPopScale : MonoBehaviour
{
    public float m_Start;//开始比例
    private Vector3 _Scale;
    public float m_End=1;//主比例
    public float m_SpringRate = 0.10f;//弹簧比例
    public float m_duration = 0.2f;//主缩放的时间
    public float m_EndDuration = 0.2f;//返回时的时间

    public bool m_autoRun = true;
    public bool m_runOnlyOnce = true;

    void OnAnimEnd()
    {
        TweenScale.Begin(gameObject, m_EndDuration, m_End * _Scale);
    }

	void Awake()
	{
        _Scale = gameObject.transform.localScale;
	}

	void OnEnable()
    {
         if (m_autoRun )
         {
             ScaleWindow();
             if (m_runOnlyOnce && Application.isPlaying)
             {
                 // In play mode the component then turns itself off, so later activations of the
                 // object do not replay the pop.
                 enabled = false;
             }
         }
	}

    public void ScaleWindow() 
    {
        TweenScale TS = gameObject.GetComponent<TweenScale>();
        if (TS == null)
        {
            TS= gameObject.AddComponent<TweenScale>();
        }
        TS.from = m_Start * _Scale;
        TS.to = m_End * ( 1.0f+ m_SpringRate)* _Scale;
        TS.duration = m_duration;
        TS.SetOnFinished(OnAnimEnd);
        TS.ResetToBeginning();
        TS.Play(true);
    }
}
