/*
 * Protobuf-net contract for the UserArmy message with no declared fields, so every field it
 * receives goes into the extension object and is written back out when it is serialized again.
 */
namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserArmy")]
  public class UserArmy : global::ProtoBuf.IExtensible
  {
    public UserArmy()
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
