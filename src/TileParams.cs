/*
 * Pairs two string fields, Image and Type, which are both null by default.
 */
using UnityEngine;

public struct TileParams
{
	public string Image;

	public string Type;
}
