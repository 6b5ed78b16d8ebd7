/*
 * A pool that also sets active state: it deactivates an object after the base pool takes it back,
 * and activates it after the base pool hands it out.
 */
using UnityEngine;

public class WorldMapEffectObjPool : WorldMapObjPool 
{
    public override void Despawn(Transform instanceTransform)
    {
        base.Despawn(instanceTransform);
        instanceTransform.gameObject.SetActive(false);
    }

    public override Transform Spawn(Transform prefabTransform)
    {
        var result = base.Spawn(prefabTransform);
        result.gameObject.SetActive(true);
        return result;
    }
}
