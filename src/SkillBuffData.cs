/*
 * Holds one buff row. Init parses it from an XML element, and ToBytes and FromBytes convert it to
 * and from a positional binary record. Unlike the other records, its key property is BuffId, and
 * GetKey returns that.
 */
using System.IO;
using System.Xml;

public class SkillBuffData : CommonObject,ITableBase
{
    #region ITableBase
    public int BuffId
    {
        get;
        private set;
    }

    public int BuffType
    {
        get;
        private set;
    }

    public float TotalTime
    {
        get;
        private set;
    }

    public int FormulaType
    {
        get;
        private set;
    }

    public int AttributeType
    {
        get;
        private set;
    }

    public float BufferValue1
    {
        get;
        private set;
    }

    public float BufferValue2
    {
        get;
        private set;
    }

    /// <summary>
    /// ValueType is a float in all three methods: it is parsed with TryParseFloat, written as 4
    /// bytes and read with ReadSingle. Changing its type in one place but not the others breaks the
    /// layout from this point on.
    /// </summary>
    public float ValueType
    {
        get;
        private set;
    }

    public float IntervalTime
    {
        get;
        private set;
    }

    public string EffectName
    {
        get;
        private set;
    }

    public int BindPoint
    {
        get;
        private set;
    }

    /// <summary>
    /// Writes 5 ints and 5 floats (40 fixed bytes) plus one length-prefixed string. With an empty
    /// EffectName the record is 41 bytes, and with "abc" it is 44. A null EffectName makes the
    /// writer throw.
    /// </summary>
    public byte[] ToBytes()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(this.BuffId);
                writer.Write(this.BuffType);
                writer.Write(this.TotalTime);
                writer.Write(this.FormulaType);
                writer.Write(this.AttributeType);
                writer.Write(this.BufferValue1);
                writer.Write(this.BufferValue2);
                writer.Write(this.ValueType);
                writer.Write(this.IntervalTime);
                writer.Write(this.EffectName);
                writer.Write(this.BindPoint);
                writer.Close();
            }
            return ms.ToArray();
        }
    }

    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(ms))
            {
                this.BuffId = reader.ReadInt32();
                this.BuffType = reader.ReadInt32();
                this.TotalTime = reader.ReadSingle();
                this.FormulaType = reader.ReadInt32();
                this.AttributeType = reader.ReadInt32();
                this.BufferValue1 = reader.ReadSingle();
                this.BufferValue2 = reader.ReadSingle();
                this.ValueType = reader.ReadSingle();
                this.IntervalTime = reader.ReadSingle();
                // EffectName is the only variable-length field, so BindPoint's offset depends on
                // it: the nine values before it take 36 bytes, so with "abc" (1 prefix byte + 3)
                // BindPoint starts at byte 40.
                this.EffectName = reader.ReadString();
                this.BindPoint = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.BuffId = ClientDataExtHelper.TryParseInt(node.Attributes["BuffId"]);
        this.BuffType = ClientDataExtHelper.TryParseInt(node.Attributes["BuffType"]);
        this.TotalTime = ClientDataExtHelper.TryParseFloat(node.Attributes["TotalTime"]);
        this.FormulaType = ClientDataExtHelper.TryParseInt(node.Attributes["FormulaType"]);
        this.AttributeType = ClientDataExtHelper.TryParseInt(node.Attributes["AttributeType"]);
        this.BufferValue1 = ClientDataExtHelper.TryParseFloat(node.Attributes["BufferValue1"]);
        this.BufferValue2 = ClientDataExtHelper.TryParseFloat(node.Attributes["BufferValue2"]);
        this.ValueType = ClientDataExtHelper.TryParseFloat(node.Attributes["ValueType"]);
        this.IntervalTime = ClientDataExtHelper.TryParseFloat(node.Attributes["IntervalTime"]);
        this.EffectName = ClientDataExtHelper.TryParseString(node.Attributes["EffectName"]);
        this.BindPoint = ClientDataExtHelper.TryParseInt(node.Attributes["BindPoint"]);
    }
    #endregion
    /// <summary>
    /// 获取 BuffId
    /// </summary>
    /// <returns>BuffId</returns>
    public object GetKey()
    {
        // Returns BuffId boxed as object, so object-keyed lookups need a boxed int of the same
        // value.
        return this.BuffId;
    }
}
