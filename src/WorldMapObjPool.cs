/*
 * Lets callers spawn pooled objects by a string name. Init copies each name and prefab pair set in
 * the inspector into a dictionary. Spawn(string) looks up the name and passes the prefab to the
 * base Spawn, returning null for unknown names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapObjPool : Pool
{
    [SerializeField]
    protected TransName[] TransSur;

    public UnityEngine.Transform Spawn(string objName)
    {
        if (this.TransDict.ContainsKey(objName))
        {
            var target = this.TransDict[objName];
            return this.Spawn(target);
        }
        return null;
    }

    protected override void Init()
    {
        base.Init();
        for (int i = 0; i < TransSur.Length; i++)
        {
            // If two entries share a name, the later one replaces the earlier.
            TransDict[this.TransSur[i].SurName] = this.TransSur[i].Trans;
        }
    }

    [Serializable]
    public class TransName
    {
        public Transform Trans;
        public string SurName;
    }

    private readonly Dictionary<string, Transform> TransDict = new Dictionary<string, Transform>();
}
