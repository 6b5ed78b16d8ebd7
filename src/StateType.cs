/// <summary>
/// Its single member, Shield, is 50001, so the default zero matches no member.
/// </summary>
public enum StateType
{
	Shield = 50001
}
