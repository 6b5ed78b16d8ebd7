/*
 * Keeps one pooled line per march id, drawn between two map tiles. Spawn converts the tile
 * coordinates to world positions, then creates a line from the own or enemy template on first use,
 * or moves the existing one. Despawn hides a line and hands it back to the pool. While any line
 * exists, Update scrolls the texture of both templates' shared materials.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarchLinePool : Pool
{
	[SerializeField]
	protected LineRenderer _Line;

	[SerializeField]
	protected LineRenderer _LineEnemy;

	private Material _material;

	private Material _materialEnemy;

	[SerializeField]
	protected float _Speed = 0.8f;

	private Vector2 _offset = Vector2.zero;

	/// <summary>
	/// Set in Awake, so it refers to the most recently woken pool.
	/// </summary>
	public static MarchLinePool Instance;

    private readonly System.Collections.Generic.Dictionary<long, LineRenderer> _dict = new System.Collections.Generic.Dictionary<long, LineRenderer>();

    public Vector4 GetMarchFromTo(long marchId)
    {
        if (this._dict.ContainsKey(marchId) == false)
        {
            return Vector4.zero;
        }
        LineRenderer lineRenderer = this._dict[marchId];
        Vector3 from = lineRenderer.GetPosition(0);
        Vector3 to = lineRenderer.GetPosition(1);
        // Only ground-plane coordinates are packed: from (3,0,7) to (5,0,1) gives (3,7,5,1), and
        // an unknown id gives all zeros.
        return new Vector4(from.x, from.z, to.x, to.z);
    }

	private void Awake()
	{
		MarchLinePool.Instance = this;
		this._material = this._Line.sharedMaterial;
		this._materialEnemy = this._LineEnemy.sharedMaterial;
	}

	private void Update()
	{
		if (this._dict.Count == 0)
		{
			return;
		}
		// The offset only decreases and is wrapped into (-1, 0], which scrolls the texture the same.
		this._offset.x = (this._offset.x - Time.deltaTime * this._Speed) % 1f;
		this._material.SetTextureOffset("_MainTex", this._offset);
		this._materialEnemy.SetTextureOffset("_MainTex", this._offset);
	}

	public Transform Spawn(XY from, XY to, long marchId, bool enemy = false)
	{
		Vector3 fromPosition = TileCal45.GetTilePosition(from);
		Vector3 toPosition = TileCal45.GetTilePosition(to);
		Transform transform = null;
		LineRenderer lineRenderer = enemy ? this._LineEnemy : this._Line;
		if (!this._dict.ContainsKey(marchId))
		{
			transform = base.Spawn(lineRenderer.transform);
			transform.localScale = Vector3.one * 0.2f;
			transform.gameObject.SetActive(true);
		}
		else
		{
			// A reused line keeps the template it was first spawned from, so the enemy flag only
			// matters on first spawn.
			transform = this._dict[marchId].transform;
		}
		LineRenderer line = transform.GetComponent<LineRenderer>();
		line.SetPosition(0, fromPosition);
		line.SetPosition(1, toPosition);
		this._dict[marchId] = line;
		return transform;
	}

	public void Despawn(long marchId)
	{
		// Unknown ids are ignored, so despawning the same id twice does nothing the second time.
		if (this._dict.ContainsKey(marchId))
		{
			LineRenderer lineRenderer = this._dict[marchId];
			lineRenderer.gameObject.SetActive(false);
			base.Despawn(lineRenderer.transform);
			this._dict.Remove(marchId);
		}
	}
}
