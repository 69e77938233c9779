/*
 * Drives the in-battle HUD: it wires button callbacks handed in on show and runs small animations,
 * either by restarting named coroutines or by per-frame updates. Each number or bar animation
 * keeps a target field and a current field, and a public Play method sets the target and restarts
 * the coroutine that walks the current value toward it. Loot drops keep four parallel lists
 * indexed by clone name; Move advances them, and a click or CollectionItems removes them. Fly
 * effects sit in a list that OnUpdate advances until each one calls fly_die.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIInBattleComponent : UIMaster {
    public GameObject m_FlyEffect;
    public GameObject m_baozha;
    //控件
    public UIButton[] btns; //0:战斗按钮
    public UIEventListener[] enableBtns;
    public UIEventListener[] skillBtns;
    public UISprite[] sptNewMask;
    public UIEventListener auto;//自动战斗按钮
    public UISprite[] sptEffect;
    public GameObject m_dialog;
    public UILabel text_dialog;
    public GameObject m_Skilldialog;
    public UILabel skilltext_dialog;
    public UILabel[] labs;
    public UISprite[] spts;
    public UISlider[] slds;
    public UISlider sldsAngry;
    public UIEventListener[] btnSkill;
    public UISprite[] sptMask;
    public UISprite[] sptIcon;
    public UILabel[] labCost;
    public UISprite[] sptTexture;
    public Transform[] transEffect;
    public GameObject m_money_hurt;
    public UILabel m_moeny_txt;
    public UILabel m_hurt_txt;
    public GameObject QTEDes;
    //----------------非副本按钮控件
    //BOSS血条
    public GameObject BadgeBossIcon;
    public UISprite m_bossicon;
    public GameObject fg_hp;
    public UISlider m_slider;
    //天上无敌宝箱秒杀
    public GameObject[] m_ItemRewaredPostion;
    public UILabel[] m_ItemNum;
    public GameObject m_ItemRewaredStart;
    public GameObject[] m_ShowGameType;
    public UILabel m_battlerewardtips;

    public GameObject[] m_nSkillButton;
    public UITexture m_skillEffectTexture;
    public UITexture m_skillBigEffectTexture;

    private System.Collections.Generic.List<FlyEffect> fly =  new System.Collections.Generic.List<FlyEffect>();
    protected override void OnAwake() {
    }
    protected override void OnBeginDestroy() {
    }
    /// <summary>
    /// _args[0] must be a CloseCallback; it is invoked with false.
    /// </summary>
    protected override void OnClose(params object[] _args) {
        ((CloseCallback)_args[0])(false);
    }
    protected override void OnReShow() {

    }
    /// <summary>
    /// Argument order: 0 to 3 are the four skill button handlers, 4 the fight button callback, 5
    /// the auto button, 6 shared by all four enableBtns and 7 shared by both skillBtns.
    /// </summary>
    protected override void OnShow(params object[] _args) { 
		for (int i = 0; i < 4; i++){
            enableBtns[i].onClick = (UIEventListener.VoidDelegate)_args[6];
		}
        for (byte i = 0; i < 4; i++) {
            btnSkill[i].onClick = (UIEventListener.VoidDelegate)_args[i];
        }
        for (int i = 0; i < 2; i++) {
            skillBtns[i].onClick = (UIEventListener.VoidDelegate)_args[7];
        }
		EventDelegate.Add(btns[0].onClick, (EventDelegate.Callback)_args[4]);
		auto.onClick = (UIEventListener.VoidDelegate)_args[5];
    }
    protected override IEnumerator OnStart() {
		yield return true;
    }
    protected override void OnUpdate() {
        // Advances every live fly effect by one step per frame.
        if (fly.Count > 0)
        { 
            for (int i = 0; i < fly.Count; i++)
            { 
                fly[i].fly();
            }
        }
    }

    /// <summary>
    /// 属性值改变动效：每0.01秒改变1
    /// </summary>
    private uint attackNum = 100;
    private bool isUp = true;
    /// <summary>
    /// Sets the target and direction, then restarts AtrChangeCoroutine by name so only one counter
    /// runs. Direction is judged against the label's current number, so a target equal to it leaves
    /// isUp false and the coroutine ends at once.
    /// </summary>
    public void PlayAtrChangeAnim(uint attackValue)
    {
        attackNum = attackValue;
        isUp = attackValue > GetValue() ? true : false;

		StopCoroutine ("AtrChangeCoroutine");
		StartCoroutine ("AtrChangeCoroutine");
    }

    private uint curValue;
    /// <summary>
    /// Moves the label by exactly one per wait until it equals attackNum; going from 95 to 100
    /// takes five steps of at least 0.01 s each.
    /// </summary>
    IEnumerator AtrChangeCoroutine()
    {
        curValue = GetValue();
        while (!IsDone())
        {
            if (isUp)
                SetValue(++curValue);
            else
                SetValue(--curValue);

            yield return new WaitForSeconds(0.01f);
        }
    }
    private bool IsDone() {
        return attackNum == curValue ? true : false;
    }

    /// <summary>
    /// Reads labs[5] in the format SetValue writes, with an "A" before every digit, strips the
    /// letters and parses the rest; empty text counts as 0.
    /// </summary>
    private uint GetValue() {
        string text = labs[5].text;

        if (text != string.Empty)
        {
            text = text.Replace("A", string.Empty);
            return System.Convert.ToUInt32(text);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Writes each decimal digit with an "A" in front, so 100 becomes "A1A0A0".
    /// </summary>
    private void SetValue(uint _Value) {
        string digits = System.Convert.ToString(_Value);
        string text = string.Empty;

        for (int i = 0; i < digits.Length; ++i)
        {
            text += ("A" + digits[i]);
		}

        labs[5].text = text;
    }

    /// <summary>
    /// 怒气条值改变动画
    /// </summary>

    private double angryNum = 0;    // 改变值  
    private double totalValue = 0;

    /// <summary>
    /// Starts from the slider's present value and the number parsed from labs[6], then restarts the
    /// rise toward _var.
    /// </summary>
    public void PlayAngryChangeAnim(float _var,float _totalValue) {
        curAngryValue = sldsAngry.value;
        curTotalValue = float.Parse(labs[6].text);

        angryNum = _var;
        totalValue = _totalValue;

        StopCoroutine("AngryChangeCoroutine");
		StartCoroutine ("AngryChangeCoroutine");
    }
    private double curAngryValue;
    private double curTotalValue;

    /// <summary>
    /// The bar only rises: if the slider is already at or above angryNum the loop never runs, and
    /// the last step can pass angryNum by up to one step.
    /// </summary>
    IEnumerator AngryChangeCoroutine()
    {
        while (!IsUpDone())
        {
            SetAngryValue();
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// speed is a field and is never reset per animation, so later rises keep the reduced step.
    /// </summary>
    private double reduce = 0.005;
    private double speed = 0.02;


    private bool IsUpDone() {
        if (curAngryValue >= angryNum)
            return true;
        else
            return false;
    }

    /// <summary>
    /// On each call the step shrinks by reduce while it is above 0.01, so it falls from 0.02 toward
    /// 0.01 over the first calls and then stops shrinking.
    /// </summary>
    private void SetAngryValue() {
        if (speed > 0.01)
            speed -= reduce;

        curAngryValue += speed;

        sldsAngry.value = (float)curAngryValue;
        // Converts the bar fraction to a figure from 0 to 100; for example 0.5 gives 50, and
        // anything at or above 1 gives 100.
        curTotalValue = Mathf.Clamp((uint)(curAngryValue * 100), 0, 100);
    }

    public void StopAngryAnim() {
        StopCoroutine("AngryChangeCoroutine");
    }

    #region BOSS血条动画
    /// <summary>
    /// Sets the boss bar directly; the restarted coroutine only waits once and changes nothing.
    /// </summary>
    public void BadgeBossBloodAnim(float _value) { 
        m_slider.value = _value;

        StopCoroutine("BadgeBossBloodChangeCoroutine");
        StartCoroutine("BadgeBossBloodChangeCoroutine");  
    }

    IEnumerator BadgeBossBloodChangeCoroutine()
    {
        yield return new WaitForSeconds(0.01f);
    }
    #endregion

    #region 天上无敌宝箱动画

    public void PlayAtrLostTempleTime(uint second) {
        time = second;
        // With zero the tip text is cleared, and because the loop needs 1 <= time, nothing is
        // shown and the wait never divides by zero.
        if (second == 0)
        {
            m_battlerewardtips.text = string.Empty;
        }
        StopCoroutine("AtrLostTempleTimeCoroutine");
        StartCoroutine("AtrLostTempleTimeCoroutine");
    }

    private  uint time=0;
    /// <summary>
    /// Shows the formatted tip with the counts 1 up to time.
    /// </summary>
    IEnumerator AtrLostTempleTimeCoroutine()
    {
        int i = 1;
        while (i <= time)
        {
            m_battlerewardtips.text = string.Format(LogicHelper.GetUIStringById("BATTLEREWARDTIPS"), i);
            // The steps share two seconds: 2 s for time 1, 0.5 s each for time 4.
            yield return new WaitForSeconds(2f / time);
            ++i;
        }
    }

    #endregion

    #region 血条改变动画
    /// <summary>
    /// 血条改变动画
    /// </summary>
    /// <param name="_index">下标，第几个武将</param>
    /// <param name="_value">目标血量</param>

    public void PlayBloodAnim(uint _index, float _value) {
        // Only the target is stored, and _index must be 0 to 3 to fit bloods. One shared coroutine
        // moves all four bars, so it is restarted rather than started per bar.
        bloods[_index] = _value;

        StopCoroutine("BloodChangeCoroutine");
		StartCoroutine ("BloodChangeCoroutine");
    }
    
    private float[] bloods = new float[4] {
        1.0f,1.0f,1.0f,1.0f
    };

    /// <summary>
    /// Runs until stopped. Every 0.01 s it moves each bar 0.02 toward its target and leaves bars
    /// within 0.01 alone. Going from 1.0 to 0.5 takes 25 steps, and a gap of 0.015 ends at 0.005
    /// after one step.
    /// </summary>
    IEnumerator BloodChangeCoroutine()
    {
        while (true)
        {
            for (int i = 0; i < 4; i++)
            {
                if (Mathf.Abs(slds[i].value - bloods[i]) < 0.01f)
                    continue;
                if (slds[i].value > bloods[i])
                {
                    slds[i].value -= 0.02f;
                }
                else
                {
                    slds[i].value += 0.02f;
                }
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// 第几个武将死亡
    /// </summary>
    /// <param name="_i">下标</param>
    public void SetAlive(int _i) {
        // Shows hero _i as dead: full mask, skill click disabled, health bar hidden and skill
        // effect hidden.
        sptMask[_i].fillAmount = 1f;
        btnSkill[_i].GetComponent<BoxCollider>().enabled = false;
        NGUITools.SetActive(sptMask[_i].gameObject, true);
        NGUITools.SetActive(slds[_i].gameObject, false);
        SetSkillEffectVisible(_i, false);
    }

    public void SetAngry(uint _value = 0)
    {
        labs[6].text = _value.ToString();
    }

	public void SetCost(uint _index, uint _value)
    {
		labCost[_index].text = _value.ToString();
	}

    public void SetMoney_txt(string num)
    { 
        m_moeny_txt.text = LogicHelper.GetUIStringById("ALL_SHANGHAI") + num;
    }

    public void SetHurt_txt(string num)
    {
        m_hurt_txt.text =LogicHelper.GetUIStringById("ALL_MONEYNUM") + num;
    }

    public void SetHMVisible(bool _b) {
        NGUITools.SetActive(m_money_hurt, _b);
    }

    #endregion
    #region 掉落动画
    /// <summary>
    /// clones, curYspeed, overRight and isAlive are parallel lists sharing one index, which is also
    /// each clone's name. Entries are never removed, so the index stays valid after a drop is
    /// collected.
    /// </summary>
    private List<Transform> clones = new List<Transform>();
    public float xSpeed = 200f;
    public float xDist = 200f;
    public float ySpeed = 200f;
    public float yDist = 100f;
    private List<float> curYspeed = new List<float>();
    private List<bool> overRight = new List<bool>();
    private List<bool> isAlive = new List<bool>();
    private float jsd = 400f;

    public void DragLoot(Vector3 _pos) {
        GameObject child = (GameObject)UnityEngine.Object.Instantiate(spts[1].gameObject, Vector3.zero, Quaternion.identity);
        child.transform.parent = spts[1].parent.transform;

        child.transform.localPosition = _pos;
        child.transform.localScale = new Vector3(1, 1, 1);
        NGUITools.SetActive(child, true);
        child.GetComponent<UIEventListener>().onClick = Collection;

        // The name is the list index, so Collection can find a drop's slots from the clicked
        // object alone.
        child.name = clones.Count.ToString();
        clones.Add(child.transform);

        // Each drop gets a random upward speed within 50 of ySpeed.
        float localSpeed = Random.Range(ySpeed - 50, ySpeed + 50);
        curYspeed.Add(localSpeed);
        overRight.Add(false);
        isAlive.Add(true);
    }

    /// <summary>
    /// 点到就收集起来
    /// </summary>
    private void Collection(GameObject go) {
        // Marking the drop as not alive stops Move and CollectionAll from touching it while its
        // tween plays.
        isAlive[int.Parse(go.name)] = false;

        TweenTransform tween = go.GetComponent<TweenTransform>();
        tween.SetOnFinished(TweenArrive);
        tween.PlayForward();
    }

    /// <summary>
    /// 正常结束时一个接一个来
    /// </summary>
    public void CollectionItems() { 
		StartCoroutine ("CollectionAll");
    }
    
    IEnumerator CollectionAll()
    {
        for (int i = 0; i < clones.Count; ++i)
        {
            if (isAlive[i])
            {
                Collection(clones[i].gameObject);
                // Integer Random.Range excludes its upper bound, so the pause is 0.7, 0.8 or 0.9
                // s.
                float waitSecond = UnityEngine.Random.Range(7, 10) / 10f;

                yield return new WaitForSeconds(waitSecond);
            }
        }
    }

    private void TweenArrive() {
        transEffect[4].GetChild(0).GetComponent<ParticleSystem>().Play();
        // UITweener.current is the tween that just finished, so this destroys the collected drop.
        // labs[3] is then incremented, with unparsable text counted as 0.
        NGUITools.DestroyImmediate(UITweener.current.gameObject);

        int hgn = 0;
        int.TryParse(labs[3].text, out hgn);
        labs[3].text = (hgn + 1).ToString();
    }
    /// <summary>
    /// 移动
    /// </summary>
    public void Move(float _time) {
        // Only alive drops that are not yet below -200 move; a drop whose next x step would reach
        // 630 switches to moving left for good.
        for (int i = 0; i < clones.Count; ++i)
        {
            if (isAlive[i] && clones[i].localPosition.y >= -200.0f)
            {
                if (clones[i].localPosition.x + xSpeed * _time / 500.0f >= 630.0f)
                {
                    overRight[i] = true;
                }
                if (!overRight[i])
                {
                    // jsd acts as gravity: curYspeed falls by 400 per second of _time before the
                    // vertical step.
                    curYspeed[i] -= jsd * _time;
                    clones[i].Translate(Vector3.right * xSpeed * _time / 500.0f);
                    clones[i].Translate(Vector3.up * curYspeed[i] * _time / 100.0f);
                }
                else
                {
                    // After the turn, curYspeed is no longer reduced, so the drop keeps its last
                    // vertical speed.
                    clones[i].Translate(-Vector3.right * xSpeed * _time / 500.0f);
                    clones[i].Translate(Vector3.up * curYspeed[i] * _time / 100.0f);
                }
            }
        }
    }
    #endregion

    #region QTE 样式 
    /// <summary>
    /// Creates num effects, each at the template's position with a random z angle; only the last
    /// one gets an explosion clone, which fly_die shows. A num of 0 or less creates none.
    /// </summary>
    public void PlayFlyEffect(int num)
    {
        for (int i = 0; i < num; i++)
        { 
            FlyEffect fe = new FlyEffect();
            GameObject go = Instantiate(m_FlyEffect, m_FlyEffect.transform.position, Quaternion.identity) as GameObject;
            go.SetActive(true);
            go.transform.Rotate(new Vector3(0, 0, Random.Range(0, 360)));
            go.transform.parent = m_FlyEffect.transform.parent;
            if (i == num - 1)
            {
                GameObject goz = Instantiate(m_baozha, m_baozha.transform.position, Quaternion.identity) as GameObject;
                goz.transform.parent = m_baozha.transform.parent;
                fe.baozha = goz;
            }
            fe._t = go.transform;
            fe.die = fly_die;
            fly.Add(fe);
        }
    }
    #endregion

    #region 技能特效
    public GameObject[] e_skillEffects = new GameObject[1];
    public GameObject[] m_clones = new GameObject[4];

    /// <summary>
    /// 增加技能特效
    /// </summary>
    public void AddSkillEffect(int _index, int _color)
    {
        // Negative indices become 0 and indices above 3 are ignored, matching the four slots of
        // m_clones and m_bclonesInit.
        if (_index < 0)
        {
            _index = 0;
        }

        if (_index > 3)
        {
            return;
        }

        // Each slot is created once, hidden, as a child of its skill button; later calls for the
        // same slot do nothing.
        if (!m_bclonesInit[_index])
        {
            m_bclonesInit[_index] = true;

            GameObject prefab = Instantiate(e_skillEffects[0]) as GameObject;

            prefab.transform.parent = btnSkill[_index].gameObject.transform;
            prefab.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            prefab.transform.localScale = e_skillEffects[0].transform.localScale;
            prefab.SetActive(false);

            m_clones[_index] = prefab;
        }
    }

    /// <summary>
    /// 技能特效显隐
    /// </summary>
    public void SetSkillEffectVisible(int _index, bool _visible)
    {
        // Slots beyond the array, or not yet created by AddSkillEffect, are ignored.
        if (_index >= m_clones.Length)
        {
            return;
        }
        if (m_clones[_index] == null)
        {
            return;
        }
        m_clones[_index].SetActive(_visible);
    }

    private bool[] m_bclonesInit = new bool[4] { 
        false, false, false, false 
    };

    #endregion

    /// <summary>
    /// One homing particle: each frame it turns its up axis toward taget and moves along it. It
    /// reports itself through die once it is within 20 units of the local origin or after 1.35 s.
    /// </summary>
    public class FlyEffect {
        public void fly() { 
            time += UnityEngine.Time.deltaTime;
            Vector3 targetdir = taget - _t.localPosition;
            Quaternion targetRotation = Quaternion.FromToRotation(Vector3.up, targetdir);
            // The slerp fraction is rotaspeed * deltaTime * 4.5, so the turn is gradual and scaled
            // by frame time.
            _t.rotation = Quaternion.Slerp(_t.rotation, targetRotation, rotaspeed * UnityEngine.Time.deltaTime*4.5f);
            _t.transform.Translate(new Vector3(0, speed * UnityEngine.Time.deltaTime*2, 0));
            if (Vector3.Distance(Vector3.zero,_t.transform.localPosition)<=20)
            {
                die(this);
            }
            else if (time >= 1.35f)
            {
                die(this);
            }
        }
        public Transform _t;
        public Effect_die die;
        public GameObject baozha;
        private float time;
        public float speed = 0.5f;
        public float rotaspeed = 1;
        public Vector3 taget = Vector3.zero;
        public delegate void Effect_die(FlyEffect f);
    }
    /// <summary>
    /// Destroys the particle, shows its explosion (if any) for one second, and drops it from the
    /// list that OnUpdate walks.
    /// </summary>
    public void fly_die(FlyEffect _fly) { 
        Destroy(_fly._t.gameObject);
        if (_fly.baozha != null)
        {
            _fly.baozha.SetActive(true);
            Destroy(_fly.baozha, 1);
        }
        fly.Remove(_fly);
    }
}
