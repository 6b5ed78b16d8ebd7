/*
 * Callback taking a Transform, an int range type and a float.
 */
using UnityEngine;

public delegate void StartSpecialSkillState(Transform transform, int attackRangeType, float damageRange1);
