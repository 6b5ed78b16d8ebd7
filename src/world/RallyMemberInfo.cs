/*
 * Protobuf-net contract for RallyMemberInfo with no declared fields, so any fields received are
 * held only in the extension object.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RallyMemberInfo")]
  public class RallyMemberInfo : global::ProtoBuf.IExtensible
  {
    public RallyMemberInfo()
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
