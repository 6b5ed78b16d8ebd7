/*
 * A protobuf-net message for one help entry: the player's long uid and name, helpType, helpCount
 * and helpMax, and item, level, general and queue numbers. The fields are tagged 1 to 9. None is
 * required, and one left at 0 or null is not written.
 */
namespace alliance
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceHelp")]
  public class AllianceHelp : global::ProtoBuf.IExtensible
  {
    public AllianceHelp()
    {
    }

    /// <summary>
    /// uid is the one 64-bit field; the tags 1 to 9 must keep their numbers for data from the other
    /// side to read into the right members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"helpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int helpType { get; set; }

    /// <summary>
    /// helpCount and helpMax are separate fields; nothing in this class keeps the count at or below
    /// the max.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"helpCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int helpCount { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"helpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int helpMax { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get; set; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"generalId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int generalId { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"queueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int queueId { get; set; }

    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so writing the message
    /// again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
