/// <summary>
/// Lists which name a change applies to, with fixed values zero through four.
/// </summary>
public enum ChangeNameType
{
    Name = 0,
    NickName = 1,
    AllianceName = 2,
    AllianceSuoxie = 3,
    AllianceSlogan = 4,
}
