// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class FlagData : CommonObject,ITableBase {
	public FlagData(){
	}
	public int id{ get; private set;}
	public int index{ get; private set;}
	public string country{ get; private set;}
	public string sprite{ get; private set;}
	public string texture{ get; private set;}
	public string text{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(index);
				bw.Write(country);
				bw.Write(sprite);
				bw.Write(texture);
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
				index = reader.ReadInt32();
				country = reader.ReadString();
				sprite = reader.ReadString();
				texture = reader.ReadString();
				text = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		index = ClientDataExtHelper.TryParseInt(node.Attributes["index"]);
		country = ClientDataExtHelper.TryParseString(node.Attributes["country"]);
		sprite = ClientDataExtHelper.TryParseString(node.Attributes["sprite"]);
		texture = ClientDataExtHelper.TryParseString(node.Attributes["texture"]);
		text = ClientDataExtHelper.TryParseString(node.Attributes["text"]);
	}

	public object GetKey()
    {
        return id;
    }

}
