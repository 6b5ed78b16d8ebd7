/*
 * Holds one city area row keyed by id, mixing ints and strings, and converts between an XML row
 * node, the properties and a binary record. The record interleaves types in declaration order: id,
 * type, castle, campaign_id, name, the two dialogue ids and building. ToBytes and FromBytes must
 * agree on that sequence of types.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class CityAreaData: CommonObject ,ITableBase
{
	
	 public CityAreaData()
	{

	}
	
	/// <summary>
	///  id
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  类型
	/// </summary>
	public int type { get; private set; }
			
	/// <summary>
	///  场景名
	/// </summary>
	public string castle { get; private set; }
			
	/// <summary>
	///  战役id
	/// </summary>
	public int campaign_id { get; private set; }
			
	/// <summary>
	///  名称
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  开始剧情id；填0就无
	/// </summary>
	public string start_dialogue_id { get; private set; }
			
	/// <summary>
	///  阅读完剧情后再执行结束剧情是否显示；如果为0就开始剧情直接显示o(∩∩)o...
	/// </summary>
	public string end_dialogue_id { get; private set; }
			
	/// <summary>
	///  建筑数据
	/// </summary>
	public string building { get; private set; }
			
	/// <summary>
	/// Ints take four bytes, so type sits at offset 4 and castle's length prefix at offset 8. Every
	/// later offset depends on string lengths. start_dialogue_id and end_dialogue_id are strings
	/// here, so a value of 0 is written as one-character text, two bytes in all.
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
				bw.Write(castle);
				bw.Write(campaign_id);
				bw.Write(name);
				bw.Write(start_dialogue_id);
				bw.Write(end_dialogue_id);
				bw.Write(building);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// Reads int, int, string, int and then four strings. Swapping ReadInt32 and ReadString for any
	/// field misreads every field after it, because the record carries no type markers.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				type = br.ReadInt32();
				castle = br.ReadString();
				campaign_id = br.ReadInt32();
				name = br.ReadString();
				start_dialogue_id = br.ReadString();
				end_dialogue_id = br.ReadString();
				building = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// The dialogue id attributes go through TryParseString rather than TryParseInt, matching their
	/// string properties.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		castle = ClientDataExtHelper.TryParseString(node.Attributes["castle"]);
		campaign_id = ClientDataExtHelper.TryParseInt(node.Attributes["campaign_id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		start_dialogue_id = ClientDataExtHelper.TryParseString(node.Attributes["start_dialogue_id"]);
		end_dialogue_id = ClientDataExtHelper.TryParseString(node.Attributes["end_dialogue_id"]);
		building = ClientDataExtHelper.TryParseString(node.Attributes["building"]);
		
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
