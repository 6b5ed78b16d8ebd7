/*
 * Holds one row of a skill table as read-only properties, each either a number or a text column.
 * Init fills the row from the attributes of an XML element, and FromBytes fills it from the byte
 * array that ToBytes produces. The byte format carries no names, tags or header, only values back
 * to back. So ToBytes and FromBytes must list the same properties in the same order with the same
 * types. GetKey exposes id so rows can be looked up by it.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Net.Sockets;

/// <summary>
/// Every property has a private setter, so in the shown code only Init and FromBytes change a row;
/// callers can read values but not edit them.
/// </summary>
public class SkillData : CommonObject, ITableBase
{
	#region members
	/// <summary>
	/// Written first by ToBytes, so id is always the first four bytes of the serialized row, stored
	/// little-endian.
	/// </summary>
	public int id{ get; private set; }
    public float DamageRate{ get; private set; }
    public float DamageRateGrow{ get; private set; }
    public float Damage{ get; private set; }
    public int SkillType{ get; private set; }
    public float SkillEngryMax{ get; private set; }
    public float SkillEngryInit{ get; private set; }
    public float SkillEngryAddSpeed{ get; private set; }
    public int DamageType{ get; private set; }
    public int MoveEffect{ get; private set; }
    public int SkillArmType{ get; private set; }
    public int DamageRangeType{ get; private set; }
    public float HitMaxDistance{ get; private set; }
    public float DamageRange1{ get; private set; }
    public float DamageRange2{ get; private set; }
    public int BuffID1{ get; private set; }
    public int BuffID2{ get; private set; }
    public int BuffID3{ get; private set; }
    public int BuffID4{ get; private set; }
    public string EffectBeforeShoot{ get; private set; }
    public int SendPosition{ get; private set; }
    public string EffectShoot{ get; private set; }
    public int BindPosition{ get; private set; }
    public string EffectHit{ get; private set; }
    public int BeAttackPosition{ get; private set; }
    public float EffectHitTime{ get; private set; }
    public float DamageInterval{ get; private set; }
    public int BulletPath{ get; private set; }
    public float BulletSpeedOrTimeAndHeight{ get; private set; }
    public float BulletGravity{ get; private set; }
    public string name{ get; private set; }
    public string icon{ get; private set; }
    public string typeText{ get; private set; }
    public string description1{ get; private set; }
    public string description2{ get; private set; }
    public int BulletType{ get; private set; }
    public int DelayHit{ get; private set; }
    public int HasTarget{ get; private set; }
    public int IsFollow{ get; private set; }
    public float DelayAttackTime0{ get; private set; }
    /// <summary>
    /// DelayAttackTime4 sits between DelayAttackTime0 and DelayAttackTime1 here, in ToBytes, in
    /// FromBytes and in Init. The byte layout follows this declared order, not the numeric suffix,
    /// so sorting these lines on one side only would misalign every later field.
    /// </summary>
    public float DelayAttackTime4{ get; private set; }
    public float DelayAttackTime1{ get; private set; }
    public float DelayAttackTime2{ get; private set; }
    public float DelayAttackTime3{ get; private set; }
    public string SelectSlogan{ get; private set; }
    public float SelectDelay{ get; private set; }
    public string SkillSlogan{ get; private set; }
    public float SkillDelay{ get; private set; }
    public string HitSlogan{ get; private set; }
    public int ImpactColorChange{ get; private set; }
    public int ImpactCameraShake{ get; private set; }
	#endregion
	#region methods
	/// <summary>
	/// Writes every property in declaration order with BinaryWriter. Each int and float takes four
	/// little-endian bytes, and each string takes a 7-bit-encoded length prefix followed by its
	/// UTF-8 bytes. For example, a two-character ASCII string costs 1 + 2 = 3 bytes. A null string
	/// property makes Write(string) throw ArgumentNullException, so every string column must be
	/// non-null before this is called.
	/// </summary>
	public byte[] ToBytes()
	{
		byte[] bytes;
		// The MemoryStream grows as the writer appends, and its contents are copied out only after
		// the writer is closed.
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(this.id);
				writer.Write(this.DamageRate);
				writer.Write(this.DamageRateGrow);
				writer.Write(this.Damage);
				writer.Write(this.SkillType);
				writer.Write(this.SkillEngryMax);
				writer.Write(this.SkillEngryInit);
				writer.Write(this.SkillEngryAddSpeed);
				writer.Write(this.DamageType);
				writer.Write(this.MoveEffect);
				writer.Write(this.SkillArmType);
				writer.Write(this.DamageRangeType);
				writer.Write(this.HitMaxDistance);
				writer.Write(this.DamageRange1);
				writer.Write(this.DamageRange2);
				writer.Write(this.BuffID1);
				writer.Write(this.BuffID2);
				writer.Write(this.BuffID3);
				writer.Write(this.BuffID4);
				writer.Write(this.EffectBeforeShoot);
				writer.Write(this.SendPosition);
				writer.Write(this.EffectShoot);
				writer.Write(this.BindPosition);
				writer.Write(this.EffectHit);
				writer.Write(this.BeAttackPosition);
				writer.Write(this.EffectHitTime);
				writer.Write(this.DamageInterval);
				writer.Write(this.BulletPath);
				writer.Write(this.BulletSpeedOrTimeAndHeight);
				writer.Write(this.BulletGravity);
				writer.Write(this.name);
				writer.Write(this.icon);
				writer.Write(this.typeText);
				writer.Write(this.description1);
				writer.Write(this.description2);
				writer.Write(this.BulletType);
				writer.Write(this.DelayHit);
				writer.Write(this.HasTarget);
				writer.Write(this.IsFollow);
				writer.Write(this.DelayAttackTime0);
				writer.Write(this.DelayAttackTime4);
				writer.Write(this.DelayAttackTime1);
				writer.Write(this.DelayAttackTime2);
				writer.Write(this.DelayAttackTime3);
				writer.Write(this.SelectSlogan);
				writer.Write(this.SelectDelay);
				writer.Write(this.SkillSlogan);
				writer.Write(this.SkillDelay);
				writer.Write(this.HitSlogan);
				writer.Write(this.ImpactColorChange);
				writer.Write(this.ImpactCameraShake);
				// Closing flushes the writer and also closes the MemoryStream underneath it.
				// ToArray below still works on a closed MemoryStream, so nothing written is lost.
				writer.Close();
			}
			// ToArray copies only the bytes actually written, not the stream's spare capacity, so
			// the returned array is exactly one serialized row.
			bytes = stream.ToArray();
		}
		return bytes;
	}
	/// <summary>
	/// Reads the properties back in the exact order and with the exact types ToBytes wrote them, so
	/// FromBytes(ToBytes()) restores every value, floats bit for bit. A buffer shorter than the
	/// layout throws EndOfStreamException partway through. That leaves the properties read so far
	/// overwritten and the rest unchanged. Bytes beyond the layout are ignored.
	/// </summary>
	public void FromBytes(byte[] buffer)
	{
		// The MemoryStream reads the given array directly without copying it; a null buffer makes
		// this constructor throw ArgumentNullException.
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				this.id = reader.ReadInt32();
				this.DamageRate = reader.ReadSingle();
				this.DamageRateGrow = reader.ReadSingle();
				this.Damage = reader.ReadSingle();
				this.SkillType = reader.ReadInt32();
				this.SkillEngryMax = reader.ReadSingle();
				this.SkillEngryInit = reader.ReadSingle();
				this.SkillEngryAddSpeed = reader.ReadSingle();
				this.DamageType = reader.ReadInt32();
				this.MoveEffect = reader.ReadInt32();
				this.SkillArmType = reader.ReadInt32();
				this.DamageRangeType = reader.ReadInt32();
				this.HitMaxDistance = reader.ReadSingle();
				this.DamageRange1 = reader.ReadSingle();
				this.DamageRange2 = reader.ReadSingle();
				this.BuffID1 = reader.ReadInt32();
				this.BuffID2 = reader.ReadInt32();
				this.BuffID3 = reader.ReadInt32();
				this.BuffID4 = reader.ReadInt32();
				// ReadString first reads a length prefix. If an int or float was added or removed
				// on only one side, this prefix is taken from the wrong bytes and yields garbage
				// text or an exception.
				this.EffectBeforeShoot = reader.ReadString();
				this.SendPosition = reader.ReadInt32();
				this.EffectShoot = reader.ReadString();
				this.BindPosition = reader.ReadInt32();
				this.EffectHit = reader.ReadString();
				this.BeAttackPosition = reader.ReadInt32();
				this.EffectHitTime = reader.ReadSingle();
				this.DamageInterval = reader.ReadSingle();
				this.BulletPath = reader.ReadInt32();
				this.BulletSpeedOrTimeAndHeight = reader.ReadSingle();
				this.BulletGravity = reader.ReadSingle();
				this.name = reader.ReadString();
				this.icon = reader.ReadString();
				this.typeText = reader.ReadString();
				this.description1 = reader.ReadString();
				this.description2 = reader.ReadString();
				this.BulletType = reader.ReadInt32();
				this.DelayHit = reader.ReadInt32();
				this.HasTarget = reader.ReadInt32();
				this.IsFollow = reader.ReadInt32();
				this.DelayAttackTime0 = reader.ReadSingle();
				this.DelayAttackTime4 = reader.ReadSingle();
				this.DelayAttackTime1 = reader.ReadSingle();
				this.DelayAttackTime2 = reader.ReadSingle();
				this.DelayAttackTime3 = reader.ReadSingle();
				this.SelectSlogan = reader.ReadString();
				this.SelectDelay = reader.ReadSingle();
				this.SkillSlogan = reader.ReadString();
				this.SkillDelay = reader.ReadSingle();
				this.HitSlogan = reader.ReadString();
				this.ImpactColorChange = reader.ReadInt32();
				this.ImpactCameraShake = reader.ReadInt32();
				reader.Close();
			}
		}
	}
	/// <summary>
	/// Fills every property from the element's attributes, looking each one up by a name spelled
	/// exactly like the property; XML attribute names are case-sensitive. Each value passes through
	/// the ClientDataExtHelper parser matching the property's type, so attribute name, parser and
	/// property type must agree. How a missing or malformed attribute is handled is decided inside
	/// that helper.
	/// </summary>
	public void Init(XmlNode node)
	{
		id = ClientDataExtHelper.TryParseInt(node.Attributes["id"]);
		DamageRate = ClientDataExtHelper.TryParseFloat(node.Attributes["DamageRate"]);
		DamageRateGrow = ClientDataExtHelper.TryParseFloat(node.Attributes["DamageRateGrow"]);
		Damage = ClientDataExtHelper.TryParseFloat(node.Attributes["Damage"]);
		SkillType = ClientDataExtHelper.TryParseInt(node.Attributes["SkillType"]);
		SkillEngryMax = ClientDataExtHelper.TryParseFloat(node.Attributes["SkillEngryMax"]);
		SkillEngryInit = ClientDataExtHelper.TryParseFloat(node.Attributes["SkillEngryInit"]);
		SkillEngryAddSpeed = ClientDataExtHelper.TryParseFloat(node.Attributes["SkillEngryAddSpeed"]);
		DamageType = ClientDataExtHelper.TryParseInt(node.Attributes["DamageType"]);
		MoveEffect = ClientDataExtHelper.TryParseInt(node.Attributes["MoveEffect"]);
		SkillArmType = ClientDataExtHelper.TryParseInt(node.Attributes["SkillArmType"]);
		DamageRangeType = ClientDataExtHelper.TryParseInt(node.Attributes["DamageRangeType"]);
		HitMaxDistance = ClientDataExtHelper.TryParseFloat(node.Attributes["HitMaxDistance"]);
		DamageRange1 = ClientDataExtHelper.TryParseFloat(node.Attributes["DamageRange1"]);
		DamageRange2 = ClientDataExtHelper.TryParseFloat(node.Attributes["DamageRange2"]);
		BuffID1 = ClientDataExtHelper.TryParseInt(node.Attributes["BuffID1"]);
		BuffID2 = ClientDataExtHelper.TryParseInt(node.Attributes["BuffID2"]);
		BuffID3 = ClientDataExtHelper.TryParseInt(node.Attributes["BuffID3"]);
		BuffID4 = ClientDataExtHelper.TryParseInt(node.Attributes["BuffID4"]);
		EffectBeforeShoot = ClientDataExtHelper.TryParseString(node.Attributes["EffectBeforeShoot"]);
		SendPosition = ClientDataExtHelper.TryParseInt(node.Attributes["SendPosition"]);
		EffectShoot = ClientDataExtHelper.TryParseString(node.Attributes["EffectShoot"]);
		BindPosition = ClientDataExtHelper.TryParseInt(node.Attributes["BindPosition"]);
		EffectHit = ClientDataExtHelper.TryParseString(node.Attributes["EffectHit"]);
		BeAttackPosition = ClientDataExtHelper.TryParseInt(node.Attributes["BeAttackPosition"]);
		EffectHitTime = ClientDataExtHelper.TryParseFloat(node.Attributes["EffectHitTime"]);
		DamageInterval = ClientDataExtHelper.TryParseFloat(node.Attributes["DamageInterval"]);
		BulletPath = ClientDataExtHelper.TryParseInt(node.Attributes["BulletPath"]);
		BulletSpeedOrTimeAndHeight = ClientDataExtHelper.TryParseFloat(node.Attributes["BulletSpeedOrTimeAndHeight"]);
		BulletGravity = ClientDataExtHelper.TryParseFloat(node.Attributes["BulletGravity"]);
		name = ClientDataExtHelper.TryParseString(node.Attributes["name"]);
		icon = ClientDataExtHelper.TryParseString(node.Attributes["icon"]);
		typeText = ClientDataExtHelper.TryParseString(node.Attributes["typeText"]);
		description1 = ClientDataExtHelper.TryParseString(node.Attributes["description1"]);
		description2 = ClientDataExtHelper.TryParseString(node.Attributes["description2"]);
		BulletType = ClientDataExtHelper.TryParseInt(node.Attributes["BulletType"]);
		DelayHit = ClientDataExtHelper.TryParseInt(node.Attributes["DelayHit"]);
		HasTarget = ClientDataExtHelper.TryParseInt(node.Attributes["HasTarget"]);
		IsFollow = ClientDataExtHelper.TryParseInt(node.Attributes["IsFollow"]);
		DelayAttackTime0 = ClientDataExtHelper.TryParseFloat(node.Attributes["DelayAttackTime0"]);
		DelayAttackTime4 = ClientDataExtHelper.TryParseFloat(node.Attributes["DelayAttackTime4"]);
		DelayAttackTime1 = ClientDataExtHelper.TryParseFloat(node.Attributes["DelayAttackTime1"]);
		DelayAttackTime2 = ClientDataExtHelper.TryParseFloat(node.Attributes["DelayAttackTime2"]);
		DelayAttackTime3 = ClientDataExtHelper.TryParseFloat(node.Attributes["DelayAttackTime3"]);
		SelectSlogan = ClientDataExtHelper.TryParseString(node.Attributes["SelectSlogan"]);
		SelectDelay = ClientDataExtHelper.TryParseFloat(node.Attributes["SelectDelay"]);
		SkillSlogan = ClientDataExtHelper.TryParseString(node.Attributes["SkillSlogan"]);
		SkillDelay = ClientDataExtHelper.TryParseFloat(node.Attributes["SkillDelay"]);
		HitSlogan = ClientDataExtHelper.TryParseString(node.Attributes["HitSlogan"]);
		ImpactColorChange = ClientDataExtHelper.TryParseInt(node.Attributes["ImpactColorChange"]);
		ImpactCameraShake = ClientDataExtHelper.TryParseInt(node.Attributes["ImpactCameraShake"]);
	}
	/// <summary>
	/// Returns id boxed as object. Two boxes of the same id are distinct objects, so comparing keys
	/// needs Equals rather than reference ==.
	/// </summary>
	public object GetKey() 
	{
		return id;
	}
	#endregion
}
