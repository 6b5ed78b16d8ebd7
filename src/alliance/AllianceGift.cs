/*
 * A protobuf-net message for one alliance gift: a long id, the gift, package and item numbers, an
 * item count, and openFlag and expireTime as ints. Each field is tagged by its ProtoMember number,
 * which must not change. Optional fields left at 0 are not written.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceGift")]
  public class AllianceGift : global::ProtoBuf.IExtensible
  {
    public AllianceGift()
    {
    }

    /// <summary>
    /// id is the only 64-bit field here; it is still a varint, so small values stay short on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftId { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openFlag { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expireTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expireTime { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"packageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int packageId { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemCount { get; set; }

    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so writing the message
    /// again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
