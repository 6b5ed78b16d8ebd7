/*
 * Describes one reward row: an id, and fixed amounts of experience, resources, currencies, energy
 * and alliance contribution. It also holds a type code and three text fields for items, counts and
 * rates. Init reads all fourteen attributes through ClientDataExtHelper, and ToBytes and FromBytes
 * write and read them in the same order. item, num and rate are kept as raw strings, with no
 * splitting into lists here.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class RewardClientData : CommonObject, ITableBase
{
	//ID
	public int id                 {get; private set;}
	//获得经验数量
	public int exp                 {get; private set;}
	//可获得木材数量
	public int wood                 {get; private set;}
	//可获得石材数量
	public int stone                 {get; private set;}
	//可获得铁矿数量
	public int iron                 {get; private set;}
	//可获得粮食数量
	public int food                 {get; private set;}
	//可获得银币数量
	public int silver                 {get; private set;}
	//可获得金币数量
	public int gold                 {get; private set;}
	//可赠送耐力值数量
	public int energy                 {get; private set;}
	//可获得联盟贡献值数量
	public int alliance_contribution                 {get; private set;}
	//赠送物品类型
	public int type                 {get; private set;}
	//赠送物品
	public string item                 {get; private set;}
	//赠送物品数量
	public string num                 {get; private set;}
	//抽卡概率
	public string rate                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// The eleven ints come first as 44 bytes, followed by the three length-prefixed
				// strings; for example item "1", num "2" and rate "3" add 2 bytes each, giving 50
				// bytes.
				writer.Write(id);
				writer.Write(exp);
				writer.Write(wood);
				writer.Write(stone);
				writer.Write(iron);
				writer.Write(food);
				writer.Write(silver);
				writer.Write(gold);
				writer.Write(energy);
				writer.Write(alliance_contribution);
				writer.Write(type);
				writer.Write(item);
				writer.Write(num);
				writer.Write(rate);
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
				exp = reader.ReadInt32();
				wood = reader.ReadInt32();
				stone = reader.ReadInt32();
				iron = reader.ReadInt32();
				food = reader.ReadInt32();
				silver = reader.ReadInt32();
				gold = reader.ReadInt32();
				energy = reader.ReadInt32();
				alliance_contribution = reader.ReadInt32();
				type = reader.ReadInt32();
				// The three strings are read in item, num, rate order; since all are strings,
				// swapping two in only one method would exchange their values without failing.
				item = reader.ReadString();
				num = reader.ReadString();
				rate = reader.ReadString();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		exp = ClientDataExtHelper.TryParseInt(node.Attributes["exp"]);
		wood = ClientDataExtHelper.TryParseInt(node.Attributes["wood"]);
		stone = ClientDataExtHelper.TryParseInt(node.Attributes["stone"]);
		iron = ClientDataExtHelper.TryParseInt(node.Attributes["iron"]);
		food = ClientDataExtHelper.TryParseInt(node.Attributes["food"]);
		silver = ClientDataExtHelper.TryParseInt(node.Attributes["silver"]);
		gold = ClientDataExtHelper.TryParseInt(node.Attributes["gold"]);
		energy = ClientDataExtHelper.TryParseInt(node.Attributes["energy"]);
		alliance_contribution = ClientDataExtHelper.TryParseInt(node.Attributes["alliance_contribution"]);
		type = ClientDataExtHelper.TryParseInt(node.Attributes["type"]);
		item = ClientDataExtHelper.TryParseString(node.Attributes["item"]);
		// num and rate are kept as strings even though they hold counts and rates, so no numeric
		// conversion happens here.
		num = ClientDataExtHelper.TryParseString(node.Attributes["num"]);
		rate = ClientDataExtHelper.TryParseString(node.Attributes["rate"]);
	}

	/// <summary>
	/// Returns id boxed as object, so key comparisons need Equals.
	/// </summary>
	public object GetKey()
	{
		return id;
	}
}
