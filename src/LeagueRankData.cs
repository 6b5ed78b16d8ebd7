/*
 * Holds one row keyed by id with a description and five integer columns, rank5 down to rank1. Init
 * reads them from XML attributes, ToBytes serialises them into a byte array, FromBytes restores
 * them, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class LeagueRankData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public string desc { get; private set; }
    public int rank5 { get; private set; }
    public int rank4 { get; private set; }
    public int rank3 { get; private set; }
    public int rank2 { get; private set; }
    public int rank1 { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // The string sits between the id and the rank ints, so FromBytes must read int,
                // string, then five ints; moving a field in one method but not the other shifts
                // every later read.
                writer.Write(this.id);
                // BinaryWriter rejects a null string with ArgumentNullException, so desc must hold
                // a value before ToBytes runs.
                writer.Write(this.desc);
                writer.Write(this.rank5);
                writer.Write(this.rank4);
                writer.Write(this.rank3);
                writer.Write(this.rank2);
                writer.Write(this.rank1);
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
                this.desc = reader.ReadString();
                this.rank5 = reader.ReadInt32();
                this.rank4 = reader.ReadInt32();
                this.rank3 = reader.ReadInt32();
                this.rank2 = reader.ReadInt32();
                this.rank1 = reader.ReadInt32();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.desc = node.Attributes["desc"].TryParseString();
        // Columns are taken rank5 first and rank1 last, the same order ToBytes and FromBytes use.
        this.rank5 = node.Attributes["rank5"].TryParseInt();
        this.rank4 = node.Attributes["rank4"].TryParseInt();
        this.rank3 = node.Attributes["rank3"].TryParseInt();
        this.rank2 = node.Attributes["rank2"].TryParseInt();
        this.rank1 = node.Attributes["rank1"].TryParseInt();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
