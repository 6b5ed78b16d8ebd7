// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class EventData : CommonObject,ITableBase {
	public EventData(){
	}
	public int id{ get; private set;}
	public int type{ get; private set;}
	public string start_time{ get; private set;}
	public string end_time{ get; private set;}
	public int period{ get; private set;}
	public int suspend{ get; private set;}
	public string name{ get; private set;}
	public string resource{ get; private set;}
	public string desc{ get; private set;}
	public int notice_id{ get; private set;}
	public int notice_time{ get; private set;}
	public int result_id{ get; private set;}
	public int result_time{ get; private set;}
	public int order{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(type);
				bw.Write(start_time);
				bw.Write(end_time);
				bw.Write(period);
				bw.Write(suspend);
				bw.Write(name);
				bw.Write(resource);
				bw.Write(desc);
				bw.Write(notice_id);
				bw.Write(notice_time);
				bw.Write(result_id);
				bw.Write(result_time);
				bw.Write(order);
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
				start_time = reader.ReadString();
				end_time = reader.ReadString();
				period = reader.ReadInt32();
				suspend = reader.ReadInt32();
				name = reader.ReadString();
				resource = reader.ReadString();
				desc = reader.ReadString();
				notice_id = reader.ReadInt32();
				notice_time = reader.ReadInt32();
				result_id = reader.ReadInt32();
				result_time = reader.ReadInt32();
				order = reader.ReadInt32();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		start_time = ClientDataExtHelper.TryParseString(node.Attributes["start_time"]);
		end_time = ClientDataExtHelper.TryParseString(node.Attributes["end_time"]);
		period = ClientDataExtHelper.TryParseInt(node.Attributes["period"]);
		suspend = ClientDataExtHelper.TryParseInt(node.Attributes["suspend"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		resource = ClientDataExtHelper.TryParseString(node.Attributes["resource"]);
		desc = ClientDataExtHelper.TryParseString(node.Attributes["desc"]);
		notice_id = ClientDataExtHelper.TryParseInt(node.Attributes["notice_id"]);
		notice_time = ClientDataExtHelper.TryParseInt(node.Attributes["notice_time"]);
		result_id = ClientDataExtHelper.TryParseInt(node.Attributes["result_id"]);
		result_time = ClientDataExtHelper.TryParseInt(node.Attributes["result_time"]);
		order = ClientDataExtHelper.TryParseInt(node.Attributes["order"]);
	}

	public object GetKey()
    {
        return id;
    }

}
