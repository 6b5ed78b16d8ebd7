/*
 * Maps the protobuf message WorldPointList, a single repeated field of PointInfo messages under
 * tag 1.
 */
namespace world
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldPointList")]
  public class WorldPointList : global::ProtoBuf.IExtensible
  {
    public WorldPointList()
    {
    }

    /// <summary>
    /// Getter-only and initialised, so it is never null. protobuf-net appends each decoded
    /// PointInfo in wire order, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<world.PointInfo> points { get; } = new global::System.Collections.Generic.List<world.PointInfo>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
