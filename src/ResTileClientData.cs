/*
 * Holds one resource tile row: id, name, two int type codes, an icon name and a description. Init
 * reads all six attributes through ClientDataExtHelper, and ToBytes and FromBytes keep the same
 * field order for the binary record; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class ResTileClientData : CommonObject, ITableBase
{
	//Resource ID
	public int id                 {get; private set;}
	//Resource Name
	public string name                 {get; private set;}
	//Res_type
	public int type                 {get; private set;}
	//Res_type_id
	public int res_type                 {get; private set;}
	//Resource Icon
	public string icon                 {get; private set;}
	//Description
	public string description                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(id);
				writer.Write(name);
				// type and res_type are both ints written back to back; swapping their order in
				// only one method would exchange their values without any error.
				writer.Write(type);
				writer.Write(res_type);
				writer.Write(icon);
				writer.Write(description);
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
				name = reader.ReadString();
				type = reader.ReadInt32();
				res_type = reader.ReadInt32();
				icon = reader.ReadString();
				// A buffer that ends before description throws EndOfStreamException here.
				description = reader.ReadString();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		res_type = ClientDataExtHelper.TryParseInt(node.Attributes["res_type"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		description = ClientDataExtHelper.TryParseString(node.Attributes["description"]);
	}

	public object GetKey()
	{
		return id;
	}
}
