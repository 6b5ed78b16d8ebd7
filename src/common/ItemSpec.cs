/*
 * An item id with a count, reused as a nested message by BuildingReq, ItemReq and the items list
 * of LoginResponse.
 */
namespace common
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemSpec")]
  public class ItemSpec : global::ProtoBuf.IExtensible
  {
    public ItemSpec()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    /// <summary>
    /// An int in TwosComplement; a count of 0 is not written and reads back as 0, while a negative
    /// count takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemCount { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
