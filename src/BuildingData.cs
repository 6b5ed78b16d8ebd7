/*
 * Holds one row of the building table, filled either from an XML node by Init or from a byte
 * buffer by FromBytes, while ToBytes writes the same four fields out. The binary form has no field
 * names, so ToBytes and FromBytes must keep the same order: id, name, level, para_extra. GetKey
 * hands back id as the row's key.
 */
using System.Xml;
using System.IO;

/// <summary>
/// Building level row of the building table: name and level of each building level, with its
/// extra effect in para_extra.
/// </summary>
public class BuildingData : CommonObject, ITableBase
{
	public BuildingData()
	{
	}

	public int id { get; private set; }
	public string name { get; private set; }
	public int level { get; private set; }
	public string para_extra { get; private set; }

	public byte[] ToBytes()
	{
		byte[] buffer;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter bw = new BinaryWriter(stream))
			{
				bw.Write(id);
				// BinaryWriter writes each string with its length before it, which ReadString in
				// FromBytes relies on.
				bw.Write(name);
				bw.Write(level);
				bw.Write(para_extra);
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
				// A buffer shorter than the four fields makes BinaryReader throw
				// EndOfStreamException.
				id = br.ReadInt32();
				name = br.ReadString();
				level = br.ReadInt32();
				para_extra = br.ReadString();
				br.Close();
			}
		}
	}

	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		level = ClientDataExtHelper.TryParseInt(node.Attributes["level"]);
		para_extra = ClientDataExtHelper.TryParseString(node.Attributes["para_extra"]);
	}

	public object GetKey()
	{
		return id;
	}
}
