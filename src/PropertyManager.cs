/*
 * Keeps named Property values in a dictionary. Add methods insert and throw if the name already
 * exists. Set methods insert when absent and otherwise overwrite the existing Property in place.
 * Get methods return a default (0, false, empty string or null) when the name is absent, so a
 * missing name and a stored default look the same unless ContainsProperty is checked.
 */
using System.Collections.Generic;

public class PropertyManager
{
    /// <summary>
    /// Keys are exact, case-sensitive strings.
    /// </summary>
    private Dictionary<string, Property> _propertyMap = new Dictionary<string, Property>();

    public bool ContainsProperty(string key)
    {
        return _propertyMap.ContainsKey(key);
    }

    public void AddPropertyInt(string propertyName, int val)
    {
        // Dictionary.Add throws ArgumentException on a duplicate name and ArgumentNullException on
        // a null name; use the Set methods to overwrite.
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void AddPropertyFloat(string propertyName, float val)
    {
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void AddPropertyBool(string propertyName, bool val)
    {
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void AddPropertyLong(string propertyName, long val)
    {
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void AddPropertyString(string propertyName, string val)
    {
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void AddPropertyObject(string propertyName, object val)
    {
        _propertyMap.Add(propertyName, new Property(val));
    }

    public void RemoveProperty(string propertyName)
    {
        // Removing an absent name does nothing.
        _propertyMap.Remove(propertyName);
    }

    public void SetPropertyInt(string propertyName, int val)
    {
        // ContainsKey first, so Add never sees a duplicate and never throws here.
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyInt(propertyName, val);
        }
        else
        {
            // Overwriting changes the stored type too: after SetPropertyString("hp", "10"), a
            // later SetPropertyInt("hp", 5) stores an int again.
            _propertyMap[propertyName].SetInt(val);
        }
    }

    public void SetPropertyFloat(string propertyName, float val)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyFloat(propertyName, val);
        }
        else
        {
            // An existing entry may have held an int; it now holds a float, and GetPropertyInt on
            // it then rounds.
            _propertyMap[propertyName].SetFloat(val);
        }
    }

    public void SetPropertyBool(string propertyName, bool val)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyBool(propertyName, val);
        }
        else
        {
            _propertyMap[propertyName].SetBool(val);
        }
    }

    public void SetPropertyLong(string propertyName, long val)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyLong(propertyName, val);
        }
        else
        {
            _propertyMap[propertyName].SetLong(val);
        }
    }

    public void SetPropertyString(string propertyName, string val)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyString(propertyName, val);
        }
        else
        {
            _propertyMap[propertyName].SetString(val);
        }
    }

    public void SetPropertyObject(string propertyName, object val)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            AddPropertyObject(propertyName, val);
        }
        else
        {
            _propertyMap[propertyName].SetObject(val);
        }
    }

    public int GetPropertyInt(string propertyName)
    {
        // Absent names give 0; call ContainsProperty to tell that apart from a stored 0.
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return 0;
        }
        // Conversion happens on read, so a stored "abc" throws FormatException here rather than
        // when it was set.
        return _propertyMap[propertyName].GetInt();
    }

    public float GetPropertyFloat(string propertyName)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return 0f;
        }
        return _propertyMap[propertyName].GetFloat();
    }

    public bool GetPropertyBool(string propertyName)
    {
        // Absent names read as false.
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return false;
        }
        return _propertyMap[propertyName].GetBool();
    }

    public long GetPropertyLong(string propertyName)
    {
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return 0L;
        }
        return _propertyMap[propertyName].GetLong();
    }

    public string GetPropertyString(string propertyName)
    {
        // Absent names give an empty string, and a stored null also reads as empty.
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return string.Empty;
        }
        return _propertyMap[propertyName].GetString();
    }

    public object GetPropertyObject(string propertyName)
    {
        // Unlike the typed getters, returns the raw stored object, so a stored null and an absent
        // name both give null.
        if (!_propertyMap.ContainsKey(propertyName))
        {
            return null;
        }
        return _propertyMap[propertyName].GetObject();
    }
}
