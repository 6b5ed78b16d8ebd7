/*
 * Holds one city buff row keyed by id, with type, status and order as ints and the texts and icon
 * as strings. Init fills it from XML attributes of the same names. ToBytes and FromBytes share one
 * binary layout: id, type, four strings, status, order.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class CityBuffClientData: CommonObject ,ITableBase
{
	
	 public CityBuffClientData()
	{

	}
	
	/// <summary>
	///  Buff ID
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  Buff类型1为日常，2为战役
	/// </summary>
	public int type { get; private set; }
			
	/// <summary>
	///  名字
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  描述
	/// </summary>
	public string desc { get; private set; }
			
	/// <summary>
	///  长描述
	/// </summary>
	public string long_desc { get; private set; }
			
	/// <summary>
	///  icon
	/// </summary>
	public string icon { get; private set; }
			
	/// <summary>
	///  是否可以关闭
	/// </summary>
	public int status { get; private set; }
			
	/// <summary>
	///  顺序
	/// </summary>
	public int order { get; private set; }
			
	/// <summary>
	/// When each of the four strings is one ASCII character, the record is 4 + 4 + 4×2 + 4 + 4 = 24
	/// bytes. Each string takes a one-byte length plus one data byte.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(type);
				bw.Write(name);
				bw.Write(desc);
				bw.Write(long_desc);
				bw.Write(icon);
				bw.Write(status);
				bw.Write(order);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// status and order are read after the four strings, so a string length prefix that disagrees
	/// with its bytes shifts both ints.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				type = br.ReadInt32();
				name = br.ReadString();
				desc = br.ReadString();
				long_desc = br.ReadString();
				icon = br.ReadString();
				status = br.ReadInt32();
				order = br.ReadInt32();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// order is parsed like the other ints and plays no part in the key, since GetKey returns id.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		desc = ClientDataExtHelper.TryParseString(node.Attributes["desc"]);
		long_desc = ClientDataExtHelper.TryParseString(node.Attributes["long_desc"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		status = ClientDataExtHelper.TryParseInt(node.Attributes["status"]);
		order = ClientDataExtHelper.TryParseInt(node.Attributes["order"]);
		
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
