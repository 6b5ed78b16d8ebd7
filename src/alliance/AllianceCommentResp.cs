/*
 * A protobuf-net reply holding one repeated field of AllianceComment messages, kept in the order
 * they were read.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceCommentResp")]
  public class AllianceCommentResp : global::ProtoBuf.IExtensible
  {
    public AllianceCommentResp()
    {
    }

    /// <summary>
    /// Get-only and created with the object, so protobuf-net adds read items to it; an empty reply
    /// gives an empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"commentList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<alliance.AllianceComment> commentList { get; } = new global::System.Collections.Generic.List<alliance.AllianceComment>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
