/*
 * Holds one skill row keyed by id: two integer type columns, name, description and icon text, and
 * a buff value kept as an unparsed string. Init loads it from an XML element, ToBytes and
 * FromBytes convert it to and from a compact binary form with identical field order, and GetKey
 * returns id.
 */
using System.IO;
using System.Xml;

public class LegionSkillClientData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int skill_type { get; private set; }
    public string name { get; private set; }
    public string des { get; private set; }
    public string icon { get; private set; }
    public int buff_type { get; private set; }
    public string buff_value { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Layout: int, int, three strings, int, string; because ints and strings
                // alternate, one misordered read in FromBytes misreads every field after it.
                writer.Write(this.id);
                writer.Write(this.skill_type);
                writer.Write(this.name);
                writer.Write(this.des);
                writer.Write(this.icon);
                writer.Write(this.buff_type);
                writer.Write(this.buff_value);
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
                this.skill_type = reader.ReadInt32();
                this.name = reader.ReadString();
                this.des = reader.ReadString();
                this.icon = reader.ReadString();
                this.buff_type = reader.ReadInt32();
                // buff_value comes back as the same raw string; nothing here splits or converts
                // it.
                this.buff_value = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        // Each attribute is looked up by name, so only the attribute names matter, not their order
        // in the XML element.
        this.id = node.Attributes["id"].TryParseInt();
        this.skill_type = node.Attributes["skill_type"].TryParseInt();
        this.name = node.Attributes["name"].TryParseString();
        this.des = node.Attributes["des"].TryParseString();
        this.icon = node.Attributes["icon"].TryParseString();
        this.buff_type = node.Attributes["buff_type"].TryParseInt();
        this.buff_value = node.Attributes["buff_value"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
