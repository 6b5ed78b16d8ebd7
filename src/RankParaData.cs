/*
 * Maps an integer id to a single float parameter, loaded from XML attributes or a binary record
 * and written back by ToBytes; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class RankParaData : CommonObject, ITableBase
{
	//id
	public int id                 {get; private set;}
	//para
	public float para                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Each record is eight bytes: four for the int id, then four for the float para.
				writer.Write(id);
				writer.Write(para);
				writer.Close();
			}
			result = stream.ToArray();
		}
		return result;
	}

	public void FromBytes(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				id = reader.ReadInt32();
				para = reader.ReadSingle();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		para = ClientDataExtHelper.TryParseFloat(node.Attributes["para"]);
	}

	public object GetKey()
	{
		return id;
	}
}
