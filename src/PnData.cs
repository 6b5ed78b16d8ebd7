/*
 * Holds one row keyed by id with a type, a para int and a text string. Init fills it from XML
 * attributes, ToBytes packs it, FromBytes unpacks it in the same order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class PnData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int type { get; private set; }
    public int para { get; private set; }
    public string text { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Three ints take the first 12 bytes, then text follows as a length-prefixed UTF-8
                // string.
                writer.Write(this.id);
                writer.Write(this.type);
                writer.Write(this.para);
                writer.Write(this.text);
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
                this.type = reader.ReadInt32();
                this.para = reader.ReadInt32();
                this.text = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        // Missing attributes reach the parse helpers as null, since the name indexer of Attributes
        // returns null when no such attribute exists.
        this.id = node.Attributes["id"].TryParseInt();
        this.type = node.Attributes["type"].TryParseInt();
        this.para = node.Attributes["para"].TryParseInt();
        this.text = node.Attributes["text"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
