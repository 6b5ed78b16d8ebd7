/*
 * Moves this object by the same x and y distance that the object tagged Player moved since the
 * last frame, and keeps a running total of that movement in TotalMoveDis. If the player is not
 * found, it is looked up again every frame until it appears.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
	public float distanceAway;

	public float distanceUp;

	public float smooth;

	private GameObject hovercraft;

	private Vector3 targetPosition;

	public Vector3 TotalMoveDis;

	private GameObject follow;

	public Vector3 LastPos;

	private void Start()
	{
		this.follow = GameObject.FindWithTag("Player");
		if (this.follow != null)
		{
			this.LastPos = this.follow.transform.position;
		}
	}

	private void LateUpdate()
	{
		if (this.follow == null)
		{
			this.follow = GameObject.FindWithTag("Player");
			if (this.follow != null)
			{
				// Seeding LastPos here makes the first shift zero rather than the player's full
				// position.
				this.LastPos = this.follow.transform.position;
			}
		}
		if (this.follow == null)
		{
			return;
		}
		Vector3 shift = this.follow.transform.position - this.LastPos;
		// Depth changes are dropped, so a player step from (0,0,0) to (2,1,5) shifts this object
		// by (2,1,0).
		shift.z = 0f;
		base.transform.position += shift;
		this.TotalMoveDis += shift;
		this.LastPos = this.follow.transform.position;
	}

	public void Reset()
	{
	}
}
