/*
 * Holds one row of a table keyed by id, with level and exp ints and two text columns. Init fills
 * the row from the attributes of an XML element. ToBytes packs the five fields into a byte array
 * and FromBytes reads them back in the same order, so a row written by ToBytes round-trips through
 * FromBytes. GetKey exposes id as the row key.
 */
using System.IO;
using System.Xml;

public class LeagueGiftExpData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int level { get; private set; }
    public int exp { get; private set; }
    public string alliance_gift_id { get; private set; }
    public string rate { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Field order here is the binary layout FromBytes expects: three 4-byte
                // little-endian ints, then two length-prefixed UTF-8 strings.
                writer.Write(this.id);
                writer.Write(this.level);
                writer.Write(this.exp);
                writer.Write(this.alliance_gift_id);
                writer.Write(this.rate);
                writer.Close();
            }
            // The writer is closed first so its buffered bytes reach the stream; ToArray still
            // works on the closed MemoryStream.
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
                this.level = reader.ReadInt32();
                this.exp = reader.ReadInt32();
                this.alliance_gift_id = reader.ReadString();
                this.rate = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.level = node.Attributes["level"].TryParseInt();
        this.exp = node.Attributes["exp"].TryParseInt();
        this.alliance_gift_id = node.Attributes["alliance_gift_id"].TryParseString();
        this.rate = node.Attributes["rate"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
