/*
 * A building request carrying an ItemSpec in item1 and an isImmediately flag.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildingReq")]
  public class BuildingReq : global::ProtoBuf.IExtensible
  {
    public BuildingReq()
    {
    }

    /// <summary>
    /// Sent as a nested message; if left null it is omitted and the reader sees null. A false
    /// isImmediately is likewise omitted and reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public common.ItemSpec item1 { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isImmediately", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isImmediately { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
