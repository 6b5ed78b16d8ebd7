// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class GoldData : CommonObject,ITableBase {
	public GoldData(){
	}
	public int id{ get; private set;}
	public string country{ get; private set;}
	public float gold_0{ get; private set;}
	public float gold_1{ get; private set;}
	public float gold_2{ get; private set;}
	public float gold_3{ get; private set;}
	public float gold_4{ get; private set;}
	public float gold_5{ get; private set;}
	public float gold_8{ get; private set;}
	public float gold_6{ get; private set;}
	public string code{ get; private set;}
	public string money{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(country);
				bw.Write(gold_0);
				bw.Write(gold_1);
				bw.Write(gold_2);
				bw.Write(gold_3);
				bw.Write(gold_4);
				bw.Write(gold_5);
				bw.Write(gold_8);
				bw.Write(gold_6);
				bw.Write(code);
				bw.Write(money);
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
				country = reader.ReadString();
				gold_0 = reader.ReadSingle();
				gold_1 = reader.ReadSingle();
				gold_2 = reader.ReadSingle();
				gold_3 = reader.ReadSingle();
				gold_4 = reader.ReadSingle();
				gold_5 = reader.ReadSingle();
				gold_8 = reader.ReadSingle();
				gold_6 = reader.ReadSingle();
				code = reader.ReadString();
				money = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		country = ClientDataExtHelper.TryParseString(node.Attributes["country"]);
		gold_0 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_0"]);
		gold_1 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_1"]);
		gold_2 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_2"]);
		gold_3 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_3"]);
		gold_4 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_4"]);
		gold_5 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_5"]);
		gold_8 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_8"]);
		gold_6 = ClientDataExtHelper.TryParseFloat(node.Attributes["gold_6"]);
		code = ClientDataExtHelper.TryParseString(node.Attributes["code"]);
		money = ClientDataExtHelper.TryParseString(node.Attributes["money"]);
	}

	public object GetKey()
    {
        return id;
    }

}
