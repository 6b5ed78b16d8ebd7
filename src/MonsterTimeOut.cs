/*
 * Schedules a callback for the map point's death time, measured against server time, that reports
 * the point as timed out; disabling the object cancels the pending call.
 */
using System;
using UnityEngine;
using world;

public class MonsterTimeOut : MonoBehaviour
{
	private world.PointInfo _point;

	public void SetData(world.PointInfo point)
	{
		this._point = point;
		TimeSpan timeSpan = TimeUtil.ConverIntToDateTime(point.deadTime) - GlobalData.GetServerDateTime();
		// The cast drops fractions, so 12.7 seconds left fires the callback after 12.
		base.Invoke("TimeOut", (int)timeSpan.TotalSeconds);
	}

	protected void TimeOut()
	{
		LoadBigMapInfo.OnPointInfoTimeout(this._point);
	}

	private void OnDisable()
	{
		base.CancelInvoke("TimeOut");
	}
}
