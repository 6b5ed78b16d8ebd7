/*
 * Callback taking a Transform, two Vector3 positions, an int and a float.
 */
using UnityEngine;

public delegate void UpdateSpecialSkillState(Transform transform, Vector3 targetpos, Vector3 selectedPos, int attackRangeType, float hitMaxDistance);
