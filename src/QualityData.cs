/*
 * Holds one quality row for a character: three growth rates as floats, plus medal requirements and
 * a time value as ints. Init fills it from XML attributes through ClientDataExtHelper. ToBytes
 * packs the nine fields and FromBytes unpacks them in the same order, and GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class QualityData : CommonObject, ITableBase
{
	//id
	public int id                 {get; private set;}
	//character
	public int character_id                 {get; private set;}
	//quality
	public int quality                 {get; private set;}
	//str grow
	public float str_grow                 {get; private set;}
	//dex grow
	public float dex_grow                 {get; private set;}
	//int grow
	public float int_grow                 {get; private set;}
	//Medal Id needed
	public int medal_id                 {get; private set;}
	//Medal Num needed
	public int medal_num                 {get; private set;}
	//time
	public int time                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Every field is four bytes (six ints and three floats), so each record ToBytes
				// writes is exactly 36 bytes.
				writer.Write(id);
				writer.Write(character_id);
				writer.Write(quality);
				writer.Write(str_grow);
				writer.Write(dex_grow);
				writer.Write(int_grow);
				writer.Write(medal_id);
				writer.Write(medal_num);
				writer.Write(time);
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
				character_id = reader.ReadInt32();
				quality = reader.ReadInt32();
				// The three grow values must be read with ReadSingle in str, dex, int order,
				// matching the floats written by ToBytes.
				str_grow = reader.ReadSingle();
				dex_grow = reader.ReadSingle();
				int_grow = reader.ReadSingle();
				medal_id = reader.ReadInt32();
				medal_num = reader.ReadInt32();
				time = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		character_id = ClientDataExtHelper.TryParseInt(node.Attributes["character_id"]);
		quality = ClientDataExtHelper.TryParseInt(node.Attributes["quality"]);
		// Growth attributes are parsed as floats, so fractional values in the XML are kept.
		str_grow = ClientDataExtHelper.TryParseFloat(node.Attributes["str_grow"]);
		dex_grow = ClientDataExtHelper.TryParseFloat(node.Attributes["dex_grow"]);
		int_grow = ClientDataExtHelper.TryParseFloat(node.Attributes["int_grow"]);
		medal_id = ClientDataExtHelper.TryParseInt(node.Attributes["medal_id"]);
		medal_num = ClientDataExtHelper.TryParseInt(node.Attributes["medal_num"]);
		time = ClientDataExtHelper.TryParseInt(node.Attributes["time"]);
	}

	/// <summary>
	/// Returns id boxed as object; compare keys with Equals.
	/// </summary>
	public object GetKey()
	{
		return id;
	}
}
