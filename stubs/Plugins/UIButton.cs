// Stand-in for NGUI's UIButtonColor and UIButton: state, state sprites and colours, and the onClick list run when an enabled button is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    /// <summary>
    /// There is no Hover state here, so hoverSprite is never applied; NGUI's UIButtonColor has a
    /// Hover state and hover colour.
    /// </summary>
    public enum State { Normal, Pressed, Disabled }

    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    [SerializeField] protected Color mDefaultColor = Color.white;
    [SerializeField] protected bool mInitDone = false;
    protected State mState = State.Normal;

    public State state { get { return mState; } set { SetState(value, false); } }

    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

    protected void Init()
    {
        if (mInitDone) return;
        mInitDone = true;
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) mDefaultColor = w.color;
    }

    protected virtual void Awake() { Init(); }

    protected virtual void OnEnable()
    {
        State s = isEnabled ? State.Normal : State.Disabled;
        if (mState != s) SetState(s, true);
    }

    protected virtual void OnPress(bool isPressed) { if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false); }

    /// <summary>
    /// The instant argument is ignored and the colour is set at once; NGUI fades to it over its
    /// duration unless instant is true.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        Init();
        mState = state;
        switch (state)
        {
            case State.Pressed: ApplyColor(pressed); break;
            case State.Disabled: ApplyColor(disabledColor); break;
            default: ApplyColor(mDefaultColor); break;
        }
    }

    void ApplyColor(Color c)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = c;
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    /// False when the component is disabled or its collider is.
    public override bool isEnabled
    {
        get
        {
            // With no collider this stub reports the button enabled; NGUI's UIButton also accepts
            // an enabled Collider2D and reports false when there is neither.
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
                SetState(value ? State.Normal : State.Disabled, false);
            }
            else enabled = value;
        }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set { mNormalSprite = value; if (mState == State.Normal) SetSprite(value); }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }

    public override void SetState(State state, bool immediate)
    {
        base.SetState(state, immediate);
        switch (state)
        {
            case State.Pressed: SetSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite); break;
            case State.Disabled: SetSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite); break;
            default: SetSprite(mNormalSprite); break;
        }
    }

    protected void SetSprite(string sp)
    {
        if (string.IsNullOrEmpty(sp)) return;
        UISprite s = GetComponent<UISprite>();
        if (s != null) s.spriteName = sp;
    }
}
