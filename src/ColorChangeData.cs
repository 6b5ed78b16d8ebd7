/*
 * Holds one colour transition row keyed by id: a rim colour string plus five float strengths and
 * timings. The floats round-trip through the binary record as four-byte IEEE singles, so a value
 * loaded from XML comes back bit-identical after ToBytes and then FromBytes.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class ColorChangeData: CommonObject ,ITableBase
{
	
	 public ColorChangeData()
	{

	}
	
	/// <summary>
	///  ID
	/// </summary>
	public int id { get; private set; }
			
	/// <summary>
	///  场景透明之前的描边颜色
	/// </summary>
	public string RimColor { get; private set; }
			
	/// <summary>
	///  场景透明之前的描边透明度
	/// </summary>
	public float RimPower { get; private set; }
			
	/// <summary>
	///  场景透明之前的描边范围
	/// </summary>
	public float RimRange { get; private set; }
			
	/// <summary>
	///  变化的时间
	/// </summary>
	public float TransTime { get; private set; }
			
	/// <summary>
	///  透明的持续时间
	/// </summary>
	public float Duration { get; private set; }
			
	/// <summary>
	///  透明之后回到原来状态的时间
	/// </summary>
	public float ReturnTime { get; private set; }
			
	/// <summary>
	/// The layout is id, the RimColor string, then RimPower, RimRange, TransTime, Duration and
	/// ReturnTime as singles. With RimColor "a" and every float 1.0, the record is 4 + 2 + 5×4 = 26
	/// bytes, and each 1.0 is stored as 00 00 80 3F.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				bw.Write(RimColor);
				bw.Write(RimPower);
				bw.Write(RimRange);
				bw.Write(TransTime);
				bw.Write(Duration);
				bw.Write(ReturnTime);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// Each ReadSingle must line up with a Write(float). Reading one of these fields with ReadInt32
	/// would return the raw bits instead, turning 1.0 into 1065353216.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				id = br.ReadInt32();
				RimColor = br.ReadString();
				RimPower = br.ReadSingle();
				RimRange = br.ReadSingle();
				TransTime = br.ReadSingle();
				Duration = br.ReadSingle();
				ReturnTime = br.ReadSingle();
				
				br.Close();
			}
		}
	}
	
	/// <summary>
	/// Float attributes go through TryParseFloat, while RimColor stays as text and is not turned
	/// into a colour here.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		RimColor = ClientDataExtHelper.TryParseString(node.Attributes["RimColor"]);
		RimPower = ClientDataExtHelper.TryParseFloat(node.Attributes["RimPower"]);
		RimRange = ClientDataExtHelper.TryParseFloat(node.Attributes["RimRange"]);
		TransTime = ClientDataExtHelper.TryParseFloat(node.Attributes["TransTime"]);
		Duration = ClientDataExtHelper.TryParseFloat(node.Attributes["Duration"]);
		ReturnTime = ClientDataExtHelper.TryParseFloat(node.Attributes["ReturnTime"]);
		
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
