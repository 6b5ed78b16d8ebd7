/*
 * Holds an asset path, a bundle name and a bundle part number, all set once by the constructor and
 * read-only from outside.
 */
using UnityEngine;

public class BundlePathConfigPair
{
    public BundlePathConfigPair(string assetPath, string bundleName, int BundlePart)
    {
        mAssetPath = assetPath;
        mBundleName = bundleName;
        mBundlePart = BundlePart;
    }

    public string mAssetPath { get; private set; }
    public string mBundleName { get; private set; }
    public int mBundlePart { get; private set; }
}
