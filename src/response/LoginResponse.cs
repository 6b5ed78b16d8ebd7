/*
 * The reply to a login, carrying uid, position, gold, server time, offline time and alliance
 * coins. It also holds lists of queues, traps, items, buildings and heroes, plus nested wall,
 * alliance, profile and general records. Every scalar and nested field is optional, so zeros,
 * false and nulls are not sent. Readers get 0 or false for absent numbers and flags, and null for
 * absent nested records.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginResponse")]
  public class LoginResponse : global::ProtoBuf.IExtensible
  {
    public LoginResponse()
    {
    }

    /// <summary>
    /// Only true is written; a false flag and an absent one read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isFirstJoinAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFirstJoinAlliance { get; set; }

    /// <summary>
    /// Each list property is get-only and created empty, so it is never null, and protobuf-net adds
    /// each entry as it reads. An empty list sends nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"queues", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<response.UserQueue> queues { get; } = new global::System.Collections.Generic.List<response.UserQueue>();

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverLine { get; set; }

    /// <summary>
    /// x and y are plain ints here rather than a nested common.Position; the pair (0, 0) sends
    /// neither field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long gold { get; set; }

    /// <summary>
    /// serverTime and lastOfflineTime are longs in TwosComplement, so a negative value takes ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long serverTime { get; set; }

    [global::ProtoBuf.ProtoMember(9, Name=@"traps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<response.UserTrap> traps { get; } = new global::System.Collections.Generic.List<response.UserTrap>();

    /// <summary>
    /// wall, allianceInfo, userProfile and userGeneral are nested messages that are null when
    /// absent, so check them before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wall", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public response.UserWall wall { get; set; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public alliance.AllianceInfo allianceInfo { get; set; }

    /// <summary>
    /// No member takes field number 12, so a field 12 in the bytes is kept in the extension object
    /// instead of being mapped to a property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"AllianceCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long AllianceCoin { get; set; }

    /// <summary>
    /// AllianceCoin is a long while AllianceDailyCoin and AllianceMaxCoin are ints, so C# widens
    /// the ints to long when they are compared with it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"AllianceDailyCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AllianceDailyCoin { get; set; }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"AllianceMaxCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AllianceMaxCoin { get; set; }

    [global::ProtoBuf.ProtoMember(16, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemSpec> items { get; } = new global::System.Collections.Generic.List<common.ItemSpec>();

    [global::ProtoBuf.ProtoMember(17, Name=@"buildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<response.UserBuilding> buildings { get; } = new global::System.Collections.Generic.List<response.UserBuilding>();

    /// <summary>
    /// Each hero is a common.UserHero, whose partial class adds table lookups based on these
    /// received fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.UserHero> heroes { get; } = new global::System.Collections.Generic.List<common.UserHero>();

    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"lastOfflineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastOfflineTime { get; set; }

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"userProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public response.UserProfile userProfile { get; set; }

    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"userGeneral", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.UserGeneral userGeneral { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
