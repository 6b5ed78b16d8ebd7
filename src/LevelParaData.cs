/*
 * Holds one id-to-float row: Init parses both XML attributes, ToBytes writes an int then a float,
 * FromBytes reads them back, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class LevelParaData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public float para { get; private set; }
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
                // The float is stored as a 4-byte IEEE single, so every serialised row is exactly
                // 8 bytes.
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
                // ReadSingle must match the float written in ToBytes; ReadInt32 here would
                // reinterpret the same four bytes as an integer.
                this.para = reader.ReadSingle();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.para = node.Attributes["para"].TryParseFloat();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
