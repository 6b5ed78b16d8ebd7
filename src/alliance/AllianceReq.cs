/*
 * One request message for alliance actions, with general slots (strParam, intParam, longParam,
 * targetUid, item1) beside allianceId, language and three logo numbers. Every field is optional,
 * so a caller sets only the slots its action reads. Unset slots travel as nothing and read back as
 * 0, null or false.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceReq")]
  public class AllianceReq : global::ProtoBuf.IExtensible
  {
    public AllianceReq()
    {
    }

    /// <summary>
    /// TwosComplement writes a plain varint, so a negative id takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allianceId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string strParam { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"intParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intParam { get; set; }

    /// <summary>
    /// A null language is not written and reads back as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string language { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"logoBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoBase { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"logoColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoColor { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"logoTotem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int logoTotem { get; set; }

    /// <summary>
    /// false is the default, so a request that leaves isImmediately false sends no bytes for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isImmediately", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isImmediately { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"longParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long longParam { get; set; }

    /// <summary>
    /// item1 is a bare int here, while BuildingReq has an item1 that is a whole ItemSpec.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"item1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int item1 { get; set; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"targetUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetUid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
