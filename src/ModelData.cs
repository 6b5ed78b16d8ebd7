/*
 * Holds one row keyed by id with seven float timing and movement values and two string columns.
 * Init parses them from XML attributes, ToBytes writes them into a byte array, FromBytes restores
 * them in the same order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class ModelData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public float rpgCommonDelay { get; private set; }
    public float rpgSkillDelay4 { get; private set; }
    public float rpgSkillDelay1 { get; private set; }
    public float rpgSkillDelay2 { get; private set; }
    public float rpgSkillDelay3 { get; private set; }
    public float rpgMoveSpeed { get; private set; }
    public float rpgAttackDistance { get; private set; }
    public string animationEffectTime { get; private set; }
    public string DieSlogan { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Layout: one int and seven floats, 32 bytes, before the two length-prefixed
                // strings.
                writer.Write(this.id);
                // The skill delays are written 4, 1, 2, 3, not in numeric order; FromBytes and
                // bytes already produced by ToBytes follow this same order, so renumbering it
                // would swap values.
                writer.Write(this.rpgCommonDelay);
                writer.Write(this.rpgSkillDelay4);
                writer.Write(this.rpgSkillDelay1);
                writer.Write(this.rpgSkillDelay2);
                writer.Write(this.rpgSkillDelay3);
                writer.Write(this.rpgMoveSpeed);
                writer.Write(this.rpgAttackDistance);
                writer.Write(this.animationEffectTime);
                writer.Write(this.DieSlogan);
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
                // Each of the seven floats uses ReadSingle; ReadInt32 here would reinterpret the
                // same four bytes as an integer.
                this.rpgCommonDelay = reader.ReadSingle();
                this.rpgSkillDelay4 = reader.ReadSingle();
                this.rpgSkillDelay1 = reader.ReadSingle();
                this.rpgSkillDelay2 = reader.ReadSingle();
                this.rpgSkillDelay3 = reader.ReadSingle();
                this.rpgMoveSpeed = reader.ReadSingle();
                this.rpgAttackDistance = reader.ReadSingle();
                // animationEffectTime is stored as a string, not a float, so it is read with
                // ReadString after the floats.
                this.animationEffectTime = reader.ReadString();
                this.DieSlogan = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.rpgCommonDelay = node.Attributes["rpgCommonDelay"].TryParseFloat();
        this.rpgSkillDelay4 = node.Attributes["rpgSkillDelay4"].TryParseFloat();
        this.rpgSkillDelay1 = node.Attributes["rpgSkillDelay1"].TryParseFloat();
        this.rpgSkillDelay2 = node.Attributes["rpgSkillDelay2"].TryParseFloat();
        this.rpgSkillDelay3 = node.Attributes["rpgSkillDelay3"].TryParseFloat();
        this.rpgMoveSpeed = node.Attributes["rpgMoveSpeed"].TryParseFloat();
        this.rpgAttackDistance = node.Attributes["rpgAttackDistance"].TryParseFloat();
        this.animationEffectTime = node.Attributes["animationEffectTime"].TryParseString();
        // Attribute lookup is case-sensitive, so DieSlogan must be spelled with its capitals in
        // the XML.
        this.DieSlogan = node.Attributes["DieSlogan"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
