/*
 * The wire form of one hero: ids, level, rank, quality, experience, six equipment slots and a
 * state, all optional ints or longs. The class is partial, and its other part in UserHeroExtend.cs
 * looks up table rows by heroId together with quality or rank. That part's GetSkillBuffBySelf also
 * scales level-based buffs by level, so these fields must be filled before it is used.
 */
namespace common
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserHero")]
  public partial class UserHero : global::ProtoBuf.IExtensible
  {
    public UserHero()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroId { get; set; }

    /// <summary>
    /// GetSkillBuffBySelf reads this for MultiLev buffs: a buff value of 0.5 at level 10 adds 0.5 *
    /// 10 = 5 to skillAdd.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank { get; set; }

    /// <summary>
    /// StrQuality turns this into text, so quality 3 gives "3", and HeroQualityData matches it
    /// against the quality column of the table.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long heroExp { get; set; }

    /// <summary>
    /// equipSlot1 to equipSlot6 are six separate int fields numbered 6 to 11, not a list, so a
    /// seventh slot would need a new field number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"equipSlot1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot1 { get; set; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equipSlot2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot2 { get; set; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"equipSlot3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot3 { get; set; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"equipSlot4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot4 { get; set; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"equipSlot5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot5 { get; set; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"equipSlot6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipSlot6 { get; set; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
