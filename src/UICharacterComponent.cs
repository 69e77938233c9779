/*
 * Presents a character's portrait area: head icons, star level, an upgrade platform and upgrade
 * particle effects tinted by quality. OnShow attaches click handlers from its arguments to the two
 * head icons and the level-up sprite, while platform clicks go to m_delegateUpgrade, which the
 * owner assigns separately. The owning panel then drives stars, effect visibility and effect color
 * through the public setters, and AdjustLimitHeroTimeInfoUI hides or shows a fixed set of
 * children.
 */
using UnityEngine;
using System.Collections;

public class UICharacterComponent : UIMaster
{
    public UISprite m_HeadIcon1;
    public UISprite m_HeadIcon2;
	public UISprite m_LevelUp;
    public UIStarLv m_Star;
    public UIEventListener m_Platform;
    public UIEventListener m_btnZhanHun;

    public UITexture m_renderTexture;
    public GameObject m_UpgradeEffect1;         //升阶的粒子特效-1
    public GameObject m_UpgradeEffect2;         //升阶的粒子特效-2
    public GameObject m_UpgradeEffect3;         //升阶的粒子特效-3
    public GameObject m_UpgradeEffect4;
    public GameObject m_UpgradeEffect5;
    public GameObject m_UpgradeEffect6;
    public GameObject m_ChrName;
    //战斗力
    public GameObject m_ZDL;
    //等级
    public GameObject m_Level;
    public UILabel m_ZDLChangeEffect;
    public UITexture m_textureBg;

    //==============
    public delegate void delegateUpgrade();
    /// <summary>
    /// Assigned outside OnShow; OnUpgrade logs and returns while it is null.
    /// </summary>
    public delegateUpgrade m_delegateUpgrade = null;

    protected override void OnAwake()
    { }
    protected override void OnBeginDestroy()
    { }
    protected override void OnClose(params object[] _args)
    {
        // The first close argument must be a CloseCallback; it is called with false.
        UIMaster.CloseCallback fun = (UIMaster.CloseCallback)_args[0];
        fun(false);
    }

    protected override void OnReShow()
    { }
    protected override void OnShow(params object[] _args)
    {
        // A listener is added when missing, so the handler assignment below always finds one;
        // arguments 0 to 2 must be click delegates.
        if (m_HeadIcon1.gameObject.GetComponent<UIEventListener>() == null)
        {
            m_HeadIcon1.gameObject.AddComponent<UIEventListener>();
        }
        m_HeadIcon1.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];

        if (m_HeadIcon2.gameObject.GetComponent<UIEventListener>() == null)
        {
            m_HeadIcon2.gameObject.AddComponent<UIEventListener>();
        }
        m_HeadIcon2.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];

        if (m_LevelUp.gameObject.GetComponent<UIEventListener>() == null)
        {
            m_LevelUp.gameObject.AddComponent<UIEventListener>();
        }
        m_LevelUp.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];
        m_Platform.onClick = OnUpgrade;
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Turns the platform's alpha tween on or off; the platform must carry a TweenAlpha.
    /// </summary>
    public void ActiveUpgrade(bool _b)
    {
        (m_Platform.GetComponent<TweenAlpha>()).enabled = _b;
    }

    void OnUpgrade(GameObject obj)
    {
        if(m_delegateUpgrade == null)
        {
            Debug.Log("m_delegateUpgrade is NULL!");
            return ;
        }
        m_delegateUpgrade();
    }

    public void SetStar(uint ranklv)
    {
        if (m_Star != null)
        {
            m_Star.SetStarLvVisible(ranklv);
        }
    }

    public void SetStarVisable(bool _b)
    {
        NGUITools.SetActive(m_Star.gameObject, _b);
    }
    public void ShowUpgradeEffect(bool _b)
    {
        // Only the first two effect objects are switched; effects 3 to 6 keep their current state.
        NGUITools.SetActive(m_UpgradeEffect1, _b);
        NGUITools.SetActive(m_UpgradeEffect2, _b);
    }

    public void SetEffectColor(uint color)
    {
        // The quality color is made nearly transparent, with alpha 0.1, before it is applied.
        Color quaColor = UILogicHelper.GetQualityColor(color);
        quaColor.a = 0.1f;
        // Effects 1 and 4 take it as the particle start color, 2 and 5 as the _TintColor of the
        // particle renderer's material, and 3 and 6 as the _TintColor of a mesh material.
        m_UpgradeEffect1.GetComponent<ParticleSystem>().startColor = quaColor;
        m_UpgradeEffect2.GetComponent<ParticleSystem>().renderer.material.SetColor("_TintColor", quaColor);
        m_UpgradeEffect3.GetComponent<MeshRenderer>().renderer.material.SetColor("_TintColor", quaColor);

        m_UpgradeEffect4.GetComponent<ParticleSystem>().startColor = quaColor;
        m_UpgradeEffect5.GetComponent<ParticleSystem>().renderer.material.SetColor("_TintColor", quaColor);
        m_UpgradeEffect6.GetComponent<MeshRenderer>().renderer.material.SetColor("_TintColor", quaColor);
    }

    public void AdjustLimitHeroTimeInfoUI(bool state)
    {
        // Each child path below is found relative to this object and must exist, since FindChild
        // returns null and reading its gameObject would then throw.
        NGUITools.SetActive(m_btnZhanHun.gameObject, state);
        NGUITools.SetActive(m_ZDL.gameObject, state);
        NGUITools.SetActive(m_ZDLChangeEffect.gameObject, state);
        //UITexture头像边框
        NGUITools.SetActive(this.transform.FindChild("Container/Info/icon").gameObject, state);
        NGUITools.SetActive(this.transform.FindChild("Container/Info/Level").gameObject, state);
        //Badge框
        NGUITools.SetActive(this.transform.FindChild("Container/badge_left").gameObject, state);
        NGUITools.SetActive(this.transform.FindChild("Container/badge_right").gameObject, state);
    }
}
