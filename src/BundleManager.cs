using UnityEngine;

/// <summary>
/// Loads the resource bundles from the download address of the start.
/// </summary>
public class BundleManager : MonoBehaviour
{
    public static BundleManager Instance;

    /// <summary>
    /// The address the bundles are downloaded from.
    /// </summary>
    public string wwwPath;

    void Awake()
    {
        Instance = this;
    }
}
