/*
 * An item request holding an ItemSpec and a buy flag.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemReq")]
  public class ItemReq : global::ProtoBuf.IExtensible
  {
    public ItemReq()
    {
    }

    /// <summary>
    /// A null item is left off the wire and reads back as null, so the receiver must handle a
    /// request with no item at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.ItemSpec item { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool buy { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
