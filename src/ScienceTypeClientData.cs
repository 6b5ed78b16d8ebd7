/*
 * Holds one science type row of four ints and two strings. Init reads the row from an XML element,
 * and ToBytes and FromBytes convert it to and from a positional binary record that both must lay
 * out identically.
 */
using System.IO;
using System.Xml;

public class ScienceTypeClientData : CommonObject,ITableBase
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

    public int order
    {
        get;
        private set;
    }

    public int unlock_science_level
    {
        get;
        private set;
    }

    /// <summary>
    /// The layout is id, type, name, icon, order, unlock_science_level: 16 fixed bytes plus two
    /// length-prefixed strings. An empty name and icon give 18 bytes, and a name of "abc" gives 21.
    /// A null string makes the writer throw.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.id);
                writer.Write(this.type);
                writer.Write(this.name);
                writer.Write(this.icon);
                writer.Write(this.order);
                writer.Write(this.unlock_science_level);
                writer.Close();
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Reads in the same order as ToBytes. Bytes after unlock_science_level are ignored, and a
    /// short buffer throws EndOfStreamException.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                this.id = reader.ReadInt32();
                this.type = reader.ReadInt32();
                this.name = reader.ReadString();
                this.icon = reader.ReadString();
                this.order = reader.ReadInt32();
                this.unlock_science_level = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        this.type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
        this.name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
        this.icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
        this.order = ClientDataExtHelper.TryParseInt(node.Attributes["order"]);
        this.unlock_science_level = ClientDataExtHelper.TryParseInt(node.Attributes["unlock_science_level"]);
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
