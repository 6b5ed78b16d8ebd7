/*
 * Maps the protobuf message PointInfo, which has eleven fields under tags 1 to 11: ints, a long
 * owner id and two strings, for protobuf-net. WorldPointList carries a repeated list of these. Any
 * field equal to its default is omitted on the wire and reads back as zero or null.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PointInfo")]
  public class PointInfo : global::ProtoBuf.IExtensible
  {
    public PointInfo()
    {
    }

    /// <summary>
    /// x and y are written as plain varints, so a negative coordinate costs ten bytes. An omitted
    /// coordinate reads as 0, which looks the same as a real 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pointType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pointType { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get; set; }

    /// <summary>
    /// A 64-bit value, unlike the other numeric fields here, so ids beyond int range are kept
    /// whole.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ownerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ownerUid { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int amount { get; set; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"deadTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deadTime { get; set; }

    /// <summary>
    /// An opaque string passed through as received. This class does not parse it, and it is null
    /// when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"extDataStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extDataStr { get; set; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tag { get; set; }

    /// <summary>
    /// The highest tag in use is 11. A new field needs an unused tag, or older decoders will
    /// misread it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gridType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridType { get; set; }

    /// <summary>
    /// Fields with unknown tags land here and are written back on re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
