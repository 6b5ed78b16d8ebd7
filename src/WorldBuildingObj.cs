/*
 * Stands for a clickable world building tied to a server. A click records that server as the
 * wanted one when it differs from the player's current server line, and then always opens the
 * Kindom map.
 */
using response;
using UnityEngine;

public class WorldBuildingObj : MonoBehaviour
{
	private CrossInfo _crossInfo;

	public void Init(CrossInfo crossInfo)
	{
		this._crossInfo = crossInfo;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		Debug.Log("This is: " + this._crossInfo.serverId);
		if (this._crossInfo.serverId != GlobalData.RoleData.ServerLine)
		{
			GlobalData.WantToServer = this._crossInfo.serverId;
		}
		UIManager.Instance.ChangeToMap("Kindom", EmSceneState.Kindom, true);
	}
}
