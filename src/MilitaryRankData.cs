/*
 * Holds one row keyed by id for a character and rank pair: three float growth values, a growth
 * string, six item ints, a buff string, a rank value string and a time int. Init parses each from
 * a same-named XML attribute, ToBytes writes all sixteen fields into one byte array and FromBytes
 * reads them back in the identical order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MilitaryRankData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int character_id { get; private set; }
    public int rank { get; private set; }
    public float str_grow { get; private set; }
    public float dex_grow { get; private set; }
    public float int_grow { get; private set; }
    public string attr_grow { get; private set; }
    public int item1 { get; private set; }
    public int item2 { get; private set; }
    public int item3 { get; private set; }
    public int item4 { get; private set; }
    public int item5 { get; private set; }
    public int item6 { get; private set; }
    public string buff { get; private set; }
    public string rank_value { get; private set; }
    public int time { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Layout: three ints, three floats, a string, six ints, two strings and a final
                // int, so a row is 52 fixed bytes (ten ints and three floats) plus the three
                // strings with their length prefixes.
                writer.Write(this.id);
                writer.Write(this.character_id);
                writer.Write(this.rank);
                writer.Write(this.str_grow);
                writer.Write(this.dex_grow);
                writer.Write(this.int_grow);
                writer.Write(this.attr_grow);
                writer.Write(this.item1);
                writer.Write(this.item2);
                writer.Write(this.item3);
                writer.Write(this.item4);
                writer.Write(this.item5);
                writer.Write(this.item6);
                writer.Write(this.buff);
                writer.Write(this.rank_value);
                writer.Write(this.time);
                writer.Close();
            }
            bytes = memoryStream.ToArray();
        }
        return bytes;
    }
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(memoryStream))
            {
                this.id = reader.ReadInt32();
                this.character_id = reader.ReadInt32();
                this.rank = reader.ReadInt32();
                // The three growth values use ReadSingle to match the floats written in ToBytes.
                this.str_grow = reader.ReadSingle();
                this.dex_grow = reader.ReadSingle();
                this.int_grow = reader.ReadSingle();
                // attr_grow is a string between the floats and the item ints; reading it as
                // anything else shifts every later field.
                this.attr_grow = reader.ReadString();
                this.item1 = reader.ReadInt32();
                this.item2 = reader.ReadInt32();
                this.item3 = reader.ReadInt32();
                this.item4 = reader.ReadInt32();
                this.item5 = reader.ReadInt32();
                this.item6 = reader.ReadInt32();
                this.buff = reader.ReadString();
                this.rank_value = reader.ReadString();
                // A buffer cut short anywhere before this point makes one of these reads throw
                // EndOfStreamException.
                this.time = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.character_id = node.Attributes["character_id"].TryParseInt();
        this.rank = node.Attributes["rank"].TryParseInt();
        // TryParseFloat fills the three growth columns; every other numeric column uses
        // TryParseInt, matching each property's type.
        this.str_grow = node.Attributes["str_grow"].TryParseFloat();
        this.dex_grow = node.Attributes["dex_grow"].TryParseFloat();
        this.int_grow = node.Attributes["int_grow"].TryParseFloat();
        this.attr_grow = node.Attributes["attr_grow"].TryParseString();
        this.item1 = node.Attributes["item1"].TryParseInt();
        this.item2 = node.Attributes["item2"].TryParseInt();
        this.item3 = node.Attributes["item3"].TryParseInt();
        this.item4 = node.Attributes["item4"].TryParseInt();
        this.item5 = node.Attributes["item5"].TryParseInt();
        this.item6 = node.Attributes["item6"].TryParseInt();
        // buff and rank_value stay raw strings; this class does not parse them.
        this.buff = node.Attributes["buff"].TryParseString();
        this.rank_value = node.Attributes["rank_value"].TryParseString();
        this.time = node.Attributes["time"].TryParseInt();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
