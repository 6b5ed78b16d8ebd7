/*
 * A protobuf-net message class that carries one rally team's data between client and server:
 * leader, target, sizes, timestamps, two positions and a member list. Optional scalar and string
 * fields are kept in nullable backing fields, so a field that was never received stays null and is
 * left out when serialized. Each such field has four parts: a getter that falls back to 0 or "", a
 * Specified flag, and ShouldSerialize and Reset methods built on that flag. The unserialized
 * properties at the top compare the int timestamps, turned into DateTime by TimeUtil, with
 * GlobalData's server time to work out rally state, seconds left and total seconds. Reading
 * StateRally, and so LeftSecond or TotalSecond, also rewrites StateDesc.
 */
using System;
using UnityEngine;

namespace world
{
  /// <summary>
  /// The contract name and the ProtoMember numbers below set the wire format, so renumbering a
  /// member breaks compatibility with data encoded under the old numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RallyTeamInfo")]
  public class RallyTeamInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null in any of these nullable fields means "not present on the wire", which is different
    /// from a stored 0 or "".
    /// </summary>
    private long? _leaderUid;
    private string _leaderName;
    private long? _teamId;
    private long? _rallySize;
    private long? _rallyCapacity;
    private long? _targetUid;
    private int? _targetAid;
    private string _targetTag;
    private string _targetName;
    private int? _rallyStartTime;
    private int? _leaderHeroId;
    private int? _targetHeroId;
    /// <summary>
    /// The two position fields are plain references with no Specified flag; null means absent and
    /// they get no ShouldSerialize method.
    /// </summary>
    private global::common.Position _target= null;
    private global::common.Position _leaderPostion= null;
    private int? _marchState;
    private int? _marchStartTime;
    private int? _marchArriveTime;
    private int? _rallyCreateTime;
    private int? _rallyWaitTime;
    private string _leaderTag;
    /// <summary>
    /// Starts as an empty list so members can be added right after construction; only the member
    /// setter can make it null.
    /// </summary>
    private global::System.Collections.Generic.List<global::world.RallyMemberInfo> _member = new global::System.Collections.Generic.List<global::world.RallyMemberInfo>();
    public RallyTeamInfo()
    {
    }
    /// <summary>
    /// Has no ProtoMember attribute, so it is never serialized; it only holds the text last chosen
    /// by the StateRally getter.
    /// </summary>
    public string StateDesc;
    /// <summary>
    /// Also not part of the proto contract, so its value survives only within this object.
    /// </summary>
    public bool IsFinish;

    public TimeSpan MarchTimeLeft
    {
      get
      {
        // Positive while the march is still under way and negative once the arrival time has
        // passed; for example, an arrival 90 seconds after server time gives +90 seconds.
        return TimeUtil.ConverIntToDateTime(this.marchArriveTime) - GlobalData.GetServerDateTime();
      }
    }
    public int MarchTimeTotal
    {
      get
      {
        // A raw difference of the two int timestamps, in their own units; start 1000 and arrive
        // 1300 give 300, and two unset fields give 0.
        return marchArriveTime - marchStartTime;
      }
    }
    public TimeSpan RallyLeftTime
    {
      get
      {
        // Counts down to rallyStartTime against server time and goes negative once that moment has
        // passed.
        return TimeUtil.ConverIntToDateTime(rallyStartTime) - GlobalData.GetServerDateTime();
      }
    }
    public int RallyTotalTime
    {
      get
      {
        // Same pattern as MarchTimeTotal: create 500 and start 800 give 300.
        return rallyStartTime - rallyCreateTime;
      }
    }
    public bool IsMarching
    {
      get
      {
        // Uses only rally time, not marchState, so it becomes true the moment rallyStartTime
        // passes; exactly zero seconds left still counts as not marching.
        return RallyLeftTime.TotalSeconds < 0;
      }
    }

    public EmRallyState StateRally
    {
      get
      {
        // An absent marchState reads as 0, so a message with no marchState also lands in this
        // branch.
        if (marchState == 0)
        {
          // Strictly greater than zero means still gathering; at zero or below, the rally start
          // has passed while marchState is still 0, which maps to Waiting.
          if (RallyLeftTime.TotalSeconds > 0)
          {
            StateDesc = LanguageString.String("combat_rally_046");
            return EmRallyState.Rallying;
          }
          else
          {
            // Waiting reuses the same localisation key as Rallying, so StateDesc alone cannot tell
            // these two states apart.
            StateDesc = LanguageString.String("combat_rally_046");
            return EmRallyState.Waiting;
          }

        }
        else if (marchState == 1)
        {
          // marchState 1 is the only value that maps to Marching.
          StateDesc = LanguageString.String("ZJMdl_006");
          return EmRallyState.Marching;
        }

        // Any marchState other than 0 or 1 gives Finish, and StateDesc keeps the text from the
        // previous read.
        return EmRallyState.Finish;
      }
    }

    public int LeftSecond
    {
      get
      {
        // StateRally reads server time, and RallyLeftTime or MarchTimeLeft below reads it again,
        // so the state and the seconds come from two separate clock reads.
        switch (StateRally)
        {
          case EmRallyState.Rallying:
            // Rounded up so a partial second still shows: 2.3 seconds gives 3, and 0.4 gives 1.
            return Mathf.CeilToInt((float)RallyLeftTime.TotalSeconds);
          case EmRallyState.Marching:
            // After arrival MarchTimeLeft is negative and CeilToInt keeps the sign, so -4.2 gives
            // -4; the result is not clamped at zero.
            var left = Mathf.CeilToInt((float)MarchTimeLeft.TotalSeconds);
            return left;
          case EmRallyState.Waiting:
          case EmRallyState.Finish:
            return 0;
        }
        // Reached only for an enum value outside the listed cases.
        return 0;
      }
    }

    public int TotalSecond
    {
      get
      {
        // Gives the denominator that matches LeftSecond for a progress display; while Waiting,
        // LeftSecond is 0 but this still gives the full rally span.
        switch (StateRally)
        {
          case EmRallyState.Rallying:
          case EmRallyState.Waiting:
            return RallyTotalTime;
          case EmRallyState.Marching:
            return MarchTimeTotal;
          case EmRallyState.Finish:
            return 0;
        }
        return 0;
      }
    }

    /// <summary>
    /// TwosComplement is plain varint encoding, so small non-negative ids stay short while negative
    /// values take the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaderUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leaderUid
    {
      // An absent field reads as 0, so only leaderUidSpecified can tell it apart from an explicit
      // 0.
      get { return _leaderUid ?? default(long); }
      set { _leaderUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderUidSpecified
    {
      // True only after a value was set or deserialized.
      get { return _leaderUid != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _leaderUid != null;
        // Setting true on an absent field stores the getter's fallback (0), making it present.
        // Setting false clears it to null. Setting the state it already has does nothing, so an
        // existing value is kept.
        if (shouldExist != exists) _leaderUid = shouldExist ? leaderUid : (long?)null;
      }
    }
    /// <summary>
    /// ShouldSerialize and Reset follow the naming pattern protobuf-net looks for, so an absent
    /// field is skipped on write and Reset returns it to absent.
    /// </summary>
    private bool ShouldSerializeleaderUid() { return leaderUidSpecified; }
    private void ResetleaderUid() { leaderUidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leaderName
    {
      // An absent string reads as "", never null, so callers need no null check but cannot tell ""
      // from absent without leaderNameSpecified.
      get { return _leaderName ?? ""; }
      set { _leaderName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderNameSpecified
    {
      get { return _leaderName != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _leaderName != null;
        // Marking an absent string as specified stores "", so an empty string is then sent on the
        // wire.
        if (shouldExist != exists) _leaderName = shouldExist ? leaderName : (string)null;
      }
    }
    private bool ShouldSerializeleaderName() { return leaderNameSpecified; }
    private void ResetleaderName() { leaderNameSpecified = false; }

    /// <summary>
    /// Like every optional scalar here, it follows the leaderUid pattern: nullable backing field,
    /// fallback getter, Specified flag, ShouldSerialize and Reset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long teamId
    {
      get { return _teamId ?? default(long); }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _teamId != null;
        if (shouldExist != exists) _teamId = shouldExist ? teamId : (long?)null;
      }
    }
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    private void ResetteamId() { teamIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rallySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rallySize
    {
      get { return _rallySize ?? default(long); }
      set { _rallySize = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool rallySizeSpecified
    {
      get { return _rallySize != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _rallySize != null;
        if (shouldExist != exists) _rallySize = shouldExist ? rallySize : (long?)null;
      }
    }
    private bool ShouldSerializerallySize() { return rallySizeSpecified; }
    private void ResetrallySize() { rallySizeSpecified = false; }

    /// <summary>
    /// Kept separately from rallySize; nothing in this class compares the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rallyCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rallyCapacity
    {
      get { return _rallyCapacity ?? default(long); }
      set { _rallyCapacity = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool rallyCapacitySpecified
    {
      get { return _rallyCapacity != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _rallyCapacity != null;
        if (shouldExist != exists) _rallyCapacity = shouldExist ? rallyCapacity : (long?)null;
      }
    }
    private bool ShouldSerializerallyCapacity() { return rallyCapacitySpecified; }
    private void ResetrallyCapacity() { rallyCapacitySpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetUid
    {
      get { return _targetUid ?? default(long); }
      set { _targetUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetUidSpecified
    {
      get { return _targetUid != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _targetUid != null;
        if (shouldExist != exists) _targetUid = shouldExist ? targetUid : (long?)null;
      }
    }
    private bool ShouldSerializetargetUid() { return targetUidSpecified; }
    private void ResettargetUid() { targetUidSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"targetAid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetAid
    {
      get { return _targetAid ?? default(int); }
      set { _targetAid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetAidSpecified
    {
      get { return _targetAid != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _targetAid != null;
        if (shouldExist != exists) _targetAid = shouldExist ? targetAid : (int?)null;
      }
    }
    private bool ShouldSerializetargetAid() { return targetAidSpecified; }
    private void ResettargetAid() { targetAidSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetTag
    {
      get { return _targetTag ?? ""; }
      set { _targetTag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetTagSpecified
    {
      get { return _targetTag != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _targetTag != null;
        if (shouldExist != exists) _targetTag = shouldExist ? targetTag : (string)null;
      }
    }
    private bool ShouldSerializetargetTag() { return targetTagSpecified; }
    private void ResettargetTag() { targetTagSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetName
    {
      get { return _targetName ?? ""; }
      set { _targetName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetNameSpecified
    {
      get { return _targetName != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _targetName != null;
        if (shouldExist != exists) _targetName = shouldExist ? targetName : (string)null;
      }
    }
    private bool ShouldSerializetargetName() { return targetNameSpecified; }
    private void ResettargetName() { targetNameSpecified = false; }

    /// <summary>
    /// The deadline that RallyLeftTime counts down to and that RallyTotalTime subtracts
    /// rallyCreateTime from; when absent it reads as 0, so RallyLeftTime is measured from whatever
    /// TimeUtil makes of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rallyStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rallyStartTime
    {
      get { return _rallyStartTime ?? default(int); }
      set { _rallyStartTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool rallyStartTimeSpecified
    {
      get { return _rallyStartTime != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _rallyStartTime != null;
        if (shouldExist != exists) _rallyStartTime = shouldExist ? rallyStartTime : (int?)null;
      }
    }
    private bool ShouldSerializerallyStartTime() { return rallyStartTimeSpecified; }
    private void ResetrallyStartTime() { rallyStartTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"leaderHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leaderHeroId
    {
      get { return _leaderHeroId ?? default(int); }
      set { _leaderHeroId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderHeroIdSpecified
    {
      get { return _leaderHeroId != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _leaderHeroId != null;
        if (shouldExist != exists) _leaderHeroId = shouldExist ? leaderHeroId : (int?)null;
      }
    }
    private bool ShouldSerializeleaderHeroId() { return leaderHeroIdSpecified; }
    private void ResetleaderHeroId() { leaderHeroIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"targetHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetHeroId
    {
      get { return _targetHeroId ?? default(int); }
      set { _targetHeroId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetHeroIdSpecified
    {
      get { return _targetHeroId != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _targetHeroId != null;
        if (shouldExist != exists) _targetHeroId = shouldExist ? targetHeroId : (int?)null;
      }
    }
    private bool ShouldSerializetargetHeroId() { return targetHeroIdSpecified; }
    private void ResettargetHeroId() { targetHeroIdSpecified = false; }

    /// <summary>
    /// DefaultValue(null) marks null as the default, and since there is no Specified flag a null
    /// target is simply left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::common.Position target
    {
      get { return _target; }
      set { _target = value; }
    }

    /// <summary>
    /// The member name is spelled leaderPostion in both the property and the wire Name, so renaming
    /// it would change the contract name too.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"leaderPostion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::common.Position leaderPostion
    {
      get { return _leaderPostion; }
      set { _leaderPostion = value; }
    }

    /// <summary>
    /// StateRally's driver: 0 means gathering or waiting, 1 means marching, and any other value
    /// means finished.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"marchState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marchState
    {
      get { return _marchState ?? default(int); }
      set { _marchState = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool marchStateSpecified
    {
      get { return _marchState != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _marchState != null;
        if (shouldExist != exists) _marchState = shouldExist ? marchState : (int?)null;
      }
    }
    private bool ShouldSerializemarchState() { return marchStateSpecified; }
    private void ResetmarchState() { marchStateSpecified = false; }

    /// <summary>
    /// Together with marchArriveTime it gives MarchTimeTotal; it plays no part in MarchTimeLeft.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"marchStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marchStartTime
    {
      get { return _marchStartTime ?? default(int); }
      set { _marchStartTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool marchStartTimeSpecified
    {
      get { return _marchStartTime != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _marchStartTime != null;
        if (shouldExist != exists) _marchStartTime = shouldExist ? marchStartTime : (int?)null;
      }
    }
    private bool ShouldSerializemarchStartTime() { return marchStartTimeSpecified; }
    private void ResetmarchStartTime() { marchStartTimeSpecified = false; }

    /// <summary>
    /// Both MarchTimeLeft and MarchTimeTotal depend on this value, so a missing arrival time reads
    /// as 0 in both.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"marchArriveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marchArriveTime
    {
      get { return _marchArriveTime ?? default(int); }
      set { _marchArriveTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool marchArriveTimeSpecified
    {
      get { return _marchArriveTime != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _marchArriveTime != null;
        if (shouldExist != exists) _marchArriveTime = shouldExist ? marchArriveTime : (int?)null;
      }
    }
    private bool ShouldSerializemarchArriveTime() { return marchArriveTimeSpecified; }
    private void ResetmarchArriveTime() { marchArriveTimeSpecified = false; }

    /// <summary>
    /// Only RallyTotalTime uses this value, as the start of the rally span.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"rallyCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rallyCreateTime
    {
      get { return _rallyCreateTime ?? default(int); }
      set { _rallyCreateTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool rallyCreateTimeSpecified
    {
      get { return _rallyCreateTime != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _rallyCreateTime != null;
        if (shouldExist != exists) _rallyCreateTime = shouldExist ? rallyCreateTime : (int?)null;
      }
    }
    private bool ShouldSerializerallyCreateTime() { return rallyCreateTimeSpecified; }
    private void ResetrallyCreateTime() { rallyCreateTimeSpecified = false; }

    /// <summary>
    /// Serialized like the other times, but none of the computed properties in this class reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"rallyWaitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rallyWaitTime
    {
      get { return _rallyWaitTime ?? default(int); }
      set { _rallyWaitTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool rallyWaitTimeSpecified
    {
      get { return _rallyWaitTime != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _rallyWaitTime != null;
        if (shouldExist != exists) _rallyWaitTime = shouldExist ? rallyWaitTime : (int?)null;
      }
    }
    private bool ShouldSerializerallyWaitTime() { return rallyWaitTimeSpecified; }
    private void ResetrallyWaitTime() { rallyWaitTimeSpecified = false; }

    /// <summary>
    /// A repeated field with no Specified flag: it is written element by element, and an empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::world.RallyMemberInfo> member
    {
      get { return _member; }
      set { _member = value; }
    }

    /// <summary>
    /// Field 21 is declared after the member list, but protobuf matches on the number, so
    /// declaration order has no effect on encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"leaderTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leaderTag
    {
      get { return _leaderTag ?? ""; }
      set { _leaderTag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderTagSpecified
    {
      get { return _leaderTag != null; }
      set
      {
        bool shouldExist = value;
        bool exists = _leaderTag != null;
        if (shouldExist != exists) _leaderTag = shouldExist ? leaderTag : (string)null;
      }
    }
    private bool ShouldSerializeleaderTag() { return leaderTagSpecified; }
    private void ResetleaderTag() { leaderTagSpecified = false; }

    /// <summary>
    /// Holds any fields the contract does not declare. The protobuf-net Extensible helper creates
    /// it only when createIfMissing is true, so unknown data from newer senders is kept through a
    /// round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
