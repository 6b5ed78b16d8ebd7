/// <summary>
/// Names of the sound clips, under Resources Sound/.
/// </summary>
public static class SoundDefine
{
    public const string UICampaignSuccess = "UICampaignSuccess";
    public const string UICampaignFail = "UICampaignFail";
}
