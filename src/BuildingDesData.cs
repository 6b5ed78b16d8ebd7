/*
 * Holds one row of a building description table: an int id used as the key and thirteen strings. A
 * row can be filled from an XML row node through Init or from a binary record through FromBytes,
 * and ToBytes writes that record back out. ToBytes and FromBytes share one field order, id first
 * and then the strings in declaration order. The record stores no field names or types, so the two
 * methods must stay in step.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class BuildingDesData: CommonObject ,ITableBase
{
	
	 /// <summary>
	 /// The empty constructor leaves id at 0 and every string null until Init or FromBytes runs.
	 /// BinaryWriter rejects null strings, so calling ToBytes before then throws.
	 /// </summary>
	 public BuildingDesData()
	{

	}
	
	/// <summary>
	///  id
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  建筑图形类型
	/// </summary>
	public string shape { get; private set; }
			
	/// <summary>
	///  name
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  Icon
	/// </summary>
	public string icon { get; private set; }
			
	/// <summary>
	///  建筑数据
	/// </summary>
	public string building { get; private set; }
			
	/// <summary>
	///  建筑描述。命名规则* 益处(buff)+体验(主要玩法:聚宝盆)+功能(消耗资源换其它资源)
	/// </summary>
	public string des_new { get; private set; }
			
	/// <summary>
	///  建筑功能
	/// </summary>
	public string des_data { get; private set; }
			
	/// <summary>
	///  建筑功能(战力用Building_power)
	/// </summary>
	public string des_fuction { get; private set; }
			
	/// <summary>
	///  升级效果文本
	/// </summary>
	public string des_upgrade_effect { get; private set; }
			
	/// <summary>
	///  更多玩法
	/// </summary>
	public string des_more { get; private set; }
			
	/// <summary>
	///  更多玩法详细(跳转;或着描述)
	/// </summary>
	public string des_more_data { get; private set; }
			
	/// <summary>
	///  额外奖励
	/// </summary>
	public string des_extra_reward { get; private set; }
			
	/// <summary>
	///  偏移值
	/// </summary>
	public string offset { get; private set; }
			
	/// <summary>
	///  建筑固定说明(优先来源)
	/// </summary>
	public string des_static { get; private set; }
			
	/// <summary>
	/// id is written as four little-endian bytes, and each string as a 7-bit encoded length prefix
	/// followed by its UTF-8 bytes. For example, id 5 followed by shape "ab" starts the record with
	/// 05 00 00 00 02 61 62.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(shape);
				bw.Write(name);
				bw.Write(icon);
				bw.Write(building);
				bw.Write(des_new);
				bw.Write(des_data);
				bw.Write(des_fuction);
				bw.Write(des_upgrade_effect);
				bw.Write(des_more);
				bw.Write(des_more_data);
				bw.Write(des_extra_reward);
				bw.Write(offset);
				bw.Write(des_static);
				
				// Closing the writer flushes it and closes the MemoryStream too, which is harmless
				// because ToArray still returns a closed MemoryStream's contents.
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// Fields must be read in exactly the order ToBytes wrote them; adding, dropping or reordering
	/// one field on only one side misaligns every later read. A buffer too short for the layout
	/// throws EndOfStreamException, and extra trailing bytes are ignored.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				shape = br.ReadString();
				name = br.ReadString();
				icon = br.ReadString();
				building = br.ReadString();
				des_new = br.ReadString();
				des_data = br.ReadString();
				des_fuction = br.ReadString();
				des_upgrade_effect = br.ReadString();
				des_more = br.ReadString();
				des_more_data = br.ReadString();
				des_extra_reward = br.ReadString();
				offset = br.ReadString();
				des_static = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// Each property comes from the attribute of the same name. XmlAttributeCollection yields null
	/// for an absent attribute, and the ClientDataExtHelper parse methods receive that null.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		shape = ClientDataExtHelper.TryParseString(node.Attributes["shape"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		building = ClientDataExtHelper.TryParseString(node.Attributes["building"]);
		des_new = ClientDataExtHelper.TryParseString(node.Attributes["des_new"]);
		des_data = ClientDataExtHelper.TryParseString(node.Attributes["des_data"]);
		des_fuction = ClientDataExtHelper.TryParseString(node.Attributes["des_fuction"]);
		des_upgrade_effect = ClientDataExtHelper.TryParseString(node.Attributes["des_upgrade_effect"]);
		des_more = ClientDataExtHelper.TryParseString(node.Attributes["des_more"]);
		des_more_data = ClientDataExtHelper.TryParseString(node.Attributes["des_more_data"]);
		des_extra_reward = ClientDataExtHelper.TryParseString(node.Attributes["des_extra_reward"]);
		offset = ClientDataExtHelper.TryParseString(node.Attributes["offset"]);
		des_static = ClientDataExtHelper.TryParseString(node.Attributes["des_static"]);
		
	}
	
	
	/// <summary>
	/// 这个方法会被LoadFromBytes调用，返回这个数据的主键
	/// </summary>
	/// <returns></returns>
	public object GetKey()
	{
		// id is returned boxed, so two rows with the same id produce equal keys.
		return id;
	}
}
