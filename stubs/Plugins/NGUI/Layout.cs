// Replacement of the NGUI widget library (called members only): grids, tables, scroll views, the
// UI camera, tweens and NGUITools.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    public List<Transform> GetChildList()
    {
        return transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
    }

    /// <summary>
    /// Lays the children out in order, cell by cell.
    /// </summary>
    public virtual void Reposition()
    {
        int x = 0, y = 0;
        foreach (Transform t in GetChildList())
        {
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        repositionNow = false;
    }

    void Update()
    {
        if (repositionNow) Reposition();
    }
}

public class UITable : UIWidgetContainer
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    /// <summary>
    /// Lays the children out in order, a row of columns at a time (one column when columns is 0),
    /// each cell as tall as its widget.
    /// </summary>
    public void Reposition()
    {
        float x = 0, y = 0, rowHeight = 0;
        int column = 0;
        foreach (Transform t in transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf))
        {
            UIWidget w = t.GetComponent<UIWidget>();
            float width = w != null ? w.width : 0, height = w != null ? w.height : 0;
            t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
            rowHeight = Mathf.Max(rowHeight, height + padding.y * 2);
            x += width + padding.x * 2;
            if (columns <= 1 || ++column >= columns)
            {
                column = 0;
                x = 0;
                y -= rowHeight;
                rowHeight = 0;
            }
        }
        repositionNow = false;
    }

    void Update()
    {
        if (repositionNow) Reposition();
    }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { transform.localPosition = Vector3.zero; }
    public void UpdatePosition() { }
}

/// <summary>
/// The UI camera: says which UI object is under a screen point, and whether the pointer is over
/// the UI. A widget with a BoxCollider counts, over its width and height around its position.
/// </summary>
public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;
    GameObject pressed;
    Vector3 lastPosition;

    /// <summary>
    /// Sends OnPress to the object the pointer goes down on, OnDrag(delta) to it while the pointer
    /// moves, then OnPress(false), and OnClick when it comes up over the same object.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && Raycast(Input.mousePosition))
        {
            pressed = hoveredObject;
            pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        }
        else if (pressed != null && Input.mousePosition != lastPosition)
        {
            pressed.SendMessage("OnDrag", (Vector2)(Input.mousePosition - lastPosition), SendMessageOptions.DontRequireReceiver);
        }
        lastPosition = Input.mousePosition;
        if (Input.GetMouseButtonUp(0) && pressed != null)
        {
            GameObject target = pressed;
            pressed = null;
            target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (Raycast(Input.mousePosition) && hoveredObject == target) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    public static bool isOverUI { get { return Raycast(Input.mousePosition); } }

    public static bool Raycast(Vector3 screenPos)
    {
        hoveredObject = null;
        foreach (var root in Engine.Roots())
        {
            if (root.GetComponentInChildren<UICamera>() == null) continue;
            foreach (var box in root.GetComponentsInChildren<BoxCollider>())
            {
                UIWidget w = box.GetComponent<UIWidget>();
                if (!box.enabled || w == null) continue;
                Vector3 p = box.transform.position;
                Vector2 center = new Vector2(p.x + Screen.width / 2f, p.y + Screen.height / 2f);
                if (Mathf.Abs(screenPos.x - center.x) <= w.width / 2f && Mathf.Abs(screenPos.y - center.y) <= w.height / 2f)
                    hoveredObject = box.gameObject;
            }
        }
        return hoveredObject != null;
    }
}

/// <summary>
/// Turns the target (itself without one) about the Y axis as the pointer drags over the object.
/// </summary>
public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;

    void OnDrag(Vector2 delta)
    {
        Transform t = target != null ? target : transform;
        t.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * t.localRotation;
    }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float elapsed;
    bool forward = true;

    protected abstract void OnUpdate(float factor);

    public void ResetToBeginning()
    {
        elapsed = 0f;
        forward = true;
        OnUpdate(0f);
    }

    public void PlayForward() { forward = true; enabled = true; }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
        if (elapsed < delay) return;
        OnUpdate(forward ? t : 1f - t);
        if (t < 1f) return;
        if (style == Style.Once)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        elapsed = delay;
        if (style == Style.PingPong) forward = !forward;
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.style = Style.Once;
        tween.duration = duration;
        tween.delay = 0f;
        tween.elapsed = 0f;
        tween.forward = true;
        tween.enabled = true;
        return tween;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1f; }
        set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return Begin(go, duration, alpha, 0f); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = tween.value;
        tween.to = alpha;
        tween.delay = delay;
        if (duration <= 0f)
        {
            tween.value = alpha;
            tween.enabled = false;
        }
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent) { return AddChild(parent, (GameObject)null); }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = prefab != null ? Object.Instantiate(prefab, parent != null ? parent.transform : null) : new GameObject();
        if (prefab == null && parent != null) go.transform.SetParent(parent.transform, false);
        if (parent != null) go.layer = parent.layer;
        return go;
    }

    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }

    public static void DestroyChildren(Transform t)
    {
        foreach (Transform child in t)
        {
            child.SetParent(null);
            Object.Destroy(child.gameObject);
        }
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
    }

    // Added by the game: the layer of every child, not of the parent itself.
    public static void SetChildLayer(Transform t, int layer)
    {
        foreach (Transform child in t) SetLayer(child.gameObject, layer);
    }

    public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }
}

/// <summary>
/// Keeps a UI object over the screen point of a world object (the main camera's view), each
/// LateUpdate; without a target it stays where it is.
/// </summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform target;

    // Added by the game: the object to follow.
    public void SetTarget(Transform t)
    {
        target = t;
    }

    void LateUpdate()
    {
        Camera camera = Camera.main;
        if (target == null || camera == null) return;
        Vector3 screen = camera.WorldToScreenPoint(target.position);
        transform.position = new Vector3(screen.x - Screen.width / 2f, screen.y - Screen.height / 2f, 0f);
    }
}
