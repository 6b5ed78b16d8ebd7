/// <summary>
/// Callback that receives a CAIHeroPlayer and returns nothing.
/// </summary>
public delegate void SetBattleSkill(CAIHeroPlayer player);
