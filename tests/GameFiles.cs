using System;
using System.IO;

// The game keeps its state in statics and singletons, as the engine runs it on one thread.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The checkout's folders, and the config tables loaded once from src/Resources/Table for all tests.
/// </summary>
public static class GameFiles
{
    public static readonly string Root = FindRoot();
    static readonly object loadLock = new object();
    static bool loaded;

    static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Game.sln")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return dir;
    }

    public static string TableFile(string tableName)
    {
        return Path.Combine(Root, "src", "Resources", "Table", tableName + ".xml");
    }

    /// <summary>
    /// Hands every table that TableDefine registers to TableDataManager, as the start does.
    /// </summary>
    public static void LoadTables()
    {
        lock (loadLock)
        {
            if (loaded) return;
            foreach (TableType type in Enum.GetValues(typeof(TableType)))
            {
                string name = TableDefine.GetTableName(type);
                if (!string.IsNullOrEmpty(name))
                {
                    TableDataManager.Instance.LoadTable(name, File.ReadAllText(TableFile(name)));
                }
            }
            loaded = true;
        }
    }
}
