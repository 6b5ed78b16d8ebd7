/*
 * Keeps the most recently enabled flag in a static field so Hide can switch it off from anywhere.
 * Disabling the flag clears that field.
 */
using DG.Tweening;
using UnityEngine;

public class MyCityFlag : MonoBehaviour
{
    static MyCityFlag _instance;
    /// <summary>
    /// 隐藏自己城堡的旗子
    /// </summary>
    public static void Hide()
    {
        if (_instance != null)
        {
            _instance.gameObject.SetActive(false);
        }
    }

    protected void OnEnable()
    {
        _instance = this;
    }

    protected void OnDisable()
    {
        _instance = null;
    }
}
