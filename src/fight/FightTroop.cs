/*
 * One troop line in a fight: a soldierId with 64-bit count and dead totals.
 */
namespace fight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightTroop")]
  public class FightTroop : global::ProtoBuf.IExtensible
  {
    public FightTroop()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldierId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long count { get; set; }

    /// <summary>
    /// dead and count are independent fields. No check here keeps dead at or below count, so count
    /// - dead can come out negative: for example, 5 - 8 = -3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long dead { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
