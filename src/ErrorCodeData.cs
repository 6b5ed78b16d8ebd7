// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class ErrorCodeData : CommonObject,ITableBase {
	public ErrorCodeData(){
	}
	public int id{ get; private set;}
	public int type{ get; private set;}
	public string text{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(type);
				bw.Write(text);
				bw.Close();
            }
            buffer = memoryStream.ToArray();
        }
		return buffer;
	}

	public void FromBytes(byte[] buffer){
		using (MemoryStream memStream = new MemoryStream(buffer))
        {
            using (BinaryReader reader = new BinaryReader(memStream))
            {
				id = reader.ReadInt32();
				type = reader.ReadInt32();
				text = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		text = ClientDataExtHelper.TryParseString(node.Attributes["text"]);
	}

	public object GetKey()
    {
        return id;
    }

}
