/// <summary>
/// Base for classes backed by one table row: it holds that row as Table and forwards each typed
/// property read to TableHelper with the name and the current Table. Reads use whatever Table holds
/// at call time, so subclasses set it first, as CharacterData's constructor does.
/// </summary>
public  class TableUser
{
    public TableUser()
    {

    }

    /// <summary>
    /// Settable after construction, so later reads follow the new row.
    /// </summary>
    public ITableBase Table { get; set; }

    public int GetPropertyInt(string propertyName)
    {
        return TableHelper.GetPropertyInt(propertyName, Table);
    }

    public float GetPropertyFloat(string propertyName)
    {
        return TableHelper.GetPropertyFloat(propertyName, Table);
    }

    public string GetPropertyString(string propertyName)
    {
        return TableHelper.GetPropertyString(propertyName, Table);
    }

    public long GetPropertyLong(string propertyName)
    {
        return TableHelper.GetPropertyLong(propertyName, Table);
    }
}
