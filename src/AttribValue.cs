/// <summary>
/// A hero's attributes, in the order of the rank table's values and of the equipment's attr_2.
/// </summary>
public enum AttribValue
{
    AttribValue_HP,
    AttribValue_PhysicAttack,
    AttribValue_MagicAttack,
    AttribValue_PhysicDefend,
    AttribValue_MagicDefend,
    AttribValue_PhysicCrit,
    AttribValue_MagicCrit,
    AttribValue_HPRecover,
    AttribValue_AngerRecover,
    AttribValue_Vampire,
    AttribValue_Dodge,
    AttribValue_PhysicPThrough,
    AttribValue_MagicPThrough,
    AttribValue_HitRating,
    AttribValue_Healing_Add,
    AttribValue_HpRecoverBySec,
    AttribValue_HurtImmune,
    AttribValue_Str,
    AttribValue_Dex,
    AttribValue_Int,
    AttribValue_MAX,
}
