/*
 * Represents one quest row of ten fields: nine ints and one description string. Init reads every
 * attribute through ClientDataExtHelper, and ToBytes and FromBytes convert the row to and from a
 * fixed-order binary record. Adding or moving a field therefore means editing both methods and the
 * XML reading together.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class QuestClientData : CommonObject, ITableBase
{
	//id
	public int id                 {get; private set;}
	//category
	public int category                 {get; private set;}
	//type
	public int type                 {get; private set;}
	//para1
	public int para1                 {get; private set;}
	//para2
	public int para2                 {get; private set;}
	//power
	public int power                 {get; private set;}
	//reward
	public int reward                 {get; private set;}
	//description
	public string des                 {get; private set;}
	//order
	public int order                 {get; private set;}
	//recommend_order
	public int recommend_order                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(id);
				writer.Write(category);
				writer.Write(type);
				writer.Write(para1);
				writer.Write(para2);
				writer.Write(power);
				writer.Write(reward);
				// des is the only variable-length field: it adds a length prefix plus its UTF-8
				// bytes, so a des of "abc" gives 36 + 1 + 3 = 40 bytes in total.
				writer.Write(des);
				writer.Write(order);
				writer.Write(recommend_order);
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
				category = reader.ReadInt32();
				type = reader.ReadInt32();
				para1 = reader.ReadInt32();
				para2 = reader.ReadInt32();
				power = reader.ReadInt32();
				reward = reader.ReadInt32();
				// ReadString consumes the length prefix first, so order and recommend_order can
				// only be read correctly after it.
				des = reader.ReadString();
				order = reader.ReadInt32();
				recommend_order = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		category = ClientDataExtHelper.TryParseInt(node.Attributes["category"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		para1 = ClientDataExtHelper.TryParseInt(node.Attributes["para1"]);
		para2 = ClientDataExtHelper.TryParseInt(node.Attributes["para2"]);
		power = ClientDataExtHelper.TryParseInt(node.Attributes["power"]);
		reward = ClientDataExtHelper.TryParseInt(node.Attributes["reward"]);
		des = ClientDataExtHelper.TryParseString(node.Attributes["des"]);
		order = ClientDataExtHelper.TryParseInt(node.Attributes["order"]);
		recommend_order = ClientDataExtHelper.TryParseInt(node.Attributes["recommend_order"]);
	}

	/// <summary>
	/// Returns id boxed as object, so callers compare keys with Equals.
	/// </summary>
	public object GetKey()
	{
		return id;
	}
}
