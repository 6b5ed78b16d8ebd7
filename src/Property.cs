/*
 * Holds one value of any type as an object and converts it on read through Convert, so the type
 * read can differ from the type stored. A setter replaces both value and type. Failed conversions
 * throw.
 */
using System;

public class Property
{
    private object _val;

    public Property(int val)
    {
        _val = val;
    }

    public Property(float val)
    {
        _val = val;
    }

    public Property(long val)
    {
        _val = val;
    }

    public Property(bool val)
    {
        _val = val;
    }

    public Property(string val)
    {
        _val = val;
    }

    /// <summary>
    /// Covers values of any type other than the typed overloads.
    /// </summary>
    public Property(object val)
    {
        _val = val;
    }

    public int GetInt()
    {
        // A stored float is rounded to nearest, ties to even, so 2.6 reads as 3 and 2.5 as 2; a
        // null value reads as 0.
        return Convert.ToInt32(_val);
    }

    public void SetInt(int val)
    {
        _val = val;
    }

    public long GetLong()
    {
        return Convert.ToInt64(_val);
    }

    public void SetLong(long val)
    {
        _val = val;
    }

    public float GetFloat()
    {
        return Convert.ToSingle(_val);
    }

    public void SetFloat(float val)
    {
        _val = val;
    }

    public bool GetBool()
    {
        return Convert.ToBoolean(_val);
    }

    public void SetBool(bool val)
    {
        _val = val;
    }

    public string GetString()
    {
        // A null value reads as an empty string.
        return Convert.ToString(_val);
    }

    public void SetString(string val)
    {
        _val = val;
    }

    public object GetObject()
    {
        return _val;
    }

    public void SetObject(object val)
    {
        _val = val;
    }
}
