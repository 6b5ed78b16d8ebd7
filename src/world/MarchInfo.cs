/*
 * Maps the protobuf message MarchInfo, with ids, state, two nested common.Position messages and
 * start and end times under tags 1 to 7. The other part of this partial class, in
 * MarchInfoTime.cs, derives values from these fields. LeftTime subtracts the server clock from
 * endTime, and the IsCan and IsNoTimer flags test state against EmMarchState values.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchInfo")]
  public partial class MarchInfo : global::ProtoBuf.IExtensible
  {
    public MarchInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marchId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"marchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marchType { get; set; }

    /// <summary>
    /// Kept as a raw int on the wire. MarchInfoTime casts EmMarchState members to int to compare
    /// with it, so the two numberings must stay in step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state { get; set; }

    /// <summary>
    /// Nested message; if the sender omits it, this stays null, so read target.x and the like only
    /// after a null check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.Position target { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"startPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.Position startPoint { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startTime { get; set; }

    /// <summary>
    /// LeftTime passes this through TimeUtil.ConverIntToDateTime, so a zero, meaning the field was
    /// absent, gives whatever that conversion makes of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
