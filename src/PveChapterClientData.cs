/*
 * Holds one read-only chapter row that can be filled from an XML element's attributes or from a
 * compact binary record, and written back to that binary form. Init reads each attribute through
 * ClientDataExtHelper. ToBytes writes the eight fields in a fixed order and FromBytes reads them
 * back in the same order, so the two methods must change together. GetKey exposes id as the row's
 * key.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class PveChapterClientData : CommonObject, ITableBase
{
	//ID
	public int id                 {get; private set;}
	//class
	public int type                 {get; private set;}
	//name
	public string name                 {get; private set;}
	//items
	public int items                 {get; private set;}
	//preMap
	public int preMap                 {get; private set;}
	//Map Name
	public string mapName                 {get; private set;}
	//BG Nam
	public string bgName                 {get; private set;}
	//index
	public int index                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Ints take four little-endian bytes each, and strings take a length prefix plus
				// their UTF-8 bytes; a null string here makes BinaryWriter throw
				// ArgumentNullException.
				writer.Write(id);
				writer.Write(type);
				writer.Write(name);
				writer.Write(items);
				writer.Write(preMap);
				writer.Write(mapName);
				writer.Write(bgName);
				writer.Write(index);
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
				// Order and types must mirror ToBytes exactly; a shorter buffer throws
				// EndOfStreamException and trailing bytes are ignored.
				id = reader.ReadInt32();
				type = reader.ReadInt32();
				name = reader.ReadString();
				items = reader.ReadInt32();
				preMap = reader.ReadInt32();
				mapName = reader.ReadString();
				bgName = reader.ReadString();
				index = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		items = ClientDataExtHelper.TryParseInt(node.Attributes["items"]);
		preMap = ClientDataExtHelper.TryParseInt(node.Attributes["preMap"]);
		mapName = ClientDataExtHelper.TryParseString(node.Attributes["mapName"]);
		bgName = ClientDataExtHelper.TryParseString(node.Attributes["bgName"]);
		index = ClientDataExtHelper.TryParseInt(node.Attributes["index"]);
	}

	public object GetKey()
	{
		return id;
	}
}
