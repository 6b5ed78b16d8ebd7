/*
 * Holds one drop row, an int id used as the key and a drop string, convertible between XML, the
 * properties and a binary record.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class EquipDropData: CommonObject ,ITableBase
{
	
	 public EquipDropData()
	{

	}
	
	/// <summary>
	///  掉落ID
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  掉落出装
	/// </summary>
	public string drop { get; private set; }
			
	/// <summary>
	/// id 9 with drop "ab" becomes 09 00 00 00 02 61 62, seven bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(drop);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				drop = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// drop keeps the raw attribute text; nothing in this method splits or parses it.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		drop = ClientDataExtHelper.TryParseString(node.Attributes["drop"]);
		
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
