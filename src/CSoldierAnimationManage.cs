/*
 * Keeps every figure it has made in one list and hands back the first one marked m_remove before
 * it creates another; the old state stays, so the caller must initialise it.
 */
using System.Collections.Generic;

/// <summary>
/// Hands out soldier figures, reusing removed ones.
/// </summary>
public static class CSoldierAnimationManage
{
	private static List<CSoldierAnimation> m_soldierAnimations = new List<CSoldierAnimation>();

	public static CSoldierAnimation GetNewSildierAnimation()
	{
		for (int i = 0; i < m_soldierAnimations.Count; i++)
		{
			// A found figure keeps m_remove until InitSoldierAnimation clears it, so two calls in
			// a row return the same figure.
			if (m_soldierAnimations[i].m_remove)
			{
				return m_soldierAnimations[i];
			}
		}
		CSoldierAnimation soldierAnimation = new CSoldierAnimation();
		m_soldierAnimations.Add(soldierAnimation);
		return soldierAnimation;
	}
}
