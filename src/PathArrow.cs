/*
 * Stretches an arrow object between two positions and keeps scrolling its texture so it appears to
 * flow. Either Init overload places the arrow at the midpoint, scales its x by the path length and
 * stores a tiling value. Start then applies that tiling to the material, so Init must run before
 * Start for the tiling to take effect. Update moves the offset by 0.8 per second from the
 * material's starting offset. PathGuid groups an id with a hero object and its arrow.
 */
using UnityEngine;

public class PathArrow : MonoBehaviour
{
	private Material _mat;

	private Vector2 _offset;

	private float _tiling;

	private void Start()
	{
		// Renderer.material gives this renderer its own material copy, so scrolling here does not
		// move other arrows.
		this._mat = base.transform.GetComponent<Renderer>().material;
		this._offset = this._mat.GetTextureOffset("_MainTex");
		this._mat.SetTextureScale("_MainTex", new Vector2(this._tiling, 1f));
	}

	public float Init(Vector3 from, Vector3 to)
	{
		Vector3 middle = (from + to) * 0.5f;
		middle.y = -0.2f;
		base.transform.position = middle;
		float spanX = Mathf.Max(Mathf.Abs(to.x - from.x) - 1f, 1f);
		// Each span is shortened by one and kept at 1 or more. From (0,0,0) to (4,0,3) this gives
		// spans 3 and 2, length √13 ≈ 3.61 and tiling ≈ 18.
		float spanZ = Mathf.Max(Mathf.Abs(to.z - from.z) - 1f, 1f);
		float length = spanX * spanX + spanZ * spanZ;
		Vector3 direction = to - from;
		base.transform.rotation = Quaternion.LookRotation(direction, Vector3.right);
		length = Mathf.Sqrt(length);
		Vector3 localScale = base.transform.localScale;
		localScale.y = 0.2f;
		localScale.x = -localScale.x * length;
		base.transform.localScale = localScale;
		// The tiling sign follows the z direction, so the texture runs the other way on paths
		// heading toward negative z.
		if (direction.z >= 0f)
		{
			this._tiling = length * 5f;
		}
		else
		{
			this._tiling = -length * 5f;
		}
		if (direction.z == 0f)
		{
			base.transform.localRotation = Quaternion.Euler(base.transform.localEulerAngles + new Vector3(89.9f, 89.9f, 0f));
		}
		else
		{
			base.transform.localRotation = Quaternion.Euler(base.transform.localEulerAngles + new Vector3(89.9f, 0f, 0f));
		}
		return 0f;
	}

	public void Init(int x, int y, int tarX, int tarY, Vector3 from, Vector3 to)
	{
		Vector3 middle = (from + to) * 0.5f;
		middle.z = -0.1f;
		base.transform.position = middle;
		float dx = tarX - x;
		float dy = tarY - y;
		float length = dx * dx + dy * dy;
		length = Mathf.Sqrt(length);
		Vector3 localScale = base.transform.localScale;
		// Scale and tiling are truncated to whole numbers: a 2.8-cell path with x scale 1 gets
		// scale -2 and tiling 2.
		localScale.x = (int)(-localScale.x * length);
		base.transform.localScale = localScale;
		this._tiling = (int)length;
	}

	private void Update()
	{
		if (this._mat != null)
		{
			this._offset.x = this._offset.x - 0.8f * Time.deltaTime;
			this._mat.SetTextureOffset("_MainTex", this._offset);
		}
	}
}

public class PathGuid
{
	public long Id;

	public GameObject ObjHero;

	public GameObject ObjArrow;
}
