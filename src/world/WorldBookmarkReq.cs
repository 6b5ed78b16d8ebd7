/*
 * Protobuf-net contract for WorldBookmarkReq with no declared fields, plus a nested Action enum
 * that is marked as a contract but has no members.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBookmarkReq")]
  public class WorldBookmarkReq : global::ProtoBuf.IExtensible
  {
    public WorldBookmarkReq()
    {
    }

    [global::ProtoBuf.ProtoContract(Name=@"Action")]
    public enum Action
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
