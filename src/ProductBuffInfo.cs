/// <summary>
/// A buff from the server with its effect_buff row.
/// </summary>
public class ProductBuffInfo
{
    public common.BuffInfo bufferInfo;
    public EffectBuffData effectBuffData;
}
