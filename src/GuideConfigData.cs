// AUTO GENERATE! DO NOT EDIT
using System.Xml;
using System.IO;

public class GuideConfigData : CommonObject,ITableBase {
	public GuideConfigData(){
	}
	public int id{ get; private set;}
	public int tutorialID{ get; private set;}
	public int m_type{ get; private set;}
	public string m_armName{ get; private set;}
	public int m_uiIndex{ get; private set;}
	public int m_width{ get; private set;}
	public int m_height{ get; private set;}
	public int offsetx{ get; private set;}
	public int offsety{ get; private set;}
	public int m_pointAngle{ get; private set;}
	public int buttonIndex{ get; private set;}
	public string leadFrameContent{ get; private set;}
	public string frameContentPos{ get; private set;}
	public string Sound{ get; private set;}
	public string Effect{ get; private set;}
	
	public byte[] ToBytes(){
		byte[] buffer;
		using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter bw = new BinaryWriter(memoryStream))
            {
				bw.Write(id);
				bw.Write(tutorialID);
				bw.Write(m_type);
				bw.Write(m_armName);
				bw.Write(m_uiIndex);
				bw.Write(m_width);
				bw.Write(m_height);
				bw.Write(offsetx);
				bw.Write(offsety);
				bw.Write(m_pointAngle);
				bw.Write(buttonIndex);
				bw.Write(leadFrameContent);
				bw.Write(frameContentPos);
				bw.Write(Sound);
				bw.Write(Effect);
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
				tutorialID = reader.ReadInt32();
				m_type = reader.ReadInt32();
				m_armName = reader.ReadString();
				m_uiIndex = reader.ReadInt32();
				m_width = reader.ReadInt32();
				m_height = reader.ReadInt32();
				offsetx = reader.ReadInt32();
				offsety = reader.ReadInt32();
				m_pointAngle = reader.ReadInt32();
				buttonIndex = reader.ReadInt32();
				leadFrameContent = reader.ReadString();
				frameContentPos = reader.ReadString();
				Sound = reader.ReadString();
				Effect = reader.ReadString();
				reader.Close();
			}
		}
	}

	public void Init(System.Xml.XmlNode node){
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		tutorialID = ClientDataExtHelper.TryParseInt(node.Attributes["tutorialID"]);
		m_type = ClientDataExtHelper.TryParseInt(node.Attributes["m_type"]);
		m_armName = ClientDataExtHelper.TryParseString(node.Attributes["m_armName"]);
		m_uiIndex = ClientDataExtHelper.TryParseInt(node.Attributes["m_uiIndex"]);
		m_width = ClientDataExtHelper.TryParseInt(node.Attributes["m_width"]);
		m_height = ClientDataExtHelper.TryParseInt(node.Attributes["m_height"]);
		offsetx = ClientDataExtHelper.TryParseInt(node.Attributes["offsetx"]);
		offsety = ClientDataExtHelper.TryParseInt(node.Attributes["offsety"]);
		m_pointAngle = ClientDataExtHelper.TryParseInt(node.Attributes["m_pointAngle"]);
		buttonIndex = ClientDataExtHelper.TryParseInt(node.Attributes["buttonIndex"]);
		leadFrameContent = ClientDataExtHelper.TryParseString(node.Attributes["leadFrameContent"]);
		frameContentPos = ClientDataExtHelper.TryParseString(node.Attributes["frameContentPos"]);
		Sound = ClientDataExtHelper.TryParseString(node.Attributes["Sound"]);
		Effect = ClientDataExtHelper.TryParseString(node.Attributes["Effect"]);
	}

	public object GetKey()
    {
        return id;
    }

}
