/*
 * Carries one alliance member as a protobuf-net message: a 64-bit uid, a name and an unsigned
 * rank. Each field is optional, so a field left at its default (0 or null) is not written and
 * reads back as that default.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceMemberInfo")]
  public class AllianceMemberInfo : global::ProtoBuf.IExtensible
  {
    public AllianceMemberInfo()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public uint rank { get; set; }

    /// <summary>
    /// Holds fields that the contract does not know, so they survive a read followed by a rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
