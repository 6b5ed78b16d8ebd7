/*
 * Holds one row of a text table with three string columns, keyed by the string id rather than an
 * int. Init reads the columns from XML. ToBytes and FromBytes carry them as three length-prefixed
 * UTF-8 strings in the order id, CN, US.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

public class TextData : CommonObject, ITableBase
{   
    #region members
    public string id { get; private set; }
    public string CN { get; private set; }
    public string US { get; private set; }
    #endregion
    #region methods
    /// <summary>
    /// Size is the sum of three prefixed strings. For example, ten characters that each take three
    /// UTF-8 bytes cost 30 bytes plus one prefix byte. A null column throws ArgumentNullException.
    /// </summary>
    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(this.id);
                writer.Write(this.CN);
                writer.Write(this.US);
                writer.Close();
            }
            bytes = stream.ToArray();
        }
        return bytes;
    }
    public void FromBytes(byte[] buffer)
    {
        using (MemoryStream stream = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(stream))
            {
                this.id = reader.ReadString();
                this.CN = reader.ReadString();
                this.US = reader.ReadString();
                reader.Close();
            }
        }
    }
    public void Init(XmlNode node)
    {
        id = ClientDataExtHelper.TryParseString(node.Attributes["id"]);
        CN = ClientDataExtHelper.TryParseString(node.Attributes["CN"]);
        US = ClientDataExtHelper.TryParseString(node.Attributes["US"]);
    }
    /// <summary>
    /// Returns the id string itself, so keys compare by string content through Equals.
    /// </summary>
    public object GetKey()
    {
        return this.id;
    }
    #endregion
}
