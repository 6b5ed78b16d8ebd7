/*
 * Holds one id-to-language row: Init reads both values from XML attributes, ToBytes and FromBytes
 * pack and unpack them in the same order, and GetKey returns the id.
 */
using System.IO;
using System.Xml;

public class LeagueLanguageData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public string language { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Example: id 3 with language "en" gives 7 bytes: 4 for the int, 1 length-prefix
                // byte and 2 UTF-8 bytes.
                writer.Write(this.id);
                writer.Write(this.language);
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
                // A buffer shorter than this layout makes these reads throw EndOfStreamException.
                this.id = reader.ReadInt32();
                this.language = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.language = node.Attributes["language"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
