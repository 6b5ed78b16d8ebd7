/*
 * Holds one equipment suit row keyed by id, with a name and an equip_id string, loadable from XML
 * or a binary record and writable back to that record.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class EquipSuitData: CommonObject ,ITableBase
{
	
	 public EquipSuitData()
	{

	}
	
	/// <summary>
	///  id
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  名称
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  装备ids
	/// </summary>
	public string equip_id { get; private set; }
			
	/// <summary>
	/// id is written first, then name and equip_id as length-prefixed strings. id 2 with name "a"
	/// and equip_id "1" gives 02 00 00 00 01 61 01 31, eight bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(name);
				bw.Write(equip_id);
				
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
				name = br.ReadString();
				equip_id = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// equip_id is kept as the raw attribute text rather than parsed into ids.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		equip_id = ClientDataExtHelper.TryParseString(node.Attributes["equip_id"]);
		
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
