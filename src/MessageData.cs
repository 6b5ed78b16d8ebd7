/*
 * Holds one id-to-text row: Init reads both XML attributes, ToBytes writes the int and then the
 * string, FromBytes reads them back in that order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MessageData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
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
                writer.Write(this.id);
                // A text of 200 UTF-8 bytes needs a two-byte length prefix, since the 7-bit
                // encoding holds only 0 to 127 in one byte.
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
                this.text = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.text = node.Attributes["text"].TryParseString();
    }

    public object GetKey()
    {
        // The int id is boxed into an object here.
        return this.id;
    }

    #endregion
}
