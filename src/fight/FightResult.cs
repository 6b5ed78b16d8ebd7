/*
 * The outcome of a fight, DEFEAT = 0 or GLORIOUS_VICTORY = 1, named on the wire by ProtoEnum.
 */
namespace fight
{
  [global::ProtoBuf.ProtoContract(Name=@"FightResult")]
  public enum FightResult
  {
    [global::ProtoBuf.ProtoEnum(Name=@"DEFEAT")]
    DEFEAT = 0,

    [global::ProtoBuf.ProtoEnum(Name=@"GLORIOUS_VICTORY")]
    GLORIOUS_VICTORY = 1
  }
}
