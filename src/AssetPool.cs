using library.asset;

/// <summary>
/// The game's asset loaders, one for each kind of asset.
/// </summary>
public class AssetPool
{
    private static AssetPool _instance;

    public static AssetPool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AssetPool();
            }
            return _instance;
        }
    }

    public AssetLoader Image = new AssetLoader("Image");
    public AssetLoader Hero = new AssetLoader("Hero");
    public AssetLoader Effect = new AssetLoader("Effect");
    public AssetLoader Bundle = new AssetLoader("");
}
