/*
 * Wraps one character table row and reads its fields through the inherited TableUser helpers, with
 * a cached lookup of the linked ModelData row. GetCharacterAnimationEffect parses that model's
 * animationEffectTime text once per character id into a static cache shared by all instances, then
 * answers each animation-name query from the cache. Later calls for the same id never re-read the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


/// <summary>
/// Effect settings for one animation, filled from one comma-separated entry of animationEffectTime.
/// </summary>
public class CharacterExternAttrib
{
    public string EffectName;
    public float delayTime;
    public float effectExitTime;
    /// <summary>
    /// Stays zero when the entry has fewer than seven fields.
    /// </summary>
    public Vector3 offsetPos = Vector3.zero;

}

public class CharacterData : TableUser
{
    private  ModelData _modelData;
  
    public CharacterData(ITableBase table)
    {
        Table = table;
    }

    public int id
    {
        get
        {
            return (int)Table.GetKey();
        }
    }

    public string model
    {
        get
        {
            return TableHelper.GetPropertyString("model", Table);
        }
    }

    /// <summary>
    /// The as cast yields null when Table is not an RpgMonsterData, and that null is passed on to
    /// the helper.
    /// </summary>
    public float GetAttribute(int type)
    {
        RpgMonsterData data = Table as RpgMonsterData;
        return TableHelper.GetAttribute(data, type);
    }

    public ModelData DtModel
    {
        get
        {
            // The row is looked up once and kept, but a failed lookup stays null, so every later
            // access tries again and logs again.
            if (_modelData == null)
            {
                // Convert.ToInt32 throws if the model field is not an integer.
                _modelData = TableTool.GetTableDataRow<ModelData>(TableType.ModelData, Convert.ToInt32(GetPropertyString("model")));

            }
            if (_modelData == null)
            {
                Debug.LogError("缺失 model id :" + GetPropertyString("model"));

            }
            return _modelData;
        }
    }


    public int GetCharacterSkillId(int pIndex)
    {
        return TableHelper.GetCharacterSkillId(Table,pIndex);
    }


    /// <summary>
    /// Keyed by character id, then by animation name; shared by every CharacterData and never
    /// cleared.
    /// </summary>
    static public Dictionary<int, Dictionary<string, CharacterExternAttrib>> characterExternAttrib = new Dictionary<int, Dictionary<string, CharacterExternAttrib>>();

  /// <summary>
  /// Entries split on '|' and fields on ','. For "attack,fx_hit,0.2,1.5" the key is "attack",
  /// effect "fx_hit", delay 0.2, exit 1.5, offset zero. Outputs keep their defaults when no entry
  /// matches.
  /// </summary>
  public  void GetCharacterAnimationEffect(int pCharacterId,string animationName, out string effectName ,out float delayTime,out float exitTime,out Vector3 offset)
    {
        effectName = null;
        delayTime = 0f;
        exitTime = 0f;
        offset = Vector3.zero;
        // Parsed entries come from this instance's model, so callers must pass this character's
        // own id for the cache to hold the right data.
        if (!characterExternAttrib.ContainsKey(pCharacterId))
        {
            var dic = new Dictionary<string, CharacterExternAttrib>();
            var texts=  DtModel.animationEffectTime.Split('|');
            for (int i = 0; i < texts.Length; i++)
            {
                var  t  =  texts[i].Split(',');
                // At least four fields are needed; shorter entries are skipped.
                if (t.Length > 3)
                {
                    var ca = new CharacterExternAttrib();
                    ca.EffectName = t[1];
                    // Invariant culture reads "0.2" with a dot on every system locale; a malformed
                    // number throws.
                    ca.delayTime = float.Parse(t[2], CultureInfo.InvariantCulture);
                    ca.effectExitTime = float.Parse(t[3], CultureInfo.InvariantCulture);
                    
                    if (t.Length > 6)
                    {
                        ca.offsetPos =  new Vector3(float.Parse(t[4], CultureInfo.InvariantCulture) ,float.Parse(t[5], CultureInfo.InvariantCulture)   ,float.Parse(t[6], CultureInfo.InvariantCulture));
                    }
                    // A repeated animation name throws here, before the cache entry is stored, so
                    // the next call parses again.
                    dic.Add(t[0],ca);
                }                
            }
            characterExternAttrib.Add(pCharacterId, dic);
        }


        var characterEffect= characterExternAttrib[pCharacterId];


        CharacterExternAttrib ext = null;
        characterEffect.TryGetValue(animationName,out ext);
        if (ext != null)
        {
            effectName = ext.EffectName;
            delayTime = ext.delayTime;
            exitTime = ext.effectExitTime;
            offset = ext.offsetPos;
        }
        
    }
}
