/*
 * Gives typed access to TableDataManager.Instance: single rows are fetched by int or string key,
 * whole tables are copied into a List<T>, and GetQueueData scans the queue table for a matching
 * type. The overloads taking a TableType ignore that argument and forward to versions that pass
 * only T and the key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TableTool
{


    //获取具体数据的TableType版本
    [Obsolete("使用不带TableType的同名函数GetTableDataRow代替")]
    public static T GetTableDataRow<T>(TableType tableType, int id) where T : class,ITableBase
    {
        return GetTableDataRow<T>(id);
    }

    //获取具体数据的TableType版本
    [Obsolete("使用不带TableType的同名函数GetTableDataRow代替")]
    public static T GetTableDataRow<T>(TableType tableType, string id) where T : class,ITableBase
    {
        return GetTableDataRow<T>(id);
    }

    public static T GetTableDataRow<T>(int id) where T : class, ITableBase
    {
        return TableDataManager.Instance.GetTableData<T>(id);
    }

    public static T GetTableDataRow<T>(string id) where T : class, ITableBase
    {
        return TableDataManager.Instance.GetTableData<T>(id);
    }

    //获取表格相应的TableType数据
    [Obsolete("使用不带TableType的同名函数GetTableData代替")]
    public static List<T> GetTableData<T>(TableType tableType) where T : class, ITableBase
    {
        return GetTableData<T>();
    }


    /// <summary>
    /// Builds a new list on every call, casting each stored object to T. A null result from the
    /// manager gives an empty list.
    /// </summary>
    public static List<T> GetTableData<T>() where T : class, ITableBase
    {
        List<object> listObj = TableDataManager.Instance.GetTableData<T>();
        List<T> list = new List<T>();
        if (listObj == null) return list;

        for (int i = 0; i < listObj.Count; i++)
        {
            T tableObj = (T)listObj[i];
            list.Add(tableObj);
        }

        return list;
    }

    /// <summary>
    /// Returns the first row whose type equals the argument by case-sensitive ordinal comparison,
    /// or null when none matches.
    /// </summary>
    public static QueueData GetQueueData(string type)
    {
        List<QueueData> list = GetTableData<QueueData>();
        foreach (QueueData data in list)
        {
            if (data.type.Equals(type))
            {
                return data;
            }
        }
        return null;
    }
}
