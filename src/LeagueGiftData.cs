// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class LeagueGiftData : CommonObject,ITableBase {
	public LeagueGiftData(){
	}
	public int id{ get; private set;}
	public int type{ get; private set;}
	public int item_id{ get; private set;}
	public int key{ get; private set;}
	public int exp{ get; private set;}
	public int duration{ get; private set;}
	public string icon{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(type);
				bw.Write(item_id);
				bw.Write(key);
				bw.Write(exp);
				bw.Write(duration);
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
				item_id = reader.ReadInt32();
				key = reader.ReadInt32();
				exp = reader.ReadInt32();
				duration = reader.ReadInt32();
				icon = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		item_id = ClientDataExtHelper.TryParseInt(node.Attributes["item_id"]);
		key = ClientDataExtHelper.TryParseInt(node.Attributes["key"]);
		exp = ClientDataExtHelper.TryParseInt(node.Attributes["exp"]);
		duration = ClientDataExtHelper.TryParseInt(node.Attributes["duration"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
	}

	public object GetKey()
    {
        return id;
    }

}
