// Replacement of the NGUI widget library (called members only): widgets hold their state; a click
// reaches them as NGUI's UICamera sends it, the "OnClick" message to the GameObject.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds NGUI widget state in plain fields and runs the onClick, onChange and onSubmit delegate
/// lists with the class's static current set during the call, but draws nothing. MarkAsChanged and
/// MakePixelPerfect are empty, where NGUI rebuilds the geometry or resizes the widget to its sprite
/// or texture. The progress bar and toggle update no foreground, thumb or active sprite.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    [SerializeField] protected float mAlpha = 1f;
    public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color { get { return mColor; } set { mColor = value; mAlpha = value.a; } }
    public override float alpha { get { return mAlpha; } set { mAlpha = value; mColor.a = value; } }
    /// <summary>
    /// Any width or height is stored as given, even zero or negative; NGUI's setters first raise
    /// the value to minWidth or minHeight.
    /// </summary>
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }
    public void MarkAsChanged() { }
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 20;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
    // Added by the game: the text id the label shows; an empty id leaves the text as it is.
    string mLanguageKey;
    public string LanguageKey
    {
        get { return mLanguageKey; }
        set { mLanguageKey = value; if (!string.IsNullOrEmpty(value)) text = LanguageString.GetLang(value); }
    }
}

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] float mFillAmount = 1f;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIPanel : UIRect
{
    [SerializeField] int mDepth;
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Vector4 baseClipRegion { get; set; }
    public Vector2 clipOffset { get; set; }
}

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
    public GameObject tweenTarget;
    public Color defaultColor = Color.white;
    /// <summary>
    /// UIButton keeps this getter and setter here, so only the component's enabled flag counts.
    /// NGUI's UIButton reads and switches its collider instead, so a button without an enabled
    /// collider is disabled there but enabled here.
    /// </summary>
    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] string mNormalSprite = "";

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    [SerializeField] float mValue = 1f;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            current = this;
            try { EventDelegate.Execute(onChange); } finally { current = null; }
        }
    }

    public void Set(float value, bool notify = true)
    {
        if (notify) this.value = value;
        else mValue = Mathf.Clamp01(value);
    }
}

public class UISlider : UIProgressBar { }

public class UIToggle : UIWidgetContainer
{
    public static UIToggle current;
    static readonly List<UIToggle> list = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    // Added by the game: which tab the toggle opens.
    public EmTabType TabType;
    bool mIsActive = true;
    bool mStarted;

    /// <summary>
    /// As NGUI 3: before Start the value only records startsActive.
    /// </summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { if (!mStarted) startsActive = value; else if (group == 0 || value) Set(value); }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // Takes the opposite state, so that Set(startsActive) changes it and runs onChange once.
    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    /// <summary>
    /// Switching one of a group on switches the others off; onChange runs when the state changes.
    /// </summary>
    public void Set(bool state, bool notify = true)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (var other in list.ToArray())
                if (other != this && other.group == group) other.Set(false);
        }
        mIsActive = state;
        if (notify && current == null)
        {
            current = this;
            try { EventDelegate.Execute(onChange); } finally { current = null; }
        }
    }
}

public class UIInput : UIWidgetContainer
{
    public static UIInput current;

    public UILabel label;
    [SerializeField] string mValue = "";
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            // An empty value leaves the label's text: the hint.
            if (label != null && value != "") label.text = value;
            UIInput previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); } finally { current = previous; }
        }
    }

    public void Submit()
    {
        UIInput previous = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); } finally { current = previous; }
    }
}
