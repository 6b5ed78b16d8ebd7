// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class KingdomTitleData : CommonObject,ITableBase {
	public KingdomTitleData(){
	}
	public int id{ get; private set;}
	public int type{ get; private set;}
	public string buff{ get; private set;}
	public string para{ get; private set;}
	public string name{ get; private set;}
	public string icon{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(type);
				bw.Write(buff);
				bw.Write(para);
				bw.Write(name);
				bw.Write(icon);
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
				buff = reader.ReadString();
				para = reader.ReadString();
				name = reader.ReadString();
				icon = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		buff = ClientDataExtHelper.TryParseString(node.Attributes["buff"]);
		para = ClientDataExtHelper.TryParseString(node.Attributes["para"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
	}

	public object GetKey()
    {
        return id;
    }

}
