/*
 * Describes one queue type: an id, two text fields and five int settings. Init takes the two
 * strings straight from the XML attributes and the ints through ClientDataExtHelper. ToBytes and
 * FromBytes use the same field order for the binary record, and GetKey returns id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public class QueueData : ITableBase
{
	//id
	public int id                 {get; private set;}
	//Queue Type
	public string type                 {get; private set;}
	//Queue Name
	public string name                 {get; private set;}
	//Speedup Value
	public int speedup                 {get; private set;}
	//is Free
	public int if_free                 {get; private set;}
	//is Cancel
	public int is_cancel                 {get; private set;}
	//Is Immediately finish
	public int is_immediately                 {get; private set;}
	//Is allow help
	public int is_help                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(id);
				// type is written as a string here, so FromBytes must read it with ReadString
				// immediately after id.
				writer.Write(type);
				writer.Write(name);
				writer.Write(speedup);
				writer.Write(if_free);
				writer.Write(is_cancel);
				writer.Write(is_immediately);
				writer.Write(is_help);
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
				type = reader.ReadString();
				name = reader.ReadString();
				speedup = reader.ReadInt32();
				// The five settings are read as ints in the written order; because all are four
				// bytes, reordering them in only one method silently swaps their values.
				if_free = reader.ReadInt32();
				is_cancel = reader.ReadInt32();
				is_immediately = reader.ReadInt32();
				is_help = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		// type and name are read with .Value, so both attributes must exist; a missing one makes
		// the indexer return null and this line throw.
		type = node.Attributes["type"].Value;
		name = node.Attributes["name"].Value;
		speedup = ClientDataExtHelper.TryParseInt(node.Attributes["speedup"]);
		if_free = ClientDataExtHelper.TryParseInt(node.Attributes["if_free"]);
		is_cancel = ClientDataExtHelper.TryParseInt(node.Attributes["is_cancel"]);
		is_immediately = ClientDataExtHelper.TryParseInt(node.Attributes["is_immediately"]);
		is_help = ClientDataExtHelper.TryParseInt(node.Attributes["is_help"]);
	}

	public object GetKey()
	{
		return id;
	}
}
