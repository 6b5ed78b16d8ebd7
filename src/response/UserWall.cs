/*
 * Maps the protobuf message UserWall, a long under tag 1, a repeated int list under tag 2 and an
 * int under tag 3, for protobuf-net.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserWall")]
  public class UserWall : global::ProtoBuf.IExtensible
  {
    public UserWall()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long health { get; set; }

    /// <summary>
    /// Repeated field with only a getter, so protobuf-net adds decoded entries to this existing
    /// list. It is never null, and an empty list writes nothing. Without IsPacked each entry is
    /// written as its own tagged value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<int> heroIds { get; } = new global::System.Collections.Generic.List<int>();

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxDefendHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxDefendHero { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
