/*
 * Records one fight for replay: the outcome plus an attacker side and a defender side, each a
 * nested FightSide.
 */
namespace fight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightReplayLog")]
  public class FightReplayLog : global::ProtoBuf.IExtensible
  {
    public FightReplayLog()
    {
    }

    /// <summary>
    /// DEFEAT is 0, the enum's default, so a defeat is left off the wire and a log with no result
    /// field also reads as DEFEAT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public fight.FightResult result { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public fight.FightSide attacker { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public fight.FightSide defender { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
