// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class FormationClientData : CommonObject,ITableBase {
	public FormationClientData(){
	}
	public int id{ get; private set;}
	public string position_info{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(position_info);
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
				position_info = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		position_info = ClientDataExtHelper.TryParseString(node.Attributes["position_info"]);
	}

	public object GetKey()
    {
        return id;
    }

}
