/*
 * Holds one avatar row of id, index and icon_name, loaded from XML attributes or from a byte
 * record. ToBytes and FromBytes must keep the same field order, and GetKey returns id. The class
 * implements ITableBase only, so unlike the CommonObject rows it carries no Properties bag.
 */
using System.IO;
using System.Xml;

public class AvatarData : ITableBase
{
    public int id
    {
        get;
        private set;
    }

            public int index
    {
        get;
        private set;
    }

            public string icon_name
    {
        get;
        private set;
    }


    public byte[] ToBytes()
    {
        byte[] buffer;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
            
                            bw.Write(id);
                            bw.Write(index);
                            // BinaryWriter writes the string with a length prefix so ReadString
                            // can read it back. A null icon_name throws ArgumentNullException
                            // here.
                            bw.Write(icon_name);
                            bw.Close();
            }
            buffer = memoryStream.ToArray();
        }
        return buffer;
    }

    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (BinaryReader br = new BinaryReader(memoryStream))
            {
            
                            id = br.ReadInt32();
                            index = br.ReadInt32();
                            icon_name = br.ReadString();
                            br.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        
     id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        
     index = ClientDataExtHelper.TryParseInt(node.Attributes["index"]);
        
     // Unlike id and index, this reads Value directly, so a missing icon_name attribute makes the
     // indexer return null and this line throw.
     icon_name = node.Attributes["icon_name"].Value;
    }

    public object GetKey()
    {
        return id;
    }
}
