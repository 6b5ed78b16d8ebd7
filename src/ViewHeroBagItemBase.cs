using UnityEngine;

public class ViewHeroBagItemBase : MonoBehaviour
{
}
