using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// Holds the loaded config tables: one record per row, made through TableDefine from the table's
/// name, filled by Init(XmlNode) or FromBytes, and keyed by GetKey().
/// </summary>
public class TableDataManager
{
    private static TableDataManager _instance;

    public static TableDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TableDataManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Rows of each loaded table, by record type: in file order, and by key.
    /// </summary>
    private Dictionary<Type, List<object>> m_rows = new Dictionary<Type, List<object>>();
    private Dictionary<Type, Dictionary<object, object>> m_keys = new Dictionary<Type, Dictionary<object, object>>();

    /// <summary>
    /// Class of a table's records: the table name in Pascal case with "Data" after it, as
    /// "item_client" gives "ItemClientData".
    /// </summary>
    public static string GetClassName(string tableName)
    {
        string className = string.Empty;
        foreach (string part in tableName.Split('_'))
        {
            if (part.Length > 0)
            {
                className += char.ToUpperInvariant(part[0]) + part.Substring(1);
            }
        }
        return className + "Data";
    }

    /// <summary>
    /// Loads a table from its XML form: a root element with one element a row.
    /// </summary>
    public void LoadTable(string tableName, string xml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        List<ITableBase> rows = new List<ITableBase>();
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            if (node.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            ITableBase row = (ITableBase)TableDefine.GetTableType(tableName);
            row.Init(node);
            rows.Add(row);
        }
        AddTable(tableName, rows);
    }

    /// <summary>
    /// Loads a table from the binary form that GetTableBytes wrote.
    /// </summary>
    public void LoadTable(string tableName, byte[] bytes)
    {
        List<ITableBase> rows = new List<ITableBase>();
        using (BinaryReader reader = new BinaryReader(new MemoryStream(bytes)))
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ITableBase row = (ITableBase)TableDefine.GetTableType(tableName);
                row.FromBytes(reader.ReadBytes(reader.ReadInt32()));
                rows.Add(row);
            }
        }
        AddTable(tableName, rows);
    }

    /// <summary>
    /// The binary form of a loaded table: the row count, then each row's ToBytes with its length.
    /// </summary>
    public byte[] GetTableBytes(string tableName)
    {
        List<object> rows = GetRows(TableDefine.GetTableType(tableName).GetType());
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(rows.Count);
                foreach (ITableBase row in rows)
                {
                    byte[] bytes = row.ToBytes();
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
            }
            return stream.ToArray();
        }
    }

    public T GetTableData<T>(int id) where T : class, ITableBase
    {
        return GetRow<T>(id);
    }

    public T GetTableData<T>(string id) where T : class, ITableBase
    {
        return GetRow<T>(id);
    }

    /// <summary>
    /// The rows of T's table in file order, or null when it is not loaded.
    /// </summary>
    public List<object> GetTableData<T>() where T : class, ITableBase
    {
        return GetRows(typeof(T));
    }

    private T GetRow<T>(object key) where T : class
    {
        Dictionary<object, object> keys;
        object row;
        if (key != null && m_keys.TryGetValue(typeof(T), out keys) && keys.TryGetValue(key, out row))
        {
            return row as T;
        }
        return null;
    }

    private List<object> GetRows(Type type)
    {
        List<object> rows;
        m_rows.TryGetValue(type, out rows);
        return rows;
    }

    private void AddTable(string tableName, List<ITableBase> rows)
    {
        Type type = TableDefine.GetTableType(tableName).GetType();
        List<object> list = new List<object>();
        Dictionary<object, object> keys = new Dictionary<object, object>();
        foreach (ITableBase row in rows)
        {
            list.Add(row);
            keys[row.GetKey()] = row;
        }
        m_rows[type] = list;
        m_keys[type] = keys;
    }
}
