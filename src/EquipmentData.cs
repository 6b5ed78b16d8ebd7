// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class EquipmentData : CommonObject,ITableBase {
	public EquipmentData(){
	}
	public int id{ get; private set;}
	public int group_id{ get; private set;}
	public string name{ get; private set;}
	public int type{ get; private set;}
	public int quality{ get; private set;}
	public int lord_level{ get; private set;}
	public int coin_cost{ get; private set;}
	public string create_cost{ get; private set;}
	public int time_cost{ get; private set;}
	public int exp{ get; private set;}
	public string destroy_payback{ get; private set;}
	public string buff{ get; private set;}
	public string icon{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(group_id);
				bw.Write(name);
				bw.Write(type);
				bw.Write(quality);
				bw.Write(lord_level);
				bw.Write(coin_cost);
				bw.Write(create_cost);
				bw.Write(time_cost);
				bw.Write(exp);
				bw.Write(destroy_payback);
				bw.Write(buff);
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
				group_id = reader.ReadInt32();
				name = reader.ReadString();
				type = reader.ReadInt32();
				quality = reader.ReadInt32();
				lord_level = reader.ReadInt32();
				coin_cost = reader.ReadInt32();
				create_cost = reader.ReadString();
				time_cost = reader.ReadInt32();
				exp = reader.ReadInt32();
				destroy_payback = reader.ReadString();
				buff = reader.ReadString();
				icon = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		group_id = ClientDataExtHelper.TryParseInt(node.Attributes["group_id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
		lord_level = ClientDataExtHelper.TryParseInt(node.Attributes["lord_level"]);
		coin_cost = ClientDataExtHelper.TryParseInt(node.Attributes["coin_cost"]);
		create_cost = ClientDataExtHelper.TryParseString(node.Attributes["create_cost"]);
		time_cost = ClientDataExtHelper.TryParseInt(node.Attributes["time_cost"]);
		exp = ClientDataExtHelper.TryParseInt(node.Attributes["exp"]);
		destroy_payback = ClientDataExtHelper.TryParseString(node.Attributes["destroy_payback"]);
		buff = ClientDataExtHelper.TryParseString(node.Attributes["buff"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
	}

	public object GetKey()
    {
        return id;
    }

}
