/*
 * One side of a fight: the userId, its troops as FightTroop entries and the heroIds it brought.
 * Both lists are get-only and start empty, so they are never null, and protobuf-net fills them by
 * adding items as it reads.
 */
namespace fight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightSide")]
  public class FightSide : global::ProtoBuf.IExtensible
  {
    public FightSide()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userId { get; set; }

    [global::ProtoBuf.ProtoMember(2, Name=@"troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<fight.FightTroop> troops { get; } = new global::System.Collections.Generic.List<fight.FightTroop>();

    /// <summary>
    /// A repeated int field; an empty list writes nothing and reads back empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<int> heroIds { get; } = new global::System.Collections.Generic.List<int>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
