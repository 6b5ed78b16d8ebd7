/*
 * Holds one dialogue line row keyed by id. Every field except the dialog text is an int, and all
 * of them move between XML, the properties and a binary record in one fixed order.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class DialogConfigData: CommonObject ,ITableBase
{
	
	 public DialogConfigData()
	{

	}
	
	/// <summary>
	///  对话内容id
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  对话类型
	/// </summary>
	public int type_id { get; private set; }
			
	/// <summary>
	///  NPCid
	/// </summary>
	public int npc_id { get; private set; }
			
	/// <summary>
	///  对话内容
	/// </summary>
	public string dialog { get; private set; }
			
	/// <summary>
	///  下一句对话id
	/// </summary>
	public int next { get; private set; }
			
	/// <summary>
	///  是否显示npc头像
	/// </summary>
	public int if_head { get; private set; }
			
	/// <summary>
	///  npc图片显示位置
	/// </summary>
	public int pos { get; private set; }
			
	/// <summary>
	/// The dialog string sits between three ints before it and three after. A dialog of n UTF-8
	/// bytes, with n below 128, gives a one-byte prefix and a record of 25 + n bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(type_id);
				bw.Write(npc_id);
				bw.Write(dialog);
				bw.Write(next);
				bw.Write(if_head);
				bw.Write(pos);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// dialog's length prefix decides where next begins, so a wrong prefix garbles next, if_head
	/// and pos.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				type_id = br.ReadInt32();
				npc_id = br.ReadInt32();
				dialog = br.ReadString();
				next = br.ReadInt32();
				if_head = br.ReadInt32();
				pos = br.ReadInt32();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// if_head and pos are parsed as plain ints, with no range check in this method.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type_id = ClientDataExtHelper.TryParseInt(node.Attributes["type_id"]);
		npc_id = ClientDataExtHelper.TryParseInt(node.Attributes["npc_id"]);
		dialog = ClientDataExtHelper.TryParseString(node.Attributes["dialog"]);
		next = ClientDataExtHelper.TryParseInt(node.Attributes["next"]);
		if_head = ClientDataExtHelper.TryParseInt(node.Attributes["if_head"]);
		pos = ClientDataExtHelper.TryParseInt(node.Attributes["pos"]);
		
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
