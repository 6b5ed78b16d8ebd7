/*
 * Holds one monster row of static data using the same three conversions as the hero record: Init
 * parses an XML element, ToBytes writes a positional binary record and FromBytes reads it back.
 * All 20 properties have private setters, so only these methods change them. The binary record has
 * no header or field names, so the two binary methods must list the properties in the same order
 * with the same types. A new instance's strings are null and cannot be serialized until Init or
 * FromBytes has run.
 */
using System.IO;
using System.Xml;

public class RpgMonsterData : CommonObject,ITableBase
{
    #region ITableBase
    public int id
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

    public string model
    {
        get;
        private set;
    }

    public int lv
    {
        get;
        private set;
    }

    public int quality
    {
        get;
        private set;
    }

    /// <summary>
    /// attribute is a length-prefixed string, so it is variable length and decides the offsets of
    /// the 12 numeric values and DieSlogan that follow it.
    /// </summary>
    public string attribute
    {
        get;
        private set;
    }

    public int rpgCommonAttackID
    {
        get;
        private set;
    }

    public int rpgSkillAttackID4
    {
        get;
        private set;
    }

    public int rpgSkillAttackID1
    {
        get;
        private set;
    }

    public int rpgSkillAttackID2
    {
        get;
        private set;
    }

    public int rpgSkillAttackID3
    {
        get;
        private set;
    }

    public float rpgCommonEngryAdd
    {
        get;
        private set;
    }

    public float rpgSkillEngryAdd4
    {
        get;
        private set;
    }

    public float rpgSkillEngryAdd1
    {
        get;
        private set;
    }

    public float rpgSkillEngryAdd2
    {
        get;
        private set;
    }

    public float rpgSkillEngryAdd3
    {
        get;
        private set;
    }

    public float rpgBeHitEngryAdd
    {
        get;
        private set;
    }

    public float rpgKillEngryAdd
    {
        get;
        private set;
    }

    public string DieSlogan
    {
        get;
        private set;
    }

    /// <summary>
    /// Writes 8 ints and 7 floats (60 fixed bytes) plus 5 length-prefixed strings, so a record with
    /// all strings empty is 65 bytes; setting name to "abc" adds 3 bytes, giving 68. BinaryWriter
    /// throws on a null string, so a string left null stops serialization.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.id);
                writer.Write(this.name);
                writer.Write(this.icon);
                writer.Write(this.model);
                writer.Write(this.lv);
                writer.Write(this.quality);
                writer.Write(this.attribute);
                writer.Write(this.rpgCommonAttackID);
                writer.Write(this.rpgSkillAttackID4);
                writer.Write(this.rpgSkillAttackID1);
                writer.Write(this.rpgSkillAttackID2);
                writer.Write(this.rpgSkillAttackID3);
                writer.Write(this.rpgCommonEngryAdd);
                writer.Write(this.rpgSkillEngryAdd4);
                writer.Write(this.rpgSkillEngryAdd1);
                writer.Write(this.rpgSkillEngryAdd2);
                writer.Write(this.rpgSkillEngryAdd3);
                writer.Write(this.rpgBeHitEngryAdd);
                writer.Write(this.rpgKillEngryAdd);
                writer.Write(this.DieSlogan);
                // Closing flushes the writer into the stream; ToArray on the closed MemoryStream
                // still returns every written byte.
                writer.Close();
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Mirrors ToBytes read for read. A short buffer throws EndOfStreamException after some
    /// properties have already been replaced, and any bytes after DieSlogan are ignored.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                this.id = reader.ReadInt32();
                this.name = reader.ReadString();
                this.icon = reader.ReadString();
                this.model = reader.ReadString();
                this.lv = reader.ReadInt32();
                this.quality = reader.ReadInt32();
                this.attribute = reader.ReadString();
                this.rpgCommonAttackID = reader.ReadInt32();
                // As on the write side, ID4 is read before IDs 1 to 3; both are 4-byte ints, so a
                // mismatched order would not throw but would swap the values.
                this.rpgSkillAttackID4 = reader.ReadInt32();
                this.rpgSkillAttackID1 = reader.ReadInt32();
                this.rpgSkillAttackID2 = reader.ReadInt32();
                this.rpgSkillAttackID3 = reader.ReadInt32();
                this.rpgCommonEngryAdd = reader.ReadSingle();
                this.rpgSkillEngryAdd4 = reader.ReadSingle();
                this.rpgSkillEngryAdd1 = reader.ReadSingle();
                this.rpgSkillEngryAdd2 = reader.ReadSingle();
                this.rpgSkillEngryAdd3 = reader.ReadSingle();
                this.rpgBeHitEngryAdd = reader.ReadSingle();
                this.rpgKillEngryAdd = reader.ReadSingle();
                this.DieSlogan = reader.ReadString();
                reader.Close();
            }
        }
    }

    /// <summary>
    /// Assigns all 20 properties from the node's attributes, each through the helper for its type.
    /// An absent attribute reaches the helper as null, and node must be an element, because
    /// Attributes is null for other node types.
    /// </summary>
    public void Init(XmlNode node)
    {
        this.id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        this.name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
        this.icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
        this.model = ClientDataExtHelper.TryParseString(node.Attributes["model"]);
        this.lv = ClientDataExtHelper.TryParseInt(node.Attributes["lv"]);
        this.quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
        this.attribute = ClientDataExtHelper.TryParseString(node.Attributes["attribute"]);
        this.rpgCommonAttackID = ClientDataExtHelper.TryParseInt(node.Attributes["rpgCommonAttackID"]);
        this.rpgSkillAttackID4 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID4"]);
        this.rpgSkillAttackID1 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID1"]);
        this.rpgSkillAttackID2 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID2"]);
        this.rpgSkillAttackID3 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID3"]);
        this.rpgCommonEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgCommonEngryAdd"]);
        this.rpgSkillEngryAdd4 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd4"]);
        this.rpgSkillEngryAdd1 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd1"]);
        this.rpgSkillEngryAdd2 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd2"]);
        this.rpgSkillEngryAdd3 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd3"]);
        this.rpgBeHitEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgBeHitEngryAdd"]);
        this.rpgKillEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgKillEngryAdd"]);
        this.DieSlogan = ClientDataExtHelper.TryParseString(node.Attributes["DieSlogan"]);
    }
    #endregion
    /// <summary>
    /// 获取 id
    /// </summary>
    /// <returns>id</returns>
    public object GetKey()
    {
        // Returns id boxed, so lookups keyed by object match only a boxed int of the same value,
        // not a long or a string form of it.
        return id;
    }
}
