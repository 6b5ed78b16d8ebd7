using UnityEngine;

/// <summary>
/// Where the resource bundles and their version lists live: shipped under streamingAssetsPath,
/// kept under persistentDataPath. {0} in a version-list name is the bundle part.
/// </summary>
public static class BundleConfig
{
    public static string resourceVersionFileName = "version_{0}.txt";
    public static string resourceOldVersionFileName = "version_{0}_old.txt";
    public static string mainManifestFile = "bundles";

    public static string localPathRoot = Application.persistentDataPath + "/bundles/";
    public static string localDownloadPathRoot = Application.persistentDataPath + "/download/";
    public static string localDownloadObbPath = Application.persistentDataPath + "/obb/";

    public static string appOutputPath = Application.streamingAssetsPath + "/bundles/";
    public static string apkPath = "file://" + Application.streamingAssetsPath + "/bundles/";
}
