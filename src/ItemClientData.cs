// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class ItemClientData : CommonObject,ITableBase {
	public ItemClientData(){
	}
	public int id{ get; private set;}
	public string name{ get; private set;}
	public string description{ get; private set;}
	public string icon{ get; private set;}
	public int lv_sale{ get; private set;}
	public int is_shop{ get; private set;}
	public int tab{ get; private set;}
	public int use{ get; private set;}
	public int order_bag{ get; private set;}
	public int quality{ get; private set;}
	public string icon_num{ get; private set;}
	public string text_para1{ get; private set;}
	public string text_para2{ get; private set;}
	public string drop_level{ get; private set;}
	public string tips{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(name);
				bw.Write(description);
				bw.Write(icon);
				bw.Write(lv_sale);
				bw.Write(is_shop);
				bw.Write(tab);
				bw.Write(use);
				bw.Write(order_bag);
				bw.Write(quality);
				bw.Write(icon_num);
				bw.Write(text_para1);
				bw.Write(text_para2);
				bw.Write(drop_level);
				bw.Write(tips);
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
				name = reader.ReadString();
				description = reader.ReadString();
				icon = reader.ReadString();
				lv_sale = reader.ReadInt32();
				is_shop = reader.ReadInt32();
				tab = reader.ReadInt32();
				use = reader.ReadInt32();
				order_bag = reader.ReadInt32();
				quality = reader.ReadInt32();
				icon_num = reader.ReadString();
				text_para1 = reader.ReadString();
				text_para2 = reader.ReadString();
				drop_level = reader.ReadString();
				tips = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		description = ClientDataExtHelper.TryParseString(node.Attributes["description"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		lv_sale = ClientDataExtHelper.TryParseInt(node.Attributes["lv_sale"]);
		is_shop = ClientDataExtHelper.TryParseInt(node.Attributes["is_shop"]);
		tab = ClientDataExtHelper.TryParseInt(node.Attributes["tab"]);
		use = ClientDataExtHelper.TryParseInt(node.Attributes["use"]);
		order_bag = ClientDataExtHelper.TryParseInt(node.Attributes["order_bag"]);
		quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
		icon_num = ClientDataExtHelper.TryParseString(node.Attributes["icon_num"]);
		text_para1 = ClientDataExtHelper.TryParseString(node.Attributes["text_para1"]);
		text_para2 = ClientDataExtHelper.TryParseString(node.Attributes["text_para2"]);
		drop_level = ClientDataExtHelper.TryParseString(node.Attributes["drop_level"]);
		tips = ClientDataExtHelper.TryParseString(node.Attributes["tips"]);
	}

	public object GetKey()
    {
        return id;
    }

}
