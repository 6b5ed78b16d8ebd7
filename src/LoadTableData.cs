/*
 * A lazily created singleton runs LoadAllTableCoroutine, which walks every TableType value and
 * loads each named table at once through LoadTable, then waits one frame before calling onFinish.
 * LoadTable either hands TableDataManager the cached bytes that follow the MD5 prefix, or parses
 * the XML text and writes a fresh cache file. Reading and writing must keep the same layout: hash
 * first, then the table body.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Loads every config table that TableDefine registers, from Resources/Table. Each table's binary
/// form is kept in the data folder beside a hash of its XML, and read instead of the XML on the
/// next start while the XML is unchanged.
/// </summary>
public class LoadTableData
{
    private static LoadTableData _instance;

    public static LoadTableData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadTableData();
            }
            return _instance;
        }
    }

    private static string CacheFolder
    {
        get { return Path.Combine(Application.persistentDataPath, "Table"); }
    }

    public IEnumerator LoadAllTableCoroutine(Action onFinish)
    {
        foreach (TableType type in Enum.GetValues(typeof(TableType)))
        {
            string tableName = TableDefine.GetTableName(type);
            // Enum values whose table name is null or empty have no table and are skipped.
            if (!string.IsNullOrEmpty(tableName))
            {
                LoadTable(tableName);
            }
        }
        // Every table is already loaded by now; this yield only delays onFinish by one frame.
        yield return null;
        if (onFinish != null)
        {
            onFinish();
        }
    }

    private void LoadTable(string tableName)
    {
        TextAsset xml = Resources.Load<TextAsset>("Table/" + tableName);
        if (xml == null)
        {
            Debug.LogErrorFormat("table {0} is missing", tableName);
            return;
        }
        byte[] hash;
        using (MD5 md5 = MD5.Create())
        {
            // The hash covers the XML bytes, so any edit to the XML changes the prefix and forces
            // a reparse.
            hash = md5.ComputeHash(xml.bytes);
        }
        string cache = Path.Combine(CacheFolder, tableName + ".bytes");
        if (File.Exists(cache))
        {
            byte[] bytes = File.ReadAllBytes(cache);
            // An MD5 hash is 16 bytes, so a 116-byte file with a matching prefix yields a 100-byte
            // table. A shorter file or a different prefix falls through to the XML.
            if (bytes.Length >= hash.Length && StartsWith(bytes, hash))
            {
                byte[] table = new byte[bytes.Length - hash.Length];
                Array.Copy(bytes, hash.Length, table, 0, table.Length);
                TableDataManager.Instance.LoadTable(tableName, table);
                return;
            }
        }
        // On a miss the XML is parsed first, because GetTableBytes reads back the binary form of
        // the table just loaded.
        TableDataManager.Instance.LoadTable(tableName, xml.text);
        byte[] binary = TableDataManager.Instance.GetTableBytes(tableName);
        Directory.CreateDirectory(CacheFolder);
        // File.Create overwrites any stale cache file for this table.
        using (FileStream file = File.Create(cache))
        {
            file.Write(hash, 0, hash.Length);
            file.Write(binary, 0, binary.Length);
        }
    }

    private static bool StartsWith(byte[] bytes, byte[] prefix)
    {
        for (int i = 0; i < prefix.Length; i++)
        {
            if (bytes[i] != prefix[i])
            {
                return false;
            }
        }
        return true;
    }
}
