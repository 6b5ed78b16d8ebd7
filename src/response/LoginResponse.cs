namespace response
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginResponse")]
  public class LoginResponse : global::ProtoBuf.IExtensible
  {
    public LoginResponse()
    {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isFirstJoinAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFirstJoinAlliance { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
