/*
 * Finds the object on the given layers under a single touch by casting an unlimited-length ray
 * from the main camera. target stays null when the touch is over UI, or when there are zero or
 * several touches.
 */
using UnityEngine;

public class RayHitObj
{
	private Vector3 pos = Vector3.zero;

	public void RayCast(LayerMask layer, out GameObject target)
	{
		bool oneTouch = false;
		target = null;
		if (UICamera.isOverUI)
		{
			return;
		}
		if (Input.touchCount == 1)
		{
			this.pos = Input.GetTouch(0).position;
			oneTouch = true;
		}
		if (!oneTouch)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(this.pos);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity, layer))
		{
			target = raycastHit.collider.gameObject;
		}
	}
}
