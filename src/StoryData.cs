/*
 * Holds one row of a story table that mixes int and text columns. Init fills it from XML, and
 * FromBytes fills it from the byte form that ToBytes writes. That byte form interleaves ints and
 * length-prefixed strings in declaration order, so neither side can be reordered alone. GetKey
 * returns id.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

public class StoryData : CommonObject, ITableBase
{
	#region members
	public int id{ get; private set; }
    public int num{ get; private set; }
    public string icon{ get; private set; }
    public int model{ get; private set; }
    public string plot{ get; private set; }
    public string detail{ get; private set; }
    public string summary{ get; private set; }
    public string missions{ get; private set; }
    public string reward{ get; private set; }
    public int previous{ get; private set; }
	#endregion
	#region methods
	/// <summary>
	/// Layout: id and num as ints, icon as a string, model as an int, then plot, detail, summary,
	/// missions and reward as strings, and previous as a final int. With every string three ASCII
	/// characters long, that is 4 × 4 + 6 × (1 + 3) = 40 bytes. A null string throws
	/// ArgumentNullException.
	/// </summary>
	public byte[] ToBytes()
	{
		byte[] bytes;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(this.id);
				writer.Write(this.num);
				writer.Write(this.icon);
				writer.Write(this.model);
				writer.Write(this.plot);
				writer.Write(this.detail);
				writer.Write(this.summary);
				writer.Write(this.missions);
				writer.Write(this.reward);
				writer.Write(this.previous);
				writer.Close();
			}
			bytes = stream.ToArray();
		}
		return bytes;
	}
	/// <summary>
	/// model is read as an int between two strings. Reading it any other way on one side would make
	/// every following ReadString take its length prefix from the wrong bytes.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				this.id = reader.ReadInt32();
				this.num = reader.ReadInt32();
				this.icon = reader.ReadString();
				this.model = reader.ReadInt32();
				this.plot = reader.ReadString();
				this.detail = reader.ReadString();
				this.summary = reader.ReadString();
				this.missions = reader.ReadString();
				this.reward = reader.ReadString();
				this.previous = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	/// <summary>
	/// model and previous are parsed as ints, and the other non-key columns as strings through
	/// TryParseString.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		num = ClientDataExtHelper.TryParseInt(node.Attributes["num"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		model = ClientDataExtHelper.TryParseInt(node.Attributes["model"]);
		plot = ClientDataExtHelper.TryParseString(node.Attributes["plot"]);
		detail = ClientDataExtHelper.TryParseString(node.Attributes["detail"]);
		summary = ClientDataExtHelper.TryParseString(node.Attributes["summary"]);
		missions = ClientDataExtHelper.TryParseString(node.Attributes["missions"]);
		reward = ClientDataExtHelper.TryParseString(node.Attributes["reward"]);
		previous = ClientDataExtHelper.TryParseInt(node.Attributes["previous"]);
	}
	public object GetKey() 
	{
		return id;
	}
	#endregion
}
