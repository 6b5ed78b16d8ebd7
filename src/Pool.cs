/*
 * Clones are grouped by the prefab they came from: _prefabOf maps each clone this pool made to its
 * prefab, and _idle holds each prefab's inactive clones, reused last in, first out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps clones of prefabs under itself for reuse: Spawn takes an idle clone of the prefab or makes
/// one, Despawn puts a clone back as idle.
/// </summary>
public class Pool : MonoBehaviour
{
    private readonly Dictionary<Transform, List<Transform>> _idle = new Dictionary<Transform, List<Transform>>();
    private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();

    private void Awake()
    {
        Init();
    }

    protected virtual void Init()
    {
    }

    public virtual Transform Spawn(Transform prefab)
    {
        List<Transform> idle;
        // The idle list is made on a prefab's first Spawn, before any clone of it is recorded, so
        // Despawn can index _idle[prefab] unchecked.
        if (!_idle.TryGetValue(prefab, out idle))
        {
            idle = new List<Transform>();
            _idle[prefab] = idle;
        }
        Transform instance;
        if (idle.Count > 0)
        {
            instance = idle[idle.Count - 1];
            idle.RemoveAt(idle.Count - 1);
        }
        else
        {
            instance = Instantiate(prefab, transform);
            _prefabOf[instance] = prefab;
        }
        instance.gameObject.SetActive(true);
        return instance;
    }

    public virtual void Despawn(Transform instance)
    {
        Transform prefab;
        if (instance == null || !_prefabOf.TryGetValue(instance, out prefab))
        {
            return;
        }
        instance.gameObject.SetActive(false);
        // A second Despawn of the same clone adds nothing, so two Spawns never get one clone.
        if (!_idle[prefab].Contains(instance))
        {
            _idle[prefab].Add(instance);
        }
    }
}
