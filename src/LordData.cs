/*
 * Holds one level row with the exp, power, talent point and hero level cap values for that level.
 * Init reads the five ints from XML attributes, ToBytes and FromBytes convert them to and from a
 * byte array, and GetKey returns lv rather than an id.
 */
using System.IO;
using System.Xml;

public class LordData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int lv { get; private set; }
    public int exp { get; private set; }
    public int power { get; private set; }
    public int talent_point { get; private set; }
    public int max_hero_lv { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Five Int32 values at 4 bytes each give a fixed 20-byte buffer; FromBytes reads
                // the same five in the same order.
                writer.Write(this.lv);
                writer.Write(this.exp);
                writer.Write(this.power);
                writer.Write(this.talent_point);
                writer.Write(this.max_hero_lv);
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
                this.lv = reader.ReadInt32();
                this.exp = reader.ReadInt32();
                this.power = reader.ReadInt32();
                this.talent_point = reader.ReadInt32();
                this.max_hero_lv = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        // The order of these assignments does not affect the binary layout, which only ToBytes and
        // FromBytes define.
        this.lv = node.Attributes["lv"].TryParseInt();
        this.exp = node.Attributes["exp"].TryParseInt();
        this.power = node.Attributes["power"].TryParseInt();
        this.talent_point = node.Attributes["talent_point"].TryParseInt();
        this.max_hero_lv = node.Attributes["max_hero_lv"].TryParseInt();
    }

    public object GetKey()
    {
        // The key is the level, so two rows with the same lv produce equal keys.
        return this.lv;
    }

    #endregion
}
