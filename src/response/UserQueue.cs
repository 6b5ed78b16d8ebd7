/*
 * Maps the protobuf message UserQueue onto ten int fields, a string and a long, keyed by tags 1 to
 * 12, for protobuf-net. Only the tag numbers and types fix the wire format. Renaming a property is
 * harmless, but changing a tag or a type breaks decoding of data from the other side.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserQueue")]
  public class UserQueue : global::ProtoBuf.IExtensible
  {
    public UserQueue()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int qid { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get; set; }

    /// <summary>
    /// The time fields are plain ints on the wire. This class does no conversion, so their unit and
    /// epoch are whatever the sender uses.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startTime { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastTime { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"finishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int finishTime { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pushState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pushState { get; set; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int amount { get; set; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get; set; }

    /// <summary>
    /// A string field; when omitted it stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"endHelpInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string endHelpInfo { get; set; }

    /// <summary>
    /// Unlike its neighbours this is a 64-bit long, so values above int range come through intact.
    /// Its wire name is MarchId with a capital, but protobuf-net matches fields by tag 12, not by
    /// name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"MarchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long MarchId { get; set; }

    /// <summary>
    /// Keeps unknown fields so that a newer sender's extra data is not dropped when this object is
    /// re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
