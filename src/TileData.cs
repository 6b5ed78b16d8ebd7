/*
 * Holds tile lookup data: a table from global tile id to image name and type, parsed from a TMX
 * tileset file on a worker thread, and an index texture loaded by coroutine whose pixels store one
 * id per cell and layer. GetSource reads the pixel channel for the requested layer, turns it into
 * an id and looks that id up. A missing texture, id 0 or an unknown id all give an empty
 * TileParams, and IsReady holds once the table has entries and the texture is set.
 */
using System.Collections;
using System.Collections.Generic;
using Assets._3rd.TiledSharp;
using UnityEngine;

public class TileData : Singleton<TileData>
{
    /// <summary>
    /// volatile so the main thread sees the reference swap InitInternal makes on the worker thread.
    /// </summary>
    private volatile Dictionary<int, TileParams> _tileSetIdDict = new Dictionary<int, TileParams>();

    public Texture2D TmxTexture;

    public enum ELayer
    {
        None = 0,
        Tile = 1,
        Sur =2,
    }

    private delegate bool ResolveTmx(byte[] bytes);

    public bool IsReady
    {
        get
        {
            return _tileSetIdDict.Count > 0 && TmxTexture != null;
        }
    }

    /// <summary>
    /// Runs once: the dictionary is filled on a thread-pool thread through BeginInvoke and handed
    /// over whole, so IsReady stays false until the parse finishes.
    /// </summary>
    public void InitTmxSetting()
    {
        if (_tileSetIdDict.Count > 0)
        {
            return;
        }

        string tilesetPath = "Config/tileSet.txt";
        TextAsset tilesetbytes = AssetPool.Instance.Bundle.LoadObject<TextAsset>(tilesetPath);
        ResolveTmx resolveTmx = new ResolveTmx(InitInternal);
        // The delegate is passed as the async state so the callback can call EndInvoke on it; the
        // bundle is unloaded right after the parse is started, without waiting for it.
        resolveTmx.BeginInvoke(tilesetbytes.bytes, new System.AsyncCallback(this.CompleteCallBack), resolveTmx);
        AssetPool.Instance.Bundle.UnLoadAssetBundle(tilesetPath);
    }

    private void CompleteCallBack(System.IAsyncResult ar)
    {
        Debug.Log("[TileData] > CompleteCallBack");
        if (ar == null)
        {
            return;
        }
        ResolveTmx state = (ResolveTmx)ar.AsyncState;
        // EndInvoke completes the asynchronous call and rethrows here, on the callback thread, any
        // exception InitInternal threw.
        state.EndInvoke(ar);
    }

    public void InitTmxData(MonoBehaviour component)
    {
        if (TmxTexture != null)
        {
            return;
        }

        // The coroutine runs on the given component, so it stops if that component is disabled or
        // destroyed before loading ends.
        component.StartCoroutine(LoadTmxPngConfig());
    }

    IEnumerator LoadTmxPngConfig()
    {
        var start = System.DateTime.Now;
        string wwwPath = Application.streamingAssetsPath + "/Config/tmxtex.png";
        WWW www = new WWW(wwwPath);
        // Polls once per frame until the request is done.
        while (!www.isDone)
        {
            yield return null;
        }
        TmxTexture = www.texture;
        www.Dispose();
        var span = (System.DateTime.Now - start);
        Debug.Log("[TileData] > Span: " + span.TotalMilliseconds);
    }

    private bool InitInternal(byte[] tileSets)
    {
        var dict = new Dictionary<int, TileParams>();
        using (var reader = new System.IO.MemoryStream(tileSets))
        {
            var fixTmx = new TmxMap(reader);
            var tileSetsCount = fixTmx.Tilesets.Count;
            for (int j = 0; j < tileSetsCount; j++)
            {
                // The T property of a tileset becomes the Type of all its tiles; interning lets
                // equal type strings share one instance.
                string type = string.Intern(fixTmx.Tilesets[j].Properties["T"]);
                foreach (var tilePair in fixTmx.Tilesets[j].Tiles)
                {
                    string imageName = tilePair.Value.Image.Source;
                    var key = tilePair.Key + fixTmx.Tilesets[j].FirstGid; //加上firstGid 覆盖到所有timeSet
                    // The image name is the file name without folder and .png, e.g. a/b.png
                    // becomes b, unless a SourceId property replaces it.
                    imageName = imageName.Substring(imageName.LastIndexOf('/') + 1).Replace(".png", string.Empty);
                    if (tilePair.Value.Properties!=null&&tilePair.Value.Properties.ContainsKey("SourceId"))
                    {
                        imageName = tilePair.Value.Properties["SourceId"];
                    }
                    TileParams param = new TileParams()
                    {
                        Image = imageName,
                        Type = type,
                    };
                    // Assigning through the indexer keeps the last entry when ids repeat.
                    dict[key] = param;
                }
            }
        }
        // Published only after every tileset has been read.
        _tileSetIdDict = dict;
        return true;
    }

    /// <summary>
    ///  xy转 瓦片格子的tileId
    /// </summary>
    /// <param name="xy"></param>
    /// <returns></returns>
    public TileParams GetSource(XY xy,ELayer layer)
    {
        int tid = GetTid(xy,layer);
        // Id 0 means no tile in that layer.
        if (tid<=0)
        {
            return new TileParams();
        }
        else if (!_tileSetIdDict.ContainsKey(tid))
        {
            return new TileParams();
        }
        return _tileSetIdDict[tid];
    }

    public int GetTid(XY xy, ELayer layer)
    {
        // The black default yields id 0 for both layers while the texture is not loaded.
        Color xcolor = new Color(0, 0, 0, 1);
        if (TmxTexture != null)
        {
           xcolor = TmxTexture.GetPixel(xy.X, xy.Y);
        }

        if (layer == ELayer.Tile)
        {
            // Each layer is stored in one 8-bit channel, red for Tile and green for Sur, so ids go
            // from 0 to 255, rounded to the nearest as the channel holds id/255.
            return Mathf.RoundToInt(xcolor.r * 255);
        }
        else if (layer == ELayer.Sur)
        {
            // For example a green value of 0.2 gives 51.
            return Mathf.RoundToInt(xcolor.g * 255);
        }
        // None gives 0, which GetSource treats as empty.
        return 0;
    }
}
