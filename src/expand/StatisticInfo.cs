/*
 * A protobuf-net message contract that carries 41 optional numeric counters, int or long, under
 * wire field numbers 1 to 41. Each value lives in a nullable backing field, so "never set" is kept
 * apart from "set to zero". The public getter turns an absent value into zero, and the setter
 * marks the value as present. A companion Specified property and a private ShouldSerialize/Reset
 * pair expose and control that presence, and serializers check them to decide whether to write a
 * member. Fields read from the wire that this contract does not define are kept in an extension
 * object, so they survive a later re-serialization.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using ProtoBuf;

namespace expand {
	/// <summary>
	/// Serializable allows binary and remoting serialization. ProtoContract gives the message name
	/// "StatisticInfo" used in protobuf schemas. The wire format depends only on the ProtoMember
	/// numbers below, not on property names or declaration order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="StatisticInfo")]
	public class StatisticInfo : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Every backing field starts as null, so a new instance reports every Specified as false.
		/// Serialized before any setter runs, it writes no counter fields at all.
		/// </summary>
		public StatisticInfo() {}

		/// <summary>
		/// Null means the field was neither received nor assigned. Any non-null value, including 0,
		/// counts as present and is written out.
		/// </summary>
		private int? _battleWon;
		/// <summary>
		/// Field number 1 is this member's identity on the wire, so renumbering breaks every peer
		/// that reads or writes this message. TwosComplement selects plain varint encoding.
		/// Non-negative values are compact, but a negative int is sign-extended and takes the full
		/// ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="battleWon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleWon {
			// An absent value reads as 0, so the getter alone cannot separate "no battles won"
			// from "not sent". Check battleWonSpecified when that difference matters.
			get { return _battleWon ?? default(int); }
			// Assigning any value, 0 included, makes the field present. Read-modify-write
			// therefore works even from the absent state: battleWon++ on a new instance reads 0,
			// stores 1, and sets battleWonSpecified to true.
			set { _battleWon = value; }
		}
		/// <summary>
		/// XmlIgnore keeps this flag from becoming its own XML element. XmlSerializer still follows
		/// the "&lt;name&gt;Specified" naming pattern to decide whether to emit battleWon.
		/// Browsable(false) hides the flag from property grids that use component-model metadata.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleWonSpecified {
			// Presence is read straight from the nullable field and is not stored separately, so
			// the flag can never disagree with the value.
			get { return _battleWon != null; }
			// The setter acts only when the request differs from the current state. Setting true
			// while null stores battleWon, which at that point reads 0, so the field becomes
			// present with value 0. Setting false while present stores null. Setting true on a
			// field already present leaves it unchanged, so a stored 7 stays 7. Setting false on
			// an absent field does nothing.
			set { if (value == (_battleWon == null)) _battleWon = value ? battleWon : (int?)null; }
		}
		/// <summary>
		/// The method is private, but protobuf-net and System.ComponentModel find it by its
		/// ShouldSerialize&lt;name&gt; pattern through reflection. It returns false for an absent
		/// field so that no value is written for it.
		/// </summary>
		private bool ShouldSerializebattleWon() { return battleWonSpecified; }
		/// <summary>
		/// Found by the Reset&lt;name&gt; pattern. It clears through the Specified setter, which
		/// sets the field to null; it does not store 0.
		/// </summary>
		private void ResetbattleWon() { battleWonSpecified = false; }

		private int? _battleLost;
		/// <summary>
		/// Field 2 uses the same layout as field 1: a nullable int, a getter that defaults to zero,
		/// and presence exposed through battleLostSpecified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="battleLost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleLost {
			// The getter returns 0 when absent, so arithmetic such as battleWon + battleLost needs
			// no null checks. The result cannot show whether either side was actually sent.
			get { return _battleLost ?? default(int); }
			set { _battleLost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleLostSpecified {
			get { return _battleLost != null; }
			// If battleLost holds 3, setting battleLostSpecified to false discards the 3. Setting
			// it back to true afterwards stores 0, not 3.
			set { if (value == (_battleLost == null)) _battleLost = value ? battleLost : (int?)null; }
		}
		/// <summary>
		/// Each member has its own ShouldSerialize method, so a message may carry any subset of the
		/// 41 counters.
		/// </summary>
		private bool ShouldSerializebattleLost() { return battleLostSpecified; }
		private void ResetbattleLost() { battleLostSpecified = false; }

		private int? _attackWon;
		/// <summary>
		/// Field 3, an int that is independent of battleWon. Nothing in this class keeps attack or
		/// defense counts consistent with the battle totals.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="attackWon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackWon {
			get { return _attackWon ?? default(int); }
			set { _attackWon = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackWonSpecified {
			get { return _attackWon != null; }
			// The conditional produces an int, since attackWon is int. The cast on null gives both
			// branches the type int?, which the assignment to the nullable field requires.
			set { if (value == (_attackWon == null)) _attackWon = value ? attackWon : (int?)null; }
		}
		private bool ShouldSerializeattackWon() { return attackWonSpecified; }
		private void ResetattackWon() { attackWonSpecified = false; }

		private int? _attackLost;
		/// <summary>
		/// Field 4, stored and checked for presence exactly like the fields above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="attackLost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackLost {
			get { return _attackLost ?? default(int); }
			set { _attackLost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackLostSpecified {
			get { return _attackLost != null; }
			set { if (value == (_attackLost == null)) _attackLost = value ? attackLost : (int?)null; }
		}
		private bool ShouldSerializeattackLost() { return attackLostSpecified; }
		private void ResetattackLost() { attackLostSpecified = false; }

		private int? _defenseWon;
		/// <summary>
		/// Field 5. The sum of attackWon and defenseWon is never compared with battleWon here, so
		/// callers cannot rely on any such relation.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="defenseWon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defenseWon {
			get { return _defenseWon ?? default(int); }
			set { _defenseWon = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool defenseWonSpecified {
			get { return _defenseWon != null; }
			set { if (value == (_defenseWon == null)) _defenseWon = value ? defenseWon : (int?)null; }
		}
		private bool ShouldSerializedefenseWon() { return defenseWonSpecified; }
		private void ResetdefenseWon() { defenseWonSpecified = false; }

		private int? _defenseLost;
		/// <summary>
		/// Field 6, the last of the win/loss int counters, numbered in sequence 1 to 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="defenseLost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defenseLost {
			get { return _defenseLost ?? default(int); }
			set { _defenseLost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool defenseLostSpecified {
			get { return _defenseLost != null; }
			set { if (value == (_defenseLost == null)) _defenseLost = value ? defenseLost : (int?)null; }
		}
		private bool ShouldSerializedefenseLost() { return defenseLostSpecified; }
		private void ResetdefenseLost() { defenseLostSpecified = false; }

		private int? _winRate;
		/// <summary>
		/// Field 7. winRate is a plain stored int; nothing in this class derives it from the win
		/// and loss fields. Its scale is whatever the sender chose, and a present value of 0 is a
		/// real value, separate from an absent one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="winRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int winRate {
			// An absent winRate also reads as 0. Use winRateSpecified to tell "not sent" apart
			// from a zero rate.
			get { return _winRate ?? default(int); }
			set { _winRate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool winRateSpecified {
			get { return _winRate != null; }
			set { if (value == (_winRate == null)) _winRate = value ? winRate : (int?)null; }
		}
		private bool ShouldSerializewinRate() { return winRateSpecified; }
		private void ResetwinRate() { winRateSpecified = false; }

		/// <summary>
		/// From here some counters use long? backing fields. The protobuf varint wire type is the
		/// same for int and long, but each field's declared type must match what the peer writes. A
		/// long value outside the int range cannot fit into an int field.
		/// </summary>
		private long? _troopKilled;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="troopKilled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long troopKilled {
			// default(long) is 0L, so an absent 64-bit counter also reads as 0.
			get { return _troopKilled ?? default(long); }
			set { _troopKilled = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool troopKilledSpecified {
			get { return _troopKilled != null; }
			// The long fields follow the same presence rule as the int fields, with the null cast
			// adjusted to long?.
			set { if (value == (_troopKilled == null)) _troopKilled = value ? troopKilled : (long?)null; }
		}
		private bool ShouldSerializetroopKilled() { return troopKilledSpecified; }
		private void ResettroopKilled() { troopKilledSpecified = false; }

		private long? _trapDestroyed;
		/// <summary>
		/// Field 9, a long counter, stored and exposed like troopKilled.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="trapDestroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long trapDestroyed {
			get { return _trapDestroyed ?? default(long); }
			set { _trapDestroyed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool trapDestroyedSpecified {
			get { return _trapDestroyed != null; }
			set { if (value == (_trapDestroyed == null)) _trapDestroyed = value ? trapDestroyed : (long?)null; }
		}
		private bool ShouldSerializetrapDestroyed() { return trapDestroyedSpecified; }
		private void ResettrapDestroyed() { trapDestroyedSpecified = false; }

		private long? _troopLost;
		/// <summary>
		/// Field 10, a long. Both troopKilled and troopLost are independent values; nothing here
		/// computes either from the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="troopLost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long troopLost {
			get { return _troopLost ?? default(long); }
			set { _troopLost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool troopLostSpecified {
			get { return _troopLost != null; }
			set { if (value == (_troopLost == null)) _troopLost = value ? troopLost : (long?)null; }
		}
		private bool ShouldSerializetroopLost() { return troopLostSpecified; }
		private void ResettroopLost() { troopLostSpecified = false; }

		private long? _myTrapDestroyed;
		/// <summary>
		/// Field 11, a long counter.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="myTrapDestroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long myTrapDestroyed {
			get { return _myTrapDestroyed ?? default(long); }
			set { _myTrapDestroyed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myTrapDestroyedSpecified {
			get { return _myTrapDestroyed != null; }
			set { if (value == (_myTrapDestroyed == null)) _myTrapDestroyed = value ? myTrapDestroyed : (long?)null; }
		}
		private bool ShouldSerializemyTrapDestroyed() { return myTrapDestroyedSpecified; }
		private void ResetmyTrapDestroyed() { myTrapDestroyedSpecified = false; }

		private int? _troopCured;
		/// <summary>
		/// Field 12 returns to int storage. Values above int.MaxValue cannot be assigned without an
		/// explicit cast, which wraps or throws depending on the checked context.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="troopCured", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int troopCured {
			get { return _troopCured ?? default(int); }
			set { _troopCured = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool troopCuredSpecified {
			get { return _troopCured != null; }
			set { if (value == (_troopCured == null)) _troopCured = value ? troopCured : (int?)null; }
		}
		private bool ShouldSerializetroopCured() { return troopCuredSpecified; }
		private void ResettroopCured() { troopCuredSpecified = false; }

		private int? _enemyTroopCured;
		/// <summary>
		/// Field 13, an int, independent of troopCured.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="enemyTroopCured", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int enemyTroopCured {
			get { return _enemyTroopCured ?? default(int); }
			set { _enemyTroopCured = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool enemyTroopCuredSpecified {
			get { return _enemyTroopCured != null; }
			set { if (value == (_enemyTroopCured == null)) _enemyTroopCured = value ? enemyTroopCured : (int?)null; }
		}
		private bool ShouldSerializeenemyTroopCured() { return enemyTroopCuredSpecified; }
		private void ResetenemyTroopCured() { enemyTroopCuredSpecified = false; }

		private int? _cityDestroyed;
		/// <summary>
		/// Field 14, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="cityDestroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityDestroyed {
			get { return _cityDestroyed ?? default(int); }
			set { _cityDestroyed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool cityDestroyedSpecified {
			get { return _cityDestroyed != null; }
			set { if (value == (_cityDestroyed == null)) _cityDestroyed = value ? cityDestroyed : (int?)null; }
		}
		private bool ShouldSerializecityDestroyed() { return cityDestroyedSpecified; }
		private void ResetcityDestroyed() { cityDestroyedSpecified = false; }

		private int? _myCityDestroyed;
		/// <summary>
		/// Field 15, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="myCityDestroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myCityDestroyed {
			get { return _myCityDestroyed ?? default(int); }
			set { _myCityDestroyed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myCityDestroyedSpecified {
			get { return _myCityDestroyed != null; }
			set { if (value == (_myCityDestroyed == null)) _myCityDestroyed = value ? myCityDestroyed : (int?)null; }
		}
		private bool ShouldSerializemyCityDestroyed() { return myCityDestroyedSpecified; }
		private void ResetmyCityDestroyed() { myCityDestroyedSpecified = false; }

		private long? _enemyPowerDestroyed;
		/// <summary>
		/// Field 16, a long. Like every counter here it accepts negative values; no range check is
		/// made on set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="enemyPowerDestroyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long enemyPowerDestroyed {
			get { return _enemyPowerDestroyed ?? default(long); }
			set { _enemyPowerDestroyed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool enemyPowerDestroyedSpecified {
			get { return _enemyPowerDestroyed != null; }
			set { if (value == (_enemyPowerDestroyed == null)) _enemyPowerDestroyed = value ? enemyPowerDestroyed : (long?)null; }
		}
		private bool ShouldSerializeenemyPowerDestroyed() { return enemyPowerDestroyedSpecified; }
		private void ResetenemyPowerDestroyed() { enemyPowerDestroyedSpecified = false; }

		private long? _troopPower;
		/// <summary>
		/// Fields 17 to 23 are separate long values. The class holds no total of these power
		/// fields, so any overall figure must be summed by the caller. Absent members add 0 to such
		/// a sum.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="troopPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long troopPower {
			get { return _troopPower ?? default(long); }
			set { _troopPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool troopPowerSpecified {
			get { return _troopPower != null; }
			set { if (value == (_troopPower == null)) _troopPower = value ? troopPower : (long?)null; }
		}
		private bool ShouldSerializetroopPower() { return troopPowerSpecified; }
		private void ResettroopPower() { troopPowerSpecified = false; }

		private long? _trapPower;
		/// <summary>
		/// Field 18, a long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="trapPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long trapPower {
			get { return _trapPower ?? default(long); }
			set { _trapPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool trapPowerSpecified {
			get { return _trapPower != null; }
			set { if (value == (_trapPower == null)) _trapPower = value ? trapPower : (long?)null; }
		}
		private bool ShouldSerializetrapPower() { return trapPowerSpecified; }
		private void ResettrapPower() { trapPowerSpecified = false; }

		private long? _buildingPower;
		/// <summary>
		/// Field 19, a long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="buildingPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long buildingPower {
			get { return _buildingPower ?? default(long); }
			set { _buildingPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool buildingPowerSpecified {
			get { return _buildingPower != null; }
			set { if (value == (_buildingPower == null)) _buildingPower = value ? buildingPower : (long?)null; }
		}
		private bool ShouldSerializebuildingPower() { return buildingPowerSpecified; }
		private void ResetbuildingPower() { buildingPowerSpecified = false; }

		private long? _questPower;
		/// <summary>
		/// Field 20, a long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="questPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long questPower {
			get { return _questPower ?? default(long); }
			set { _questPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool questPowerSpecified {
			get { return _questPower != null; }
			set { if (value == (_questPower == null)) _questPower = value ? questPower : (long?)null; }
		}
		private bool ShouldSerializequestPower() { return questPowerSpecified; }
		private void ResetquestPower() { questPowerSpecified = false; }

		private long? _researchPower;
		/// <summary>
		/// Field 21, a long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="researchPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long researchPower {
			get { return _researchPower ?? default(long); }
			set { _researchPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool researchPowerSpecified {
			get { return _researchPower != null; }
			set { if (value == (_researchPower == null)) _researchPower = value ? researchPower : (long?)null; }
		}
		private bool ShouldSerializeresearchPower() { return researchPowerSpecified; }
		private void ResetresearchPower() { researchPowerSpecified = false; }

		private long? _generalPower;
		/// <summary>
		/// Field 22, a long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="generalPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long generalPower {
			get { return _generalPower ?? default(long); }
			set { _generalPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool generalPowerSpecified {
			get { return _generalPower != null; }
			set { if (value == (_generalPower == null)) _generalPower = value ? generalPower : (long?)null; }
		}
		private bool ShouldSerializegeneralPower() { return generalPowerSpecified; }
		private void ResetgeneralPower() { generalPowerSpecified = false; }

		private long? _heroPower;
		/// <summary>
		/// Field 23, the last long in the power group.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="heroPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long heroPower {
			get { return _heroPower ?? default(long); }
			set { _heroPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool heroPowerSpecified {
			get { return _heroPower != null; }
			set { if (value == (_heroPower == null)) _heroPower = value ? heroPower : (long?)null; }
		}
		private bool ShouldSerializeheroPower() { return heroPowerSpecified; }
		private void ResetheroPower() { heroPowerSpecified = false; }

		private int? _myHeroCaptured;
		/// <summary>
		/// Fields 24 to 29 are int counters that share the same presence pattern. The "my" and
		/// unprefixed variants are stored separately and are not related by any code here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="myHeroCaptured", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myHeroCaptured {
			get { return _myHeroCaptured ?? default(int); }
			set { _myHeroCaptured = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myHeroCapturedSpecified {
			get { return _myHeroCaptured != null; }
			set { if (value == (_myHeroCaptured == null)) _myHeroCaptured = value ? myHeroCaptured : (int?)null; }
		}
		private bool ShouldSerializemyHeroCaptured() { return myHeroCapturedSpecified; }
		private void ResetmyHeroCaptured() { myHeroCapturedSpecified = false; }

		private int? _myHeroExecuted;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="myHeroExecuted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myHeroExecuted {
			get { return _myHeroExecuted ?? default(int); }
			set { _myHeroExecuted = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myHeroExecutedSpecified {
			get { return _myHeroExecuted != null; }
			set { if (value == (_myHeroExecuted == null)) _myHeroExecuted = value ? myHeroExecuted : (int?)null; }
		}
		private bool ShouldSerializemyHeroExecuted() { return myHeroExecutedSpecified; }
		private void ResetmyHeroExecuted() { myHeroExecutedSpecified = false; }

		private int? _myHeroEscaped;
		/// <summary>
		/// Field 26, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="myHeroEscaped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myHeroEscaped {
			get { return _myHeroEscaped ?? default(int); }
			set { _myHeroEscaped = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myHeroEscapedSpecified {
			get { return _myHeroEscaped != null; }
			set { if (value == (_myHeroEscaped == null)) _myHeroEscaped = value ? myHeroEscaped : (int?)null; }
		}
		private bool ShouldSerializemyHeroEscaped() { return myHeroEscapedSpecified; }
		private void ResetmyHeroEscaped() { myHeroEscapedSpecified = false; }

		private int? _heroEscaped;
		/// <summary>
		/// Field 27, an int, separate from myHeroEscaped (field 26).
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name="heroEscaped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroEscaped {
			get { return _heroEscaped ?? default(int); }
			set { _heroEscaped = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool heroEscapedSpecified {
			get { return _heroEscaped != null; }
			set { if (value == (_heroEscaped == null)) _heroEscaped = value ? heroEscaped : (int?)null; }
		}
		private bool ShouldSerializeheroEscaped() { return heroEscapedSpecified; }
		private void ResetheroEscaped() { heroEscapedSpecified = false; }

		private int? _heroCaptured;
		/// <summary>
		/// Field 28, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name="heroCaptured", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroCaptured {
			get { return _heroCaptured ?? default(int); }
			set { _heroCaptured = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool heroCapturedSpecified {
			get { return _heroCaptured != null; }
			set { if (value == (_heroCaptured == null)) _heroCaptured = value ? heroCaptured : (int?)null; }
		}
		private bool ShouldSerializeheroCaptured() { return heroCapturedSpecified; }
		private void ResetheroCaptured() { heroCapturedSpecified = false; }

		private int? _heroExecuted;
		/// <summary>
		/// Field 29, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name="heroExecuted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroExecuted {
			get { return _heroExecuted ?? default(int); }
			set { _heroExecuted = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool heroExecutedSpecified {
			get { return _heroExecuted != null; }
			set { if (value == (_heroExecuted == null)) _heroExecuted = value ? heroExecuted : (int?)null; }
		}
		private bool ShouldSerializeheroExecuted() { return heroExecutedSpecified; }
		private void ResetheroExecuted() { heroExecutedSpecified = false; }

		private long? _acceptPayment;
		/// <summary>
		/// Field 30 goes back to long storage.
		/// </summary>
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name="acceptPayment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long acceptPayment {
			get { return _acceptPayment ?? default(long); }
			set { _acceptPayment = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool acceptPaymentSpecified {
			get { return _acceptPayment != null; }
			set { if (value == (_acceptPayment == null)) _acceptPayment = value ? acceptPayment : (long?)null; }
		}
		private bool ShouldSerializeacceptPayment() { return acceptPaymentSpecified; }
		private void ResetacceptPayment() { acceptPaymentSpecified = false; }

		private long? _transportFood;
		/// <summary>
		/// Fields 31 to 35 are independent long amounts, one per transport kind. No combined
		/// transport total is stored or computed here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name="transportFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long transportFood {
			get { return _transportFood ?? default(long); }
			set { _transportFood = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool transportFoodSpecified {
			get { return _transportFood != null; }
			set { if (value == (_transportFood == null)) _transportFood = value ? transportFood : (long?)null; }
		}
		private bool ShouldSerializetransportFood() { return transportFoodSpecified; }
		private void ResettransportFood() { transportFoodSpecified = false; }

		private long? _transportWood;
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name="transportWood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long transportWood {
			get { return _transportWood ?? default(long); }
			set { _transportWood = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool transportWoodSpecified {
			get { return _transportWood != null; }
			set { if (value == (_transportWood == null)) _transportWood = value ? transportWood : (long?)null; }
		}
		private bool ShouldSerializetransportWood() { return transportWoodSpecified; }
		private void ResettransportWood() { transportWoodSpecified = false; }

		private long? _transportStone;
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name="transportStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long transportStone {
			get { return _transportStone ?? default(long); }
			set { _transportStone = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool transportStoneSpecified {
			get { return _transportStone != null; }
			set { if (value == (_transportStone == null)) _transportStone = value ? transportStone : (long?)null; }
		}
		private bool ShouldSerializetransportStone() { return transportStoneSpecified; }
		private void ResettransportStone() { transportStoneSpecified = false; }

		private long? _transportOre;
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name="transportOre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long transportOre {
			get { return _transportOre ?? default(long); }
			set { _transportOre = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool transportOreSpecified {
			get { return _transportOre != null; }
			set { if (value == (_transportOre == null)) _transportOre = value ? transportOre : (long?)null; }
		}
		private bool ShouldSerializetransportOre() { return transportOreSpecified; }
		private void ResettransportOre() { transportOreSpecified = false; }

		private long? _transportSilver;
		/// <summary>
		/// Field 35, the last transport field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, IsRequired = false, Name="transportSilver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long transportSilver {
			get { return _transportSilver ?? default(long); }
			set { _transportSilver = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool transportSilverSpecified {
			get { return _transportSilver != null; }
			set { if (value == (_transportSilver == null)) _transportSilver = value ? transportSilver : (long?)null; }
		}
		private bool ShouldSerializetransportSilver() { return transportSilverSpecified; }
		private void ResettransportSilver() { transportSilverSpecified = false; }

		private long? _collectTotal;
		/// <summary>
		/// Field 36, a long. It is stored on its own and is not the sum of the transport fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(36, IsRequired = false, Name="collectTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long collectTotal {
			get { return _collectTotal ?? default(long); }
			set { _collectTotal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool collectTotalSpecified {
			get { return _collectTotal != null; }
			set { if (value == (_collectTotal == null)) _collectTotal = value ? collectTotal : (long?)null; }
		}
		private bool ShouldSerializecollectTotal() { return collectTotalSpecified; }
		private void ResetcollectTotal() { collectTotalSpecified = false; }

		private int? _allianceHelp;
		/// <summary>
		/// Field 37, an int counter.
		/// </summary>
		[global::ProtoBuf.ProtoMember(37, IsRequired = false, Name="allianceHelp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int allianceHelp {
			get { return _allianceHelp ?? default(int); }
			set { _allianceHelp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool allianceHelpSpecified {
			get { return _allianceHelp != null; }
			set { if (value == (_allianceHelp == null)) _allianceHelp = value ? allianceHelp : (int?)null; }
		}
		private bool ShouldSerializeallianceHelp() { return allianceHelpSpecified; }
		private void ResetallianceHelp() { allianceHelpSpecified = false; }

		private int? _arenaRank;
		/// <summary>
		/// Field 38. An absent rank reads as 0, which may not be a valid rank. Check
		/// arenaRankSpecified before treating 0 as a position.
		/// </summary>
		[global::ProtoBuf.ProtoMember(38, IsRequired = false, Name="arenaRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int arenaRank {
			get { return _arenaRank ?? default(int); }
			set { _arenaRank = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool arenaRankSpecified {
			get { return _arenaRank != null; }
			set { if (value == (_arenaRank == null)) _arenaRank = value ? arenaRank : (int?)null; }
		}
		private bool ShouldSerializearenaRank() { return arenaRankSpecified; }
		private void ResetarenaRank() { arenaRankSpecified = false; }

		private int? _arenaMaxRank;
		/// <summary>
		/// Field 39. Nothing in this class enforces any ordering between arenaMaxRank and
		/// arenaRank; both are stored exactly as set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(39, IsRequired = false, Name="arenaMaxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int arenaMaxRank {
			get { return _arenaMaxRank ?? default(int); }
			set { _arenaMaxRank = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool arenaMaxRankSpecified {
			get { return _arenaMaxRank != null; }
			set { if (value == (_arenaMaxRank == null)) _arenaMaxRank = value ? arenaMaxRank : (int?)null; }
		}
		private bool ShouldSerializearenaMaxRank() { return arenaMaxRankSpecified; }
		private void ResetarenaMaxRank() { arenaMaxRankSpecified = false; }

		private int? _arenaWinCount;
		/// <summary>
		/// Field 40, an int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(40, IsRequired = false, Name="arenaWinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int arenaWinCount {
			get { return _arenaWinCount ?? default(int); }
			set { _arenaWinCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool arenaWinCountSpecified {
			get { return _arenaWinCount != null; }
			set { if (value == (_arenaWinCount == null)) _arenaWinCount = value ? arenaWinCount : (int?)null; }
		}
		private bool ShouldSerializearenaWinCount() { return arenaWinCountSpecified; }
		private void ResetarenaWinCount() { arenaWinCountSpecified = false; }

		private int? _allianceRankIndex;
		/// <summary>
		/// Field 41, the highest number in use. Numbers 1 to 41 are all taken, so any new member
		/// needs a number not listed in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(41, IsRequired = false, Name="allianceRankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int allianceRankIndex {
			// An absent index reads as 0, the same as index 0. allianceRankIndexSpecified is the
			// only way to tell them apart.
			get { return _allianceRankIndex ?? default(int); }
			set { _allianceRankIndex = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool allianceRankIndexSpecified {
			get { return _allianceRankIndex != null; }
			// This follows the same transition rule as every other Specified setter: true on an
			// absent field stores 0, false on a present one stores null, and a request matching
			// the current state changes nothing.
			set { if (value == (_allianceRankIndex == null)) _allianceRankIndex = value ? allianceRankIndex : (int?)null; }
		}
		private bool ShouldSerializeallianceRankIndex() { return allianceRankIndexSpecified; }
		private void ResetallianceRankIndex() { allianceRankIndexSpecified = false; }
		/// <summary>
		/// The explicit IExtensible implementation lets protobuf-net store unknown fields while
		/// reading and write them back while serializing. The field is passed by ref so the library
		/// helper can create and assign the extension object itself when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// This field starts as null and is filled only through GetExtensionObject. It is the only
		/// state beyond the 41 counters, and it is carried along when the message is serialized
		/// again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}

}
