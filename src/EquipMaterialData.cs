/*
 * Holds one equipment material row keyed by id: group_id, quality and create_price as ints, and
 * name, get_text and icon as strings. Rows move between XML attributes, the properties and a
 * binary record whose field order matches declaration order.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class EquipMaterialData: CommonObject ,ITableBase
{
	
	 public EquipMaterialData()
	{

	}
	
	/// <summary>
	///  材料id
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  材料组id
	/// </summary>
	public int group_id { get; private set; }
			
	/// <summary>
	///  名称
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  品阶
	/// </summary>
	public int quality { get; private set; }
			
	/// <summary>
	///  合成价格
	/// </summary>
	public int create_price { get; private set; }
			
	/// <summary>
	///  获取描述
	/// </summary>
	public string get_text { get; private set; }
			
	/// <summary>
	///  icon
	/// </summary>
	public string icon { get; private set; }
			
	/// <summary>
	/// The layout is id, group_id, name, quality, create_price, get_text, icon. With each string
	/// one ASCII character long, the record is 4 + 4 + 2 + 4 + 4 + 2 + 2 = 22 bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(group_id);
				bw.Write(name);
				bw.Write(quality);
				bw.Write(create_price);
				bw.Write(get_text);
				bw.Write(icon);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// quality and create_price follow name, so their offsets shift with name's length, and
	/// get_text and icon come after both.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				group_id = br.ReadInt32();
				name = br.ReadString();
				quality = br.ReadInt32();
				create_price = br.ReadInt32();
				get_text = br.ReadString();
				icon = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// quality and create_price are parsed with TryParseInt, with no range check here.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		group_id = ClientDataExtHelper.TryParseInt(node.Attributes["group_id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
		create_price = ClientDataExtHelper.TryParseInt(node.Attributes["create_price"]);
		get_text = ClientDataExtHelper.TryParseString(node.Attributes["get_text"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		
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
