// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class EventQuestTypeData : CommonObject,ITableBase {
	public EventQuestTypeData(){
	}
	public int id{ get; private set;}
	public int type{ get; private set;}
	public int para{ get; private set;}
	public int score{ get; private set;}
	public string name{ get; private set;}
	public string category_name{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(type);
				bw.Write(para);
				bw.Write(score);
				bw.Write(name);
				bw.Write(category_name);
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
				para = reader.ReadInt32();
				score = reader.ReadInt32();
				name = reader.ReadString();
				category_name = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		para = ClientDataExtHelper.TryParseInt(node.Attributes["para"]);
		score = ClientDataExtHelper.TryParseInt(node.Attributes["score"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		category_name = ClientDataExtHelper.TryParseString(node.Attributes["category_name"]);
	}

	public object GetKey()
    {
        return id;
    }

}
