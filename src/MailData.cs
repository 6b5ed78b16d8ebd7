/*
 * Holds one row keyed by id with five text columns: icon, main_title, title, brief and para. Init
 * reads them from XML attributes, ToBytes packs the int and the five strings, FromBytes unpacks
 * them in the same order, and GetKey returns id.
 */
using System.IO;
using System.Xml;

public class MailData : CommonObject, ITableBase
{
    #region ITableBase 成员

    public int id { get; private set; }
    public string icon { get; private set; }
    public string main_title { get; private set; }
    public string title { get; private set; }
    public string brief { get; private set; }
    public string para { get; private set; }
    #endregion
    #region ITableBase 成员

    public byte[] ToBytes()
    {
        byte[] bytes;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                // Each string is written as a 7-bit encoded byte length followed by its UTF-8
                // bytes, so row size varies; an empty icon costs one byte.
                writer.Write(this.id);
                writer.Write(this.icon);
                writer.Write(this.main_title);
                writer.Write(this.title);
                writer.Write(this.brief);
                writer.Write(this.para);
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
                this.icon = reader.ReadString();
                this.main_title = reader.ReadString();
                this.title = reader.ReadString();
                this.brief = reader.ReadString();
                // Strings are read back in the order icon, main_title, title, brief, para; since
                // all five share a type, swapping two lines here would silently swap their values
                // instead of failing.
                this.para = reader.ReadString();
                reader.Close();
            }
        }
    }

    public void Init(XmlNode node)
    {
        this.id = node.Attributes["id"].TryParseInt();
        this.icon = node.Attributes["icon"].TryParseString();
        this.main_title = node.Attributes["main_title"].TryParseString();
        this.title = node.Attributes["title"].TryParseString();
        this.brief = node.Attributes["brief"].TryParseString();
        this.para = node.Attributes["para"].TryParseString();
    }

    public object GetKey()
    {
        return this.id;
    }

    #endregion
}
