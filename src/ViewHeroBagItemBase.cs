using UnityEngine;

/// <summary>
/// A hero of the hero bag: its place in the list and its data.
/// </summary>
public class ViewHeroBagItemBase : MonoBehaviour
{
    public int Index;
    public common.UserHero UserHeroData;
}
