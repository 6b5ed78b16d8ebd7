/*
 * Each frame, after movement, gives this object the main camera's rotation so it faces the same
 * way as the camera.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
	private Transform tr;

	private Transform mainCameraTr;

	private Camera mainCamera;

	private void Start()
	{
		this.tr = base.transform;
		if (Camera.main != null)
		{
			this.mainCameraTr = Camera.main.transform;
		}
	}

	private void LateUpdate()
	{
		this.ControllRotation();
	}

	private void ControllRotation()
	{
		// The camera transform is only captured in Start, so if there was no main camera then, the
		// object never turns.
		if (this.mainCameraTr == null)
		{
			return;
		}
		this.tr.rotation = this.mainCameraTr.rotation;
	}
}
