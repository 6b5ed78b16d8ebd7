/*
 * Holds one row keyed by id with a type, two integer parameters, a mission string and an exp
 * value. Init reads them from XML attributes, ToBytes writes them as int, int, int, int, string,
 * int, FromBytes reads the same sequence, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MissionData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int type { get; private set; }
    public int para1 { get; private set; }
    public int para2 { get; private set; }
    public string mission { get; private set; }
    public int exp { get; private set; }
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
                writer.Write(this.type);
                writer.Write(this.para1);
                writer.Write(this.para2);
                // The string sits between para2 and exp, so exp's offset depends on the string
                // length: a 5-byte mission puts exp at byte 22 (16 bytes of ints, 1 length byte, 5
                // string bytes).
                writer.Write(this.mission);
                writer.Write(this.exp);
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
                this.para1 = reader.ReadInt32();
                this.para2 = reader.ReadInt32();
                this.mission = reader.ReadString();
                // exp is read last, after the string, to mirror ToBytes.
                this.exp = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.type = node.Attributes["type"].TryParseInt();
        this.para1 = node.Attributes["para1"].TryParseInt();
        this.para2 = node.Attributes["para2"].TryParseInt();
        this.mission = node.Attributes["mission"].TryParseString();
        this.exp = node.Attributes["exp"].TryParseInt();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
