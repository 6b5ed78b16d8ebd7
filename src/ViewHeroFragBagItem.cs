/*
 * Empty behaviour with no state, adding no logic of its own.
 */
using UnityEngine;

public class ViewHeroFragBagItem : MonoBehaviour
{
}
