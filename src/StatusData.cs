/*
 * Holds one row of a status table with three int columns. Init fills it from XML, and ToBytes and
 * FromBytes convert it to and from a fixed layout.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

public class StatusData : CommonObject, ITableBase
{
	#region members
	public int id{ get; private set; }
    public int buffid{ get; private set; }
    public int group{ get; private set; }
	#endregion
	#region methods
	/// <summary>
	/// Always 12 bytes: id, buffid and group as little-endian ints in declaration order.
	/// </summary>
	public byte[] ToBytes()
	{
		byte[] bytes;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(this.id);
				writer.Write(this.buffid);
				writer.Write(this.group);
				writer.Close();
			}
			bytes = stream.ToArray();
		}
		return bytes;
	}
	/// <summary>
	/// A buffer under 12 bytes throws EndOfStreamException partway through.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				this.id = reader.ReadInt32();
				this.buffid = reader.ReadInt32();
				this.group = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		buffid = ClientDataExtHelper.TryParseInt(node.Attributes["buffid"]);
		group = ClientDataExtHelper.TryParseInt(node.Attributes["group"]);
	}
	public object GetKey() 
	{
		return id;
	}
	#endregion
}
