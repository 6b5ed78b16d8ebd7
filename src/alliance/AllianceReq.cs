namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceReq")]
  public class AllianceReq : global::ProtoBuf.IExtensible
  {
    public AllianceReq()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"intParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intParam { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
