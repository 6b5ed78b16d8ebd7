/// <summary>
/// Reward kinds start at 1, so the default zero matches no member.
/// </summary>
public enum RewardType
{
	BUILDING_UPGRADE=1,
	OPEN_BOX,
	QUEST,
	PAYMENT_GIFT,
	ACTIVITY,
	STORY,
	EVENT_ONLINE_REWARD,
	SIGN_IN_REWARD
}
