/*
 * Holds one science row of 21 values: ints, 64-bit costs and amounts, and several strings. Init
 * parses the row from an XML element, ToBytes packs it into a positional binary record, and
 * FromBytes unpacks it. The two binary methods must agree on order and width, because the record
 * carries no field names. Eight of the values are longs, so they take 8 bytes each and go through
 * the long helper and reader, not the int ones. The strings stay null until Init or FromBytes
 * runs.
 */
using System.IO;
using System.Xml;

public class ScienceClientData : CommonObject,ITableBase
{
    #region ITableBase
    public int id
    {
        get;
        private set;
    }

    public int group_id
    {
        get;
        private set;
    }

    public int type_science
    {
        get;
        private set;
    }

    public int lv_science
    {
        get;
        private set;
    }

    public string condition_science
    {
        get;
        private set;
    }

    public string condition_building
    {
        get;
        private set;
    }

    /// <summary>
    /// wood through time, plus para and power, are longs: each takes 8 bytes and must be read with
    /// ReadInt64. Reading one with ReadInt32 would leave 4 bytes behind and shift every later
    /// field.
    /// </summary>
    public long wood
    {
        get;
        private set;
    }

    public long stone
    {
        get;
        private set;
    }

    public long iron
    {
        get;
        private set;
    }

    public long food
    {
        get;
        private set;
    }

    public long silver
    {
        get;
        private set;
    }

    public long time
    {
        get;
        private set;
    }

    public int effect_type
    {
        get;
        private set;
    }

    public long para
    {
        get;
        private set;
    }

    public long power
    {
        get;
        private set;
    }

    public int lv_max
    {
        get;
        private set;
    }

    public string name
    {
        get;
        private set;
    }

    public string icon
    {
        get;
        private set;
    }

    public string desc
    {
        get;
        private set;
    }

    public string pos
    {
        get;
        private set;
    }

    public string pos_next
    {
        get;
        private set;
    }

    /// <summary>
    /// Writes 6 ints (24 bytes), 8 longs (64 bytes) and 7 length-prefixed strings, so the smallest
    /// record, with every string empty, is 95 bytes. Any null string makes BinaryWriter throw.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.id);
                writer.Write(this.group_id);
                writer.Write(this.type_science);
                writer.Write(this.lv_science);
                writer.Write(this.condition_science);
                writer.Write(this.condition_building);
                writer.Write(this.wood);
                writer.Write(this.stone);
                writer.Write(this.iron);
                writer.Write(this.food);
                writer.Write(this.silver);
                writer.Write(this.time);
                writer.Write(this.effect_type);
                writer.Write(this.para);
                writer.Write(this.power);
                writer.Write(this.lv_max);
                writer.Write(this.name);
                writer.Write(this.icon);
                writer.Write(this.desc);
                writer.Write(this.pos);
                writer.Write(this.pos_next);
                writer.Close();
            }
            // The bytes are copied after the writer has closed and flushed the stream; a closed
            // MemoryStream still returns its contents.
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Reads in the same order as the writes. A short buffer throws EndOfStreamException with the
    /// earlier properties already replaced, and bytes after pos_next are ignored.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                this.id = reader.ReadInt32();
                this.group_id = reader.ReadInt32();
                this.type_science = reader.ReadInt32();
                this.lv_science = reader.ReadInt32();
                this.condition_science = reader.ReadString();
                this.condition_building = reader.ReadString();
                this.wood = reader.ReadInt64();
                this.stone = reader.ReadInt64();
                this.iron = reader.ReadInt64();
                this.food = reader.ReadInt64();
                this.silver = reader.ReadInt64();
                this.time = reader.ReadInt64();
                // effect_type is a 4-byte int between two runs of 8-byte longs; reading it at this
                // width keeps para and power aligned.
                this.effect_type = reader.ReadInt32();
                this.para = reader.ReadInt64();
                this.power = reader.ReadInt64();
                this.lv_max = reader.ReadInt32();
                this.name = reader.ReadString();
                this.icon = reader.ReadString();
                this.desc = reader.ReadString();
                this.pos = reader.ReadString();
                this.pos_next = reader.ReadString();
                reader.Close();
            }
        }
    }

    /// <summary>
    /// Each property is parsed from the attribute of the same name with the helper for its type;
    /// the eight long values go through TryParseLong, so they are not limited to the int range. An
    /// absent attribute reaches the helper as null.
    /// </summary>
    public void Init(XmlNode node)
    {
        this.id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        this.group_id = ClientDataExtHelper.TryParseInt(node.Attributes["group_id"]);
        this.type_science = ClientDataExtHelper.TryParseInt(node.Attributes["type_science"]);
        this.lv_science = ClientDataExtHelper.TryParseInt(node.Attributes["lv_science"]);
        this.condition_science = ClientDataExtHelper.TryParseString(node.Attributes["condition_science"]);
        this.condition_building = ClientDataExtHelper.TryParseString(node.Attributes["condition_building"]);
        this.wood = ClientDataExtHelper.TryParseLong(node.Attributes["wood"]);
        this.stone = ClientDataExtHelper.TryParseLong(node.Attributes["stone"]);
        this.iron = ClientDataExtHelper.TryParseLong(node.Attributes["iron"]);
        this.food = ClientDataExtHelper.TryParseLong(node.Attributes["food"]);
        this.silver = ClientDataExtHelper.TryParseLong(node.Attributes["silver"]);
        this.time = ClientDataExtHelper.TryParseLong(node.Attributes["time"]);
        this.effect_type = ClientDataExtHelper.TryParseInt(node.Attributes["effect_type"]);
        this.para = ClientDataExtHelper.TryParseLong(node.Attributes["para"]);
        this.power = ClientDataExtHelper.TryParseLong(node.Attributes["power"]);
        this.lv_max = ClientDataExtHelper.TryParseInt(node.Attributes["lv_max"]);
        this.name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
        this.icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
        this.desc = ClientDataExtHelper.TryParseString(node.Attributes["desc"]);
        this.pos = ClientDataExtHelper.TryParseString(node.Attributes["pos"]);
        this.pos_next = ClientDataExtHelper.TryParseString(node.Attributes["pos_next"]);
    }
    #endregion
    /// <summary>
    /// 获取 id
    /// </summary>
    /// <returns>id</returns>
    public object GetKey()
    {
        // Returns id boxed as object, so object-keyed lookups need a boxed int; a long with the
        // same value does not match.
        return id;
    }
}
