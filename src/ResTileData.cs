/*
 * Holds one resource tile row per level: capacity, lifetime and death time, gather and experience
 * speeds, a material reward and rate, and two text fields. Init fills the twelve fields from XML
 * through ClientDataExtHelper. ToBytes writes them in declaration order and FromBytes reads them
 * back in that order, and GetKey returns id. Note that res_type here is a string, whereas the type
 * code is the int field type.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class ResTileData : CommonObject, ITableBase
{
	//type
	public int id                 {get; private set;}
	//Resource Type ID
	public int type                 {get; private set;}
	//Node Level
	public int level                 {get; private set;}
	//Desc
	public string res_type                 {get; private set;}
	//Capacity
	public int capacity                 {get; private set;}
	//Lifetime
	public int life_time                 {get; private set;}
	//DeathTime
	public int death_time                 {get; private set;}
	//GatherSpeed
	public int gather_speed                 {get; private set;}
	//materail_reward
	public int material_reward                 {get; private set;}
	//material_rate
	public int material_rate                 {get; private set;}
	//material
	public string material                 {get; private set;}
	//exp_speed
	public int exp_speed                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(id);
				writer.Write(type);
				writer.Write(level);
				// res_type is a string, so it gets a length prefix, and the ints after it start at
				// a byte offset that depends on its length.
				writer.Write(res_type);
				writer.Write(capacity);
				writer.Write(life_time);
				writer.Write(death_time);
				writer.Write(gather_speed);
				writer.Write(material_reward);
				writer.Write(material_rate);
				writer.Write(material);
				writer.Write(exp_speed);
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
				type = reader.ReadInt32();
				level = reader.ReadInt32();
				// res_type must be read with ReadString at this exact position, after the three
				// leading ints (12 bytes).
				res_type = reader.ReadString();
				capacity = reader.ReadInt32();
				life_time = reader.ReadInt32();
				death_time = reader.ReadInt32();
				gather_speed = reader.ReadInt32();
				material_reward = reader.ReadInt32();
				material_rate = reader.ReadInt32();
				// material is the second string, between material_rate and exp_speed, so exp_speed
				// can only be read after it.
				material = reader.ReadString();
				exp_speed = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		level = ClientDataExtHelper.TryParseInt(node.Attributes["level"]);
		// res_type and material are read as strings through TryParseString, unlike the int fields
		// around them.
		res_type = ClientDataExtHelper.TryParseString(node.Attributes["res_type"]);
		capacity = ClientDataExtHelper.TryParseInt(node.Attributes["capacity"]);
		life_time = ClientDataExtHelper.TryParseInt(node.Attributes["life_time"]);
		death_time = ClientDataExtHelper.TryParseInt(node.Attributes["death_time"]);
		gather_speed = ClientDataExtHelper.TryParseInt(node.Attributes["gather_speed"]);
		material_reward = ClientDataExtHelper.TryParseInt(node.Attributes["material_reward"]);
		material_rate = ClientDataExtHelper.TryParseInt(node.Attributes["material_rate"]);
		material = ClientDataExtHelper.TryParseString(node.Attributes["material"]);
		exp_speed = ClientDataExtHelper.TryParseInt(node.Attributes["exp_speed"]);
	}

	public object GetKey()
	{
		return id;
	}
}
