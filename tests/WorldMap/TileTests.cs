using System.Collections.Generic;
using System.IO;
using System.Text;
using Assets._3rd.TiledSharp;
using UnityEngine;
using Xunit;

/// <summary>
/// The world map's tiles: the tileset, the map texture and tile positions; the camera that follows the player.
/// </summary>
public class TileTests
{
    // The map data is loaded once, by the first TileCal45, from the folders set here.
    public TileTests() { Frames.EnsureUI(); }

    [Fact]
    public void ATilesetGivesItsTypeAndTheImageOfEachTileByItsGlobalId()
    {
        var map = new TmxMap(new MemoryStream(Encoding.UTF8.GetBytes(
            "<map><tileset firstgid=\"5\"><properties><property name=\"T\" value=\"Snow\"/></properties>" +
            "<tile id=\"0\"><image source=\"Tiles/snow_01.png\"/></tile>" +
            "<tile id=\"2\"><properties><property name=\"SourceId\" value=\"lake_02\"/></properties><image source=\"Tiles/x.png\"/></tile>" +
            "</tileset><tileset firstgid=\"9\"/></map>")));
        Assert.Equal(2, map.Tilesets.Count);
        TmxTileset set = map.Tilesets[0];
        Assert.Equal(5, set.FirstGid);
        Assert.Equal("Snow", set.Properties["T"]);
        Assert.Equal("Tiles/snow_01.png", set.Tiles[0].Image.Source);
        Assert.Empty(set.Tiles[0].Properties);
        Assert.Equal("lake_02", set.Tiles[2].Properties["SourceId"]);
        Assert.Throws<KeyNotFoundException>(() => map.Tilesets[1].Properties["T"]);
    }

    [Fact]
    public void TheMapTextureGivesEachTileItsGroundAndSceneryFromTheTileset()
    {
        var tiles = new GameObject("Tiles").AddComponent<TileCal45>();
        Assert.True(Frames.Until(() => tiles.DataReady));
        UnityEngine.Object.DestroyImmediate(tiles.gameObject);
        TileData data = Singleton<TileData>.instance;

        // Red is the ground's id and green the scenery's; pixel (X/2, Y) from the bottom.
        Assert.Equal(1, data.GetTid(new XY(101, 402), TileData.ELayer.Tile));
        Assert.Equal(2, data.GetTid(new XY(101, 402), TileData.ELayer.Sur));
        Assert.Equal(0, data.GetTid(new XY(101, 401), TileData.ELayer.Sur));
        TileParams ground = data.GetSource(new XY(100, 400), TileData.ELayer.Tile);
        TileParams tree = data.GetSource(new XY(98, 404), TileData.ELayer.Sur);
        Assert.Equal(new[] { "Desert", "desert_01", "Sur", "tree_01" }, new[] { ground.Type, ground.Image, tree.Type, tree.Image });
        Assert.Null(data.GetSource(new XY(100, 400), TileData.ELayer.Sur).Image);
        // Past the edge the nearest pixel counts.
        Assert.Equal(1, data.GetTid(new XY(-5, 5000), TileData.ELayer.Tile));
    }

    [Fact]
    public void ATilesPositionAndThePointsAroundItGiveTheTileBack()
    {
        var cal = new GameObject("Cal").AddComponent<TileCal45>();
        try
        {
            foreach (var xy in new[] { new XY(200, 400), new XY(201, 401), new XY(0, 0) })
            {
                Vector2 p = TileCal45.GetTilePosition(xy.X, xy.Y);
                Assert.Equal(xy, TileCal45.GetXY(p));
                // Inside the tile's diamond (half-diagonal 0.707).
                Assert.Equal(xy, TileCal45.GetXY(p + new Vector2(0.3f, -0.3f)));
            }
            // Past the diamond's edge: the next column, and the row above (world z up is row - 1).
            Vector2 city = TileCal45.GetTilePosition(200, 400);
            Assert.Equal(new XY(201, 399), TileCal45.GetXY(city + new Vector2(0.5f, 0.4f)));
            Assert.Equal(new XY(200, 402), TileCal45.GetXY(city + new Vector2(0.1f, -1.2f)));
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(cal.gameObject);
        }
    }

    [Fact]
    public void TheCameraFollowsOnlyThePlayersMovesFromWhereItStoodAtTheStart()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(3, 4, 5);
        var camera = new GameObject("FollowCamera").AddComponent<FollowCamera>();
        Frames.Run(0.1f);
        player.transform.position += new Vector3(1, 2, 3);
        Frames.Run(0.1f);
        Assert.Equal(new Vector3(1, 2, 0), camera.TotalMoveDis);
        Assert.Equal(new Vector3(1, 2, 0), camera.transform.position);
        UnityEngine.Object.DestroyImmediate(player);
        UnityEngine.Object.DestroyImmediate(camera.gameObject);
    }
}
