/*
 * A protobuf-net message with two int fields, giftKeyAmount tagged 1 and giftExp tagged 2; a field
 * left at 0 is not written, and an absent field reads back as 0.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceGiftNotice")]
  public class AllianceGiftNotice : global::ProtoBuf.IExtensible
  {
    public AllianceGiftNotice()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftKeyAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftKeyAmount { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftExp { get; set; }

    /// <summary>
    /// Keeps unknown fields read from the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
