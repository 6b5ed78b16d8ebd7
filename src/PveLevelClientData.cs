/*
 * Stores one PVE level row of nineteen fields, filled either from XML attributes in Init or from a
 * binary record in FromBytes, and serialised by ToBytes. The binary layout follows the property
 * order: ints and the boss_scale float take four bytes each and strings are length-prefixed.
 * ToBytes and FromBytes must therefore list the same fields in the same order. Numeric attributes
 * go through ClientDataExtHelper, while most string attributes are read directly with .Value.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class PveLevelClientData : ITableBase
{
	//lv id
	public int lv_id                 {get; private set;}
	//name
	public string name                 {get; private set;}
	//Map ID
	public int map_id                 {get; private set;}
	//BOSS图标图片分类ID
	public int boss_id                 {get; private set;}
	//BOSS缩放
	public float boss_scale                 {get; private set;}
	//BOSS图标偏移
	public string boss_offset                 {get; private set;}
	//enemy_id
	public string enemy_id                 {get; private set;}
	//体力消耗
	public int energy                 {get; private set;}
	//是否显示BOSS
	public int show_boss                 {get; private set;}
	//掉落表
	public string drop_items                 {get; private set;}
	//挑战说明
	public string description                 {get; private set;}
	//副本地图配置ID
	public string copy_map_config                 {get; private set;}
	//挑战解锁（开放条件）
	public string unlock                 {get; private set;}
	//3D关卡摆放位置坐标
	public string pos                 {get; private set;}
	//2D位置坐标
	public string pos_2d                 {get; private set;}
	//2D坐标偏移
	public string pos_2d_offset                 {get; private set;}
	//前置关卡
	public int pre_lv                 {get; private set;}
	//index
	public int index                 {get; private set;}
	//hero_unlock
	public int hero_unlock                 {get; private set;}

	public byte[] ToBytes()
	{
		byte[] result;
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(lv_id);
				writer.Write(name);
				writer.Write(map_id);
				writer.Write(boss_id);
				// boss_scale goes through Write(float) as four bytes, so reading it back needs
				// ReadSingle, not ReadInt32.
				writer.Write(boss_scale);
				writer.Write(boss_offset);
				writer.Write(enemy_id);
				writer.Write(energy);
				writer.Write(show_boss);
				writer.Write(drop_items);
				writer.Write(description);
				writer.Write(copy_map_config);
				writer.Write(unlock);
				writer.Write(pos);
				writer.Write(pos_2d);
				writer.Write(pos_2d_offset);
				writer.Write(pre_lv);
				writer.Write(index);
				writer.Write(hero_unlock);
				// Closing flushes the writer and also closes the MemoryStream; ToArray still works
				// on a closed MemoryStream, so the copy below can be taken after this block.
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
				lv_id = reader.ReadInt32();
				name = reader.ReadString();
				map_id = reader.ReadInt32();
				boss_id = reader.ReadInt32();
				// Matches the four-byte float written by ToBytes; any change of type or position
				// here shifts or corrupts every later field.
				boss_scale = reader.ReadSingle();
				boss_offset = reader.ReadString();
				enemy_id = reader.ReadString();
				energy = reader.ReadInt32();
				show_boss = reader.ReadInt32();
				drop_items = reader.ReadString();
				description = reader.ReadString();
				copy_map_config = reader.ReadString();
				unlock = reader.ReadString();
				pos = reader.ReadString();
				pos_2d = reader.ReadString();
				pos_2d_offset = reader.ReadString();
				pre_lv = reader.ReadInt32();
				index = reader.ReadInt32();
				hero_unlock = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	public void Init(XmlNode node)
	{
		lv_id = ClientDataExtHelper.TryParseInt(node.Attributes["lv_id"]);
		// String attributes read via .Value need the attribute to exist: a missing one makes the
		// indexer return null and this line throw NullReferenceException.
		name = node.Attributes["name"].Value;
		map_id = ClientDataExtHelper.TryParseInt(node.Attributes["map_id"]);
		boss_id = ClientDataExtHelper.TryParseInt(node.Attributes["boss_id"]);
		boss_scale = ClientDataExtHelper.TryParseFloat(node.Attributes["boss_scale"]);
		boss_offset = node.Attributes["boss_offset"].Value;
		enemy_id = node.Attributes["enemy_id"].Value;
		energy = ClientDataExtHelper.TryParseInt(node.Attributes["energy"]);
		show_boss = ClientDataExtHelper.TryParseInt(node.Attributes["show_boss"]);
		drop_items = node.Attributes["drop_items"].Value;
		description = node.Attributes["description"].Value;
		copy_map_config = node.Attributes["copy_map_config"].Value;
		unlock = node.Attributes["unlock"].Value;
		// pos, pos_2d and pos_2d_offset are kept as the raw attribute text, with no parsing into
		// coordinates here.
		pos = node.Attributes["pos"].Value;
		pos_2d = node.Attributes["pos_2d"].Value;
		pos_2d_offset = node.Attributes["pos_2d_offset"].Value;
		pre_lv = ClientDataExtHelper.TryParseInt(node.Attributes["pre_lv"]);
		index = ClientDataExtHelper.TryParseInt(node.Attributes["index"]);
		hero_unlock = ClientDataExtHelper.TryParseInt(node.Attributes["hero_unlock"]);
	}

	/// <summary>
	/// Returns lv_id boxed as object, so key comparisons need Equals rather than ==.
	/// </summary>
	public object GetKey()
	{
		return lv_id;
	}
}
