/*
 * Holds inspector references for an equipment advancement panel. They cover current and next
 * attribute labels, level and experience labels with a progress bar, per-material label, sprite
 * and button arrays, an item preview and a close button.
 */
using UnityEngine;

public class EquipJlComponent : MonoBehaviour
{
    //描述
    public UILabel m_labDesc;

    // 属性信息
    public UILabel m_labNowAttr;
    public UILabel m_labNextAttr;

    // 进阶信息
    public UILabel m_labNowJLLevel;
    public UILabel m_labNowExpValue;
    public UILabel m_labAddExpValue;
    public UILabel m_labAddAttrEffect;

    //进阶材料
    public UILabel[] m_labMaterialExp;
    public UILabel[] m_labMaterialCount;

    public UISprite[] m_sprMaterialIcon;
    public UISprite[] m_sprMaterialQuality;

    public UIEventListener m_btnClose;

    // 装备预览图标
    public UISprite m_sprItemIcon;
    public UISprite m_sprItemQuslity;


    public UIEventListener[] m_btnMaterials;

    public UIProgressBar m_progressExp;
    public UITexture m_textureBg;
}
