/*
 * Holds one configuration entry as a pair of strings, name and value, and uses the name itself as
 * the key instead of an int id.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class DataConfigData: CommonObject ,ITableBase
{
	
	 public DataConfigData()
	{

	}
	
	/// <summary>
	///  配置名称
	/// </summary>
	public string name { get; private set; }
			
	/// <summary>
	///  数值
	/// </summary>
	public string value { get; private set; }
			
	/// <summary>
	/// name is written, then value, each length-prefixed. Name "x" with value "10" gives 01 78 02
	/// 31 30, five bytes.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(name);
				bw.Write(value);
				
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
				name = br.ReadString();
				value = br.ReadString();
				
				br.Close();
			}
		}
	}
	
	public void Init(XmlNode node)
	{
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		value = ClientDataExtHelper.TryParseString(node.Attributes["value"]);
		
	}
	
	
	/// <summary>
	/// 这个方法会被LoadFromBytes调用，返回这个数据的主键
	/// </summary>
	/// <returns></returns>
	public object GetKey()
	{
		// The key is the name string, so rows differ only by their names.
		return name;
	}
}
