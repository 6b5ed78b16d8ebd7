/*
 * Holds one row of a special item shop table: four int columns and two text columns. Init fills it
 * from an XML element, ToBytes packs it positionally, FromBytes unpacks it in the same order, and
 * GetKey returns id.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

public class SpecialItemShopData : CommonObject, ITableBase
{
	#region members
	public int id{ get; private set; }
    public int item_id{ get; private set; }
    public int item_number{ get; private set; }
    public int price{ get; private set; }
    public string name{ get; private set; }
    public string desc{ get; private set; }
	#endregion
	#region methods
	/// <summary>
	/// Output is four ints (16 bytes) followed by name and desc, each a length prefix plus UTF-8
	/// bytes. For example, a five-character ASCII name and a ten-character ASCII desc give 16 + 6 +
	/// 11 = 33 bytes.
	/// </summary>
	public byte[] ToBytes()
	{
		byte[] bytes;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(this.id);
				writer.Write(this.item_id);
				writer.Write(this.item_number);
				writer.Write(this.price);
				writer.Write(this.name);
				writer.Write(this.desc);
				writer.Close();
			}
			bytes = stream.ToArray();
		}
		return bytes;
	}
	/// <summary>
	/// Reads the four ints, then the two strings. This order must match ToBytes exactly, and a
	/// short buffer throws EndOfStreamException.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				this.id = reader.ReadInt32();
				this.item_id = reader.ReadInt32();
				this.item_number = reader.ReadInt32();
				this.price = reader.ReadInt32();
				this.name = reader.ReadString();
				this.desc = reader.ReadString();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		item_id = ClientDataExtHelper.TryParseInt(node.Attributes["item_id"]);
		item_number = ClientDataExtHelper.TryParseInt(node.Attributes["item_number"]);
		price = ClientDataExtHelper.TryParseInt(node.Attributes["price"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		desc = ClientDataExtHelper.TryParseString(node.Attributes["desc"]);
	}
	public object GetKey() 
	{
		return id;
	}
	#endregion
}
