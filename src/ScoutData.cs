/*
 * Holds one scout row of four ints. Init parses it from XML, ToBytes converts it to a fixed
 * 16-byte record, and FromBytes converts it back.
 */
using System.IO;
using System.Xml;

public class ScoutData : CommonObject,ITableBase
{
    #region ITableBase
    public int id
    {
        get;
        private set;
    }

    public int type
    {
        get;
        private set;
    }

    public int para
    {
        get;
        private set;
    }

    public int gold
    {
        get;
        private set;
    }

    /// <summary>
    /// With no strings, every record is exactly 16 bytes: id at offset 0, type at 4, para at 8 and
    /// gold at 12, each little-endian.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.id);
                writer.Write(this.type);
                writer.Write(this.para);
                writer.Write(this.gold);
                writer.Close();
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// A buffer shorter than 16 bytes throws EndOfStreamException; a longer one is read only up to
    /// byte 16.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                this.id = reader.ReadInt32();
                this.type = reader.ReadInt32();
                this.para = reader.ReadInt32();
                this.gold = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        this.type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
        this.para = ClientDataExtHelper.TryParseInt(node.Attributes["para"]);
        this.gold = ClientDataExtHelper.TryParseInt(node.Attributes["gold"]);
    }
    #endregion
    /// <summary>
    /// 获取 id
    /// </summary>
    /// <returns>id</returns>
    public object GetKey()
    {
        return id;
    }
}
