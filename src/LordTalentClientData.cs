/*
 * Holds one talent row keyed by id: seven integer columns such as group, level, condition talent
 * and effect values, followed by five text columns for icon, name, description and two positions.
 * Init loads it from an XML element, ToBytes and FromBytes write and read the twelve fields in one
 * fixed order, and GetKey returns id. Unlike the other rows in this document it implements
 * ITableBase without deriving from CommonObject.
 */
using System.IO;
using System.Xml;

public class LordTalentClientData : ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public int group_id { get; private set; }
    public int level { get; private set; }
    public int condition_talent { get; private set; }
    public int effect_type { get; private set; }
    public int para { get; private set; }
    public int lv_max { get; private set; }
    public string icon { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public string pos { get; private set; }
    public string pos_next { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Seven 4-byte ints come first (28 bytes), then five length-prefixed strings;
                // FromBytes relies on exactly this split.
                writer.Write(this.id);
                writer.Write(this.group_id);
                writer.Write(this.level);
                writer.Write(this.condition_talent);
                writer.Write(this.effect_type);
                writer.Write(this.para);
                writer.Write(this.lv_max);
                writer.Write(this.icon);
                writer.Write(this.name);
                writer.Write(this.desc);
                writer.Write(this.pos);
                writer.Write(this.pos_next);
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
                this.group_id = reader.ReadInt32();
                this.level = reader.ReadInt32();
                this.condition_talent = reader.ReadInt32();
                this.effect_type = reader.ReadInt32();
                this.para = reader.ReadInt32();
                this.lv_max = reader.ReadInt32();
                this.icon = reader.ReadString();
                this.name = reader.ReadString();
                this.desc = reader.ReadString();
                this.pos = reader.ReadString();
                this.pos_next = reader.ReadString();
                // Any bytes left in the buffer after pos_next are not read.
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        // The integer columns go through TryParseInt, while the text columns below read Value
        // directly.
        this.id = node.Attributes["id"].TryParseInt();
        this.group_id = node.Attributes["group_id"].TryParseInt();
        this.level = node.Attributes["level"].TryParseInt();
        this.condition_talent = node.Attributes["condition_talent"].TryParseInt();
        this.effect_type = node.Attributes["effect_type"].TryParseInt();
        this.para = node.Attributes["para"].TryParseInt();
        this.lv_max = node.Attributes["lv_max"].TryParseInt();
        // The name indexer of Attributes returns null for a missing attribute, so icon, name,
        // desc, pos and pos_next must all be present or reading Value throws a
        // NullReferenceException.
        this.icon = node.Attributes["icon"].Value;
        this.name = node.Attributes["name"].Value;
        this.desc = node.Attributes["desc"].Value;
        this.pos = node.Attributes["pos"].Value;
        this.pos_next = node.Attributes["pos_next"].Value;
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
