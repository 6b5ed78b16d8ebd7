/*
 * Protobuf-net contract for WatchtowerInfo with no declared fields, so any fields received are
 * held only in the extension object.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WatchtowerInfo")]
  public class WatchtowerInfo : global::ProtoBuf.IExtensible
  {
    public WatchtowerInfo()
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
