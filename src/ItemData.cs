// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class ItemData : CommonObject,ITableBase {
	public ItemData(){
	}
	public int id{ get; private set;}
	public int category{ get; private set;}
	public int type{ get; private set;}
	public int para1{ get; private set;}
	public float para2{ get; private set;}
	public int para3{ get; private set;}
	public int price_shop{ get; private set;}
	public int price_alliance{ get; private set;}
	public int precondition{ get; private set;}
    public int  overlying { get; private set; }
    public int price_sell { get; private set; }
    public int vanish_time { get; private set; }
    public int use_level_min { get; private set; }
    public int use_level_max { get; private set; }


    public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(category);
				bw.Write(type);
				bw.Write(para1);
				bw.Write(para2);
				bw.Write(para3);
				bw.Write(price_shop);
				bw.Write(price_alliance);
				bw.Write(precondition);
                bw.Write(overlying);
                bw.Write(price_sell);
                bw.Write(vanish_time);
                bw.Write(use_level_min);
                bw.Write(use_level_max);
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
				category = reader.ReadInt32();
				type = reader.ReadInt32();
				para1 = reader.ReadInt32();
				para2 = reader.ReadSingle();
				para3 = reader.ReadInt32();
				price_shop = reader.ReadInt32();
				price_alliance = reader.ReadInt32();
				precondition = reader.ReadInt32();
                overlying = reader.ReadInt32();
                price_sell = reader.ReadInt32();
                vanish_time = reader.ReadInt32();
                use_level_min = reader.ReadInt32();
                use_level_max = reader.ReadInt32();
                reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		category = ClientDataExtHelper.TryParseInt(node.Attributes["category"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		para1 = ClientDataExtHelper.TryParseInt(node.Attributes["para1"]);
		para2 = ClientDataExtHelper.TryParseFloat(node.Attributes["para2"]);
		para3 = ClientDataExtHelper.TryParseInt(node.Attributes["para3"]);
		price_shop = ClientDataExtHelper.TryParseInt(node.Attributes["price_shop"]);
		price_alliance = ClientDataExtHelper.TryParseInt(node.Attributes["price_alliance"]);
		precondition = ClientDataExtHelper.TryParseInt(node.Attributes["precondition"]);
        overlying = ClientDataExtHelper.TryParseInt(node.Attributes["overlying"]);
        price_sell = ClientDataExtHelper.TryParseInt(node.Attributes["price_sell"]);
        vanish_time = ClientDataExtHelper.TryParseInt(node.Attributes["vanish_time"]);
        use_level_min = ClientDataExtHelper.TryParseInt(node.Attributes["use_level_min"]);
        use_level_max = ClientDataExtHelper.TryParseInt(node.Attributes["use_level_max"]);
    }

	public object GetKey()
    {
        return id;
    }

}
