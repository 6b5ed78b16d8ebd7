/*
 * Holds one client-side buff row keyed by id: value_type and type_client as ints, and icon, name
 * and special_name as strings. Init reads the same-named XML attributes, and ToBytes and FromBytes
 * share the layout id, value_type, three strings, type_client.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class EffectBuffClientData: CommonObject ,ITableBase
{
	
	 public EffectBuffClientData()
	{

	}
	
	/// <summary>
	///  Buff ID
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  Buff值类型：1数值型，2文字型
	/// </summary>
	public int value_type { get; private set; }
			
	/// <summary>
	///  Buff 图标
	/// </summary>
	public string icon { get; private set; }
			
	/// <summary>
	///  Buff 名字
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  Buff特有名
	/// </summary>
	public string special_name { get; private set; }
			
	/// <summary>
	///  Buff类型，不同客户端表现不同
	/// </summary>
	public int type_client { get; private set; }
			
	/// <summary>
	/// While a string stays under 128 UTF-8 bytes, its prefix is a single byte. With icon "ab",
	/// name "c" and special_name "d", the record is 4 + 4 + 3 + 2 + 2 + 4 = 19 bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(value_type);
				bw.Write(icon);
				bw.Write(name);
				bw.Write(special_name);
				bw.Write(type_client);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// type_client is read last, after three strings, so its offset depends on all three string
	/// lengths.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				value_type = br.ReadInt32();
				icon = br.ReadString();
				name = br.ReadString();
				special_name = br.ReadString();
				type_client = br.ReadInt32();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// value_type and type_client go through TryParseInt, and the three texts through
	/// TryParseString.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		value_type = ClientDataExtHelper.TryParseInt(node.Attributes["value_type"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		special_name = ClientDataExtHelper.TryParseString(node.Attributes["special_name"]);
		type_client = ClientDataExtHelper.TryParseInt(node.Attributes["type_client"]);
		
	}
	
	
	/// <summary>
	/// 这个方法会被LoadFromBytes调用，返回这个数据的主键
	/// </summary>
	/// <returns></returns>
	public object GetKey()
	{
		return id;
	}
}
