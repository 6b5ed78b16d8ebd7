// Replacement of TiledSharp (called members only): reads the tilesets of a TMX map, with their
// properties and their tiles' images and properties.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Assets._3rd.TiledSharp
{
    /// <summary>
    /// Properties by name; a missing name throws.
    /// </summary>
    public class PropertyDict : Dictionary<string, string>
    {
        public PropertyDict(XElement properties)
        {
            if (properties == null) return;
            foreach (var p in properties.Elements("property")) this[(string)p.Attribute("name")] = (string)p.Attribute("value");
        }
    }

    public class TmxImage
    {
        public string Source;
    }

    public class TmxTilesetTile
    {
        public TmxImage Image;
        public PropertyDict Properties;

        public TmxTilesetTile(XElement tile)
        {
            XElement image = tile.Element("image");
            if (image != null) Image = new TmxImage { Source = (string)image.Attribute("source") };
            Properties = new PropertyDict(tile.Element("properties"));
        }
    }

    public class TmxTileset
    {
        public int FirstGid;
        public PropertyDict Properties;
        public Dictionary<int, TmxTilesetTile> Tiles = new Dictionary<int, TmxTilesetTile>();

        public TmxTileset(XElement tileset)
        {
            // A tileset given by a source attribute is not loaded here, so it keeps only its
            // firstgid, with no tiles or properties; TiledSharp reads the external file.
            FirstGid = (int?)tileset.Attribute("firstgid") ?? 1;
            Properties = new PropertyDict(tileset.Element("properties"));
            foreach (var tile in tileset.Elements("tile")) Tiles[(int)tile.Attribute("id")] = new TmxTilesetTile(tile);
        }
    }

    public class TmxMap
    {
        public List<TmxTileset> Tilesets;

        public TmxMap(Stream stream)
        {
            XElement map = XDocument.Load(stream).Root;
            Tilesets = map.Elements("tileset").Select(t => new TmxTileset(t)).ToList();
        }
    }
}
