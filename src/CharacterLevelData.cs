/*
 * Holds one level row, a level number that is also the key and an xp amount, filled from an XML
 * node or from an eight-byte binary record.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class CharacterLevelData: CommonObject ,ITableBase
{
	
	 public CharacterLevelData()
	{

	}
	
	/// <summary>
	///  等级
	/// </summary>
	public int level { get; private set; }
			
	/// <summary>
	///  升级所需经验值
	/// </summary>
	public int xp { get; private set; }
			
	/// <summary>
	/// level and xp are written as two four-byte little-endian ints, so level 3 with xp 250 becomes
	/// 03 00 00 00 FA 00 00 00.
	/// </summary>
	public byte[] ToBytes()
	{  
		byte[] buffer = new byte[0];
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(level);
				bw.Write(xp);
				
				bw.Close();
			}
			buffer = stream.ToArray();
		}
		return buffer;
	}
	
	/// <summary>
	/// Reads the same two ints in the same order; a buffer shorter than eight bytes throws
	/// EndOfStreamException.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
	    using (MemoryStream stream = new MemoryStream(buffer))
        {
			using (BinaryReader br = new BinaryReader(stream))
			{
				level = br.ReadInt32();
				xp = br.ReadInt32();
				
				br.Close();
			}
		}
	}
	
	public void Init(XmlNode node)
	{
		level = ClientDataExtHelper.TryParseInt(node.Attributes["level"]);
		xp = ClientDataExtHelper.TryParseInt(node.Attributes["xp"]);
		
	}
	
	
	/// <summary>
	/// 这个方法会被LoadFromBytes调用，返回这个数据的主键
	/// </summary>
	/// <returns></returns>
	public object GetKey()
	{
		return level;
	}
}
