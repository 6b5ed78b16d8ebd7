/*
 * Holds one row keyed by id with name, level, character, hunt_energy, description and item_client
 * columns. Init reads them from XML attributes, ToBytes and FromBytes convert them to and from
 * binary in one shared order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MonsterClientData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public string name { get; private set; }
    public int level { get; private set; }
    public int character { get; private set; }
    public int hunt_energy { get; private set; }
    public string description { get; private set; }
    public string item_client { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Order is int, string, int, int, int, string, string; because strings and ints
                // alternate, the byte positions of level and every later field depend on the
                // length of name.
                writer.Write(this.id);
                writer.Write(this.name);
                writer.Write(this.level);
                writer.Write(this.character);
                writer.Write(this.hunt_energy);
                writer.Write(this.description);
                writer.Write(this.item_client);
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
                // Reads must follow the write order exactly; reading level before name would take
                // the name's length prefix and first bytes as the int.
                this.name = reader.ReadString();
                this.level = reader.ReadInt32();
                this.character = reader.ReadInt32();
                this.hunt_energy = reader.ReadInt32();
                this.description = reader.ReadString();
                this.item_client = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.name = node.Attributes["name"].TryParseString();
        this.level = node.Attributes["level"].TryParseInt();
        this.character = node.Attributes["character"].TryParseInt();
        this.hunt_energy = node.Attributes["hunt_energy"].TryParseInt();
        // item_client is kept as the raw attribute text; no splitting happens here.
        this.description = node.Attributes["description"].TryParseString();
        this.item_client = node.Attributes["item_client"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
