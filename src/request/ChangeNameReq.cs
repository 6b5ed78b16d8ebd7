/*
 * A name-change request: the new name, an itemId and an isBuy flag, each optional.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeNameReq")]
  public class ChangeNameReq : global::ProtoBuf.IExtensible
  {
    public ChangeNameReq()
    {
    }

    /// <summary>
    /// An itemId of 0 is not written and reads back as 0, the same as if the field had never been
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    /// <summary>
    /// Only true is written; false is the default and costs no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isBuy { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
