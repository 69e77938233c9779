/*
 * Holds inspector-assigned references to click listeners, textures, a progress bar, labels and one
 * plain object for a panel. It has no logic, so other code drives every field.
 */
using UnityEngine;

public class UIWorldBossComponent : MonoBehaviour
{
    public GameObject obj_hpchange;
    public UIEventListener btn_shop;
    public UIEventListener btn_rank;
    public UIEventListener btn_reward;
    public UIEventListener btn_close;
    public UIEventListener btn_help;
    public UIEventListener btn_fight;
    public UIEventListener btn_addtime;

    public UITexture texture_noboss;
    public UITexture texture_modlebg;

    public UIProgressBar pro_bosshp;

    public UILabel text_title;
    public UILabel text_bosshp;
    public UILabel text_timetip;
    public UILabel text_timenum;
    public UILabel text_bossname;
}
