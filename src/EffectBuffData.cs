/*
 * Holds one buff definition row keyed by id: six int descriptors followed by three pairs, each a
 * string parameter type and an int parameter. Init, ToBytes and FromBytes all handle the pairs in
 * the order paraType1, para1, paraType2, para2, paraType3, para3. Each pair keeps its type string
 * beside its value.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class EffectBuffData: CommonObject ,ITableBase
{
	
	 public EffectBuffData()
	{

	}
	
	/// <summary>
	///  Buff ID
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  Buff分类
	/// </summary>
	public int category { get; private set; }
			
	/// <summary>
	///  Buff类型
	/// </summary>
	public int type { get; private set; }
			
	/// <summary>
	///  Buff值类型：1数值型，2文字型
	/// </summary>
	public int value_type { get; private set; }
			
	/// <summary>
	///  Buff影响属性
	/// </summary>
	public int op { get; private set; }
			
	/// <summary>
	///  Buff作用目标
	/// </summary>
	public int target { get; private set; }
			
	/// <summary>
	///  参数类型1（0无特殊解析，1活动id，2科技id）
	/// </summary>
	public string paraType1 { get; private set; }
			
	/// <summary>
	///  参数1
	/// </summary>
	public int para1 { get; private set; }
			
	/// <summary>
	///  参数类型2（0无特殊解析，1活动id，2科技id）
	/// </summary>
	public string paraType2 { get; private set; }
			
	/// <summary>
	///  参数2
	/// </summary>
	public int para2 { get; private set; }
			
	/// <summary>
	///  参数类型3（0无特殊解析，1活动id，2科技id）
	/// </summary>
	public string paraType3 { get; private set; }
			
	/// <summary>
	///  参数3
	/// </summary>
	public int para3 { get; private set; }
			
	/// <summary>
	/// The six leading ints fill bytes 0 to 23, so paraType1's length prefix always starts at
	/// offset 24, and every later offset depends on the string lengths before it. With each
	/// paraType one character long, the record is 24 + 3×(2 + 4) = 42 bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(category);
				bw.Write(type);
				bw.Write(value_type);
				bw.Write(op);
				bw.Write(target);
				bw.Write(paraType1);
				bw.Write(para1);
				bw.Write(paraType2);
				bw.Write(para2);
				bw.Write(paraType3);
				bw.Write(para3);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// Reading alternates ReadString and ReadInt32 across the three pairs. Treating a paraType as
	/// an int, or a para as a string, in only one of the two methods breaks every later field.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				category = br.ReadInt32();
				type = br.ReadInt32();
				value_type = br.ReadInt32();
				op = br.ReadInt32();
				target = br.ReadInt32();
				paraType1 = br.ReadString();
				para1 = br.ReadInt32();
				paraType2 = br.ReadString();
				para2 = br.ReadInt32();
				paraType3 = br.ReadString();
				para3 = br.ReadInt32();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// The paraType values stay strings even when the attribute holds a digit, while para1 to para3
	/// go through TryParseInt.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		category = ClientDataExtHelper.TryParseInt(node.Attributes["category"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		value_type = ClientDataExtHelper.TryParseInt(node.Attributes["value_type"]);
		op = ClientDataExtHelper.TryParseInt(node.Attributes["op"]);
		target = ClientDataExtHelper.TryParseInt(node.Attributes["target"]);
		paraType1 = ClientDataExtHelper.TryParseString(node.Attributes["paraType1"]);
		para1 = ClientDataExtHelper.TryParseInt(node.Attributes["para1"]);
		paraType2 = ClientDataExtHelper.TryParseString(node.Attributes["paraType2"]);
		para2 = ClientDataExtHelper.TryParseInt(node.Attributes["para2"]);
		paraType3 = ClientDataExtHelper.TryParseString(node.Attributes["paraType3"]);
		para3 = ClientDataExtHelper.TryParseInt(node.Attributes["para3"]);
		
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
