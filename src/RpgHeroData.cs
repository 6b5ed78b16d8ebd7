/*
 * Holds one hero row of static game data and moves it between three forms: an XML element parsed
 * by Init, a byte array built by ToBytes, and those same bytes read back by FromBytes. All 48
 * properties have private setters, so only these methods put values in, and each of them assigns
 * or writes every property. ToBytes and FromBytes share a positional binary layout with no field
 * names, type tags or header, so a buffer can only be read by code that lists the same properties
 * in the same order with the same types. A fresh instance has null strings, so Init or FromBytes
 * must run before ToBytes.
 */
using System.IO;
using System.Xml;

public class RpgHeroData : CommonObject, ITableBase
{
    #region ITableBase
    /// <summary>
    /// Table key returned by GetKey; it is written first, so it fills bytes 0 to 3 of every buffer,
    /// little-endian.
    /// </summary>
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

    public string title
    {
        get;
        private set;
    }

    public string description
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

    public int attributeType
    {
        get;
        private set;
    }

    public float InitAttribStr
    {
        get;
        private set;
    }

    public float InitAttribDex
    {
        get;
        private set;
    }

    public float InitAttribInt
    {
        get;
        private set;
    }

    public float InitAttribHP
    {
        get;
        private set;
    }

    public float InitPhysicalAtk
    {
        get;
        private set;
    }

    public float InitMagicAtk
    {
        get;
        private set;
    }

    public float InitPhysicalDef
    {
        get;
        private set;
    }

    public float InitMagicDef
    {
        get;
        private set;
    }

    public int rpgCommonAttackID
    {
        get;
        private set;
    }

    /// <summary>
    /// rpgSkillAttackID4 comes before IDs 1 to 3 in declaration, writing, reading and parsing
    /// alike; this position is part of the byte layout, so moving it in one method but not the
    /// other shifts or swaps later values.
    /// </summary>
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

    public int corpsSkillType1
    {
        get;
        private set;
    }

    public int corpsSkillType2
    {
        get;
        private set;
    }

    public int corpsSkillType3
    {
        get;
        private set;
    }

    public int corpsSkillType4
    {
        get;
        private set;
    }

    public int corpsType
    {
        get;
        private set;
    }

    public int corpsAttackDistance
    {
        get;
        private set;
    }

    public int corpsCommonAttackDelay
    {
        get;
        private set;
    }

    public int corpsSkillAttackDelay
    {
        get;
        private set;
    }

    public int corpsCommonAttackTime
    {
        get;
        private set;
    }

    public int corpsSkillAttackTime
    {
        get;
        private set;
    }

    public int corpsSelfMoveSpeed
    {
        get;
        private set;
    }

    public int corpsSelfMoveType
    {
        get;
        private set;
    }

    /// <summary>
    /// shootEffect and bleastEffect are length-prefixed strings between the corps integers and
    /// militaryRank, so the byte offset of every value after them depends on their contents.
    /// </summary>
    public string shootEffect
    {
        get;
        private set;
    }

    public string bleastEffect
    {
        get;
        private set;
    }

    public int militaryRank
    {
        get;
        private set;
    }

    public int quality
    {
        get;
        private set;
    }

    public float rpgCommonEngryAdd
    {
        get;
        private set;
    }

    /// <summary>
    /// The energy values are floats at 4 bytes each; if one were changed to double on only the
    /// write or only the read side, every value after it would be misread.
    /// </summary>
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

    public int getType
    {
        get;
        private set;
    }

    public int priority
    {
        get;
        private set;
    }

    public string AttackAnimSlogan
    {
        get;
        private set;
    }

    public float AttackAnimDelay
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
    /// Serializes all 48 properties in declaration order: 23 ints and 16 floats at 4 bytes each
    /// (156 fixed bytes) plus 9 length-prefixed strings. A record whose strings are all empty is
    /// therefore 165 bytes, and each string adds its UTF-8 byte count. It throws if any string
    /// property is null, because BinaryWriter.Write(string) rejects null.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.id);
                // BinaryWriter writes a string as a 7-bit encoded byte count followed by its UTF-8
                // bytes; a three-letter ASCII name takes 1 + 3 = 4 bytes, and a common CJK
                // character adds 3 bytes.
                writer.Write(this.name);
                writer.Write(this.title);
                writer.Write(this.description);
                writer.Write(this.icon);
                writer.Write(this.model);
                writer.Write(this.attributeType);
                writer.Write(this.InitAttribStr);
                writer.Write(this.InitAttribDex);
                writer.Write(this.InitAttribInt);
                writer.Write(this.InitAttribHP);
                writer.Write(this.InitPhysicalAtk);
                writer.Write(this.InitMagicAtk);
                writer.Write(this.InitPhysicalDef);
                writer.Write(this.InitMagicDef);
                writer.Write(this.rpgCommonAttackID);
                writer.Write(this.rpgSkillAttackID4);
                writer.Write(this.rpgSkillAttackID1);
                writer.Write(this.rpgSkillAttackID2);
                writer.Write(this.rpgSkillAttackID3);
                writer.Write(this.corpsSkillType1);
                writer.Write(this.corpsSkillType2);
                writer.Write(this.corpsSkillType3);
                writer.Write(this.corpsSkillType4);
                writer.Write(this.corpsType);
                writer.Write(this.corpsAttackDistance);
                writer.Write(this.corpsCommonAttackDelay);
                writer.Write(this.corpsSkillAttackDelay);
                writer.Write(this.corpsCommonAttackTime);
                writer.Write(this.corpsSkillAttackTime);
                writer.Write(this.corpsSelfMoveSpeed);
                writer.Write(this.corpsSelfMoveType);
                writer.Write(this.shootEffect);
                writer.Write(this.bleastEffect);
                writer.Write(this.militaryRank);
                writer.Write(this.quality);
                writer.Write(this.rpgCommonEngryAdd);
                writer.Write(this.rpgSkillEngryAdd4);
                writer.Write(this.rpgSkillEngryAdd1);
                writer.Write(this.rpgSkillEngryAdd2);
                writer.Write(this.rpgSkillEngryAdd3);
                writer.Write(this.rpgBeHitEngryAdd);
                writer.Write(this.rpgKillEngryAdd);
                writer.Write(this.getType);
                writer.Write(this.priority);
                writer.Write(this.AttackAnimSlogan);
                writer.Write(this.AttackAnimDelay);
                writer.Write(this.DieSlogan);
                // Closing the writer flushes its buffer into the MemoryStream and closes that
                // stream as well; ToArray still works on a closed MemoryStream, so the bytes are
                // taken after the flush and none are left behind.
                writer.Close();
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Reads the buffer back in exactly the order and widths ToBytes wrote: ReadInt32 for each int,
    /// ReadSingle for each float and ReadString for each string. A buffer that is too short throws
    /// EndOfStreamException partway through, after the properties read so far have already been
    /// overwritten. Bytes after DieSlogan are ignored.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                // Must stay the first read to match ToBytes; for a hero written with id 7, this
                // turns the bytes 07 00 00 00 back into 7.
                this.id = reader.ReadInt32();
                this.name = reader.ReadString();
                this.title = reader.ReadString();
                this.description = reader.ReadString();
                this.icon = reader.ReadString();
                this.model = reader.ReadString();
                this.attributeType = reader.ReadInt32();
                this.InitAttribStr = reader.ReadSingle();
                this.InitAttribDex = reader.ReadSingle();
                this.InitAttribInt = reader.ReadSingle();
                this.InitAttribHP = reader.ReadSingle();
                this.InitPhysicalAtk = reader.ReadSingle();
                this.InitMagicAtk = reader.ReadSingle();
                this.InitPhysicalDef = reader.ReadSingle();
                this.InitMagicDef = reader.ReadSingle();
                this.rpgCommonAttackID = reader.ReadInt32();
                // Read before IDs 1 to 3 to mirror ToBytes; because both are 4-byte ints, swapping
                // this line with the rpgSkillAttackID1 read alone would not fail but would
                // exchange the two values.
                this.rpgSkillAttackID4 = reader.ReadInt32();
                this.rpgSkillAttackID1 = reader.ReadInt32();
                this.rpgSkillAttackID2 = reader.ReadInt32();
                this.rpgSkillAttackID3 = reader.ReadInt32();
                this.corpsSkillType1 = reader.ReadInt32();
                this.corpsSkillType2 = reader.ReadInt32();
                this.corpsSkillType3 = reader.ReadInt32();
                this.corpsSkillType4 = reader.ReadInt32();
                this.corpsType = reader.ReadInt32();
                this.corpsAttackDistance = reader.ReadInt32();
                this.corpsCommonAttackDelay = reader.ReadInt32();
                this.corpsSkillAttackDelay = reader.ReadInt32();
                this.corpsCommonAttackTime = reader.ReadInt32();
                this.corpsSkillAttackTime = reader.ReadInt32();
                this.corpsSelfMoveSpeed = reader.ReadInt32();
                this.corpsSelfMoveType = reader.ReadInt32();
                // ReadString decodes the length prefix and then reads that many UTF-8 bytes, so a
                // wrong prefix shifts every read that follows it.
                this.shootEffect = reader.ReadString();
                this.bleastEffect = reader.ReadString();
                this.militaryRank = reader.ReadInt32();
                this.quality = reader.ReadInt32();
                this.rpgCommonEngryAdd = reader.ReadSingle();
                this.rpgSkillEngryAdd4 = reader.ReadSingle();
                this.rpgSkillEngryAdd1 = reader.ReadSingle();
                this.rpgSkillEngryAdd2 = reader.ReadSingle();
                this.rpgSkillEngryAdd3 = reader.ReadSingle();
                this.rpgBeHitEngryAdd = reader.ReadSingle();
                this.rpgKillEngryAdd = reader.ReadSingle();
                this.getType = reader.ReadInt32();
                this.priority = reader.ReadInt32();
                this.AttackAnimSlogan = reader.ReadString();
                this.AttackAnimDelay = reader.ReadSingle();
                this.DieSlogan = reader.ReadString();
                reader.Close();
            }
        }
    }

    /// <summary>
    /// Fills every property from the attribute of the same name, using the parse helper that
    /// matches the property's type (int, float or string). The XmlAttributeCollection indexer gives
    /// null for a name that is absent, and that null is what the helper receives. Names are matched
    /// case-sensitively. node must be an element, because Attributes is null for other node types.
    /// Unlike FromBytes, this path does not depend on line order.
    /// </summary>
    public void Init(XmlNode node)
    {
        // Each line reads its own attribute, so reordering these assignments has no effect on the
        // result.
        this.id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        this.name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
        this.title = ClientDataExtHelper.TryParseString(node.Attributes["title"]);
        this.description = ClientDataExtHelper.TryParseString(node.Attributes["description"]);
        this.icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
        this.model = ClientDataExtHelper.TryParseString(node.Attributes["model"]);
        this.attributeType = ClientDataExtHelper.TryParseInt(node.Attributes["attributeType"]);
        this.InitAttribStr = ClientDataExtHelper.TryParseFloat(node.Attributes["InitAttribStr"]);
        this.InitAttribDex = ClientDataExtHelper.TryParseFloat(node.Attributes["InitAttribDex"]);
        this.InitAttribInt = ClientDataExtHelper.TryParseFloat(node.Attributes["InitAttribInt"]);
        this.InitAttribHP = ClientDataExtHelper.TryParseFloat(node.Attributes["InitAttribHP"]);
        this.InitPhysicalAtk = ClientDataExtHelper.TryParseFloat(node.Attributes["InitPhysicalAtk"]);
        this.InitMagicAtk = ClientDataExtHelper.TryParseFloat(node.Attributes["InitMagicAtk"]);
        this.InitPhysicalDef = ClientDataExtHelper.TryParseFloat(node.Attributes["InitPhysicalDef"]);
        this.InitMagicDef = ClientDataExtHelper.TryParseFloat(node.Attributes["InitMagicDef"]);
        this.rpgCommonAttackID = ClientDataExtHelper.TryParseInt(node.Attributes["rpgCommonAttackID"]);
        this.rpgSkillAttackID4 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID4"]);
        this.rpgSkillAttackID1 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID1"]);
        this.rpgSkillAttackID2 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID2"]);
        this.rpgSkillAttackID3 = ClientDataExtHelper.TryParseInt(node.Attributes["rpgSkillAttackID3"]);
        this.corpsSkillType1 = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillType1"]);
        this.corpsSkillType2 = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillType2"]);
        this.corpsSkillType3 = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillType3"]);
        this.corpsSkillType4 = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillType4"]);
        this.corpsType = ClientDataExtHelper.TryParseInt(node.Attributes["corpsType"]);
        this.corpsAttackDistance = ClientDataExtHelper.TryParseInt(node.Attributes["corpsAttackDistance"]);
        this.corpsCommonAttackDelay = ClientDataExtHelper.TryParseInt(node.Attributes["corpsCommonAttackDelay"]);
        this.corpsSkillAttackDelay = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillAttackDelay"]);
        this.corpsCommonAttackTime = ClientDataExtHelper.TryParseInt(node.Attributes["corpsCommonAttackTime"]);
        this.corpsSkillAttackTime = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSkillAttackTime"]);
        this.corpsSelfMoveSpeed = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSelfMoveSpeed"]);
        this.corpsSelfMoveType = ClientDataExtHelper.TryParseInt(node.Attributes["corpsSelfMoveType"]);
        this.shootEffect = ClientDataExtHelper.TryParseString(node.Attributes["shootEffect"]);
        this.bleastEffect = ClientDataExtHelper.TryParseString(node.Attributes["bleastEffect"]);
        this.militaryRank = ClientDataExtHelper.TryParseInt(node.Attributes["militaryRank"]);
        this.quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
        this.rpgCommonEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgCommonEngryAdd"]);
        this.rpgSkillEngryAdd4 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd4"]);
        this.rpgSkillEngryAdd1 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd1"]);
        this.rpgSkillEngryAdd2 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd2"]);
        this.rpgSkillEngryAdd3 = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgSkillEngryAdd3"]);
        this.rpgBeHitEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgBeHitEngryAdd"]);
        this.rpgKillEngryAdd = ClientDataExtHelper.TryParseFloat(node.Attributes["rpgKillEngryAdd"]);
        this.getType = ClientDataExtHelper.TryParseInt(node.Attributes["getType"]);
        this.priority = ClientDataExtHelper.TryParseInt(node.Attributes["priority"]);
        this.AttackAnimSlogan = ClientDataExtHelper.TryParseString(node.Attributes["AttackAnimSlogan"]);
        this.AttackAnimDelay = ClientDataExtHelper.TryParseFloat(node.Attributes["AttackAnimDelay"]);
        this.DieSlogan = ClientDataExtHelper.TryParseString(node.Attributes["DieSlogan"]);
    }
    #endregion
    /// <summary>
    /// 获取 id
    /// </summary>
    /// <returns>id</returns>
    public object GetKey()
    {
        // Returns id boxed as object, so key equality is object equality on a boxed int: a lookup
        // with the int 7 matches, but one with the long 7L does not.
        return id;
    }
}
