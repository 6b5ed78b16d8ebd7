namespace common
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserHero")]
  public class UserHero : global::ProtoBuf.IExtensible
  {
    public UserHero()
    {
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
