using UnityEngine;

/// <summary>
/// The sound a UI object plays when it opens.
/// </summary>
public class LMPlaySound : MonoBehaviour
{
    public string OpenClip;
}
