/*
 * Empty behaviour: it adds no fields or methods to MonoBehaviour.
 */
using UnityEngine;

public class ViewHeroExpBagItem : MonoBehaviour
{
}
