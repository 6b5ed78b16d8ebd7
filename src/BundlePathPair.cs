/*
 * Pairs an asset path with a bundle path, both set by the constructor and read-only from outside.
 */
using UnityEngine;

public class BundlePathPair
{
    public BundlePathPair(string assetPath, string bundlePath)
    {
        mAssetPath = assetPath;
        mBundlePath = bundlePath;
    }

    public string mAssetPath { get; private set; }
    public string mBundlePath { get; private set; }
}
