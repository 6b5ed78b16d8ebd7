using System.Collections;
using UnityEngine;

/// <summary>
/// Loads the resource bundles.
/// </summary>
public static class BundleLoader
{
    /// <summary>
    /// The version line of the local version list of part 0, once readVersionText has read it;
    /// empty while no list is kept.
    /// </summary>
    public static string localResVersion = string.Empty;

    /// <summary>
    /// Reads the version line of the local version list of part 0.
    /// </summary>
    public static IEnumerator readVersionText()
    {
        string path = BundleConfig.localPathRoot + string.Format(BundleConfig.resourceOldVersionFileName, (int)BundlePart.BundlePart0);
        if (!System.IO.File.Exists(path))
        {
            yield break;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            localResVersion = www.text.Split('\n')[0].Trim();
            Debug.Log("local resource version " + localResVersion);
        }
    }
}
