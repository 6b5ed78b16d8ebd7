/*
 * Maps the protobuf message RewardInfo, whose only declared field is a repeated list of
 * common.ItemSpec messages under tag 1.
 */
namespace table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardInfo")]
  public class RewardInfo : global::ProtoBuf.IExtensible
  {
    public RewardInfo()
    {
    }

    /// <summary>
    /// Getter-only and created up front, so it is never null. Each decoded ItemSpec is appended in
    /// wire order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemSpec> itemList { get; } = new global::System.Collections.Generic.List<common.ItemSpec>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
