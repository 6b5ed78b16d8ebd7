/*
 * Holds one id-to-int row: Init reads both XML attributes, ToBytes writes two Int32 values,
 * FromBytes reads them back, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MonsterSeriesData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int para { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Two 4-byte ints give a fixed 8-byte buffer; id 7 with para 2 becomes 07 00 00 00
                // 02 00 00 00, little-endian.
                writer.Write(this.id);
                writer.Write(this.para);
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
                // A buffer under 8 bytes makes this read throw EndOfStreamException.
                this.para = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.para = node.Attributes["para"].TryParseInt();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
