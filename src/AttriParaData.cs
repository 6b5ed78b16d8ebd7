/*
 * Holds one attri_para row, an int id and a float para, filled from XML attributes by Init or from
 * a byte record by FromBytes. ToBytes writes the same two values in the same order so the bytes
 * read back, and GetKey returns id as the row key.
 */
using System.IO;
using System.Xml;

public class AttriParaData : CommonObject , ITableBase
{
    public int id
    {
        get;
        private set;
    }

            public float para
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
                            bw.Write(para);
                            bw.Close();
            }
            buffer = memoryStream.ToArray();
        }
        return buffer;
    }

    /// <summary>
    /// Reads the 8-byte record ToBytes produces: id as a little-endian int first, then para as a
    /// float. A shorter buffer makes the reader throw EndOfStreamException.
    /// </summary>
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (BinaryReader br = new BinaryReader(memoryStream))
            {
            
                            id = br.ReadInt32();
                            para = br.ReadSingle();
                            br.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        
     id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
        
     para = ClientDataExtHelper.TryParseFloat(node.Attributes["para"]);
    }

    public object GetKey()
    {
        return id;
    }
}
