using System.Collections.Generic;

/// <summary>
/// A version list: its version line, then one entry a file.
/// </summary>
public class UpDateConfigData
{
    public string ClinetVertion;
    public Dictionary<string, updateFileInfo> filelist = new Dictionary<string, updateFileInfo>();
}

/// <summary>
/// One file of a version list: name, md5 and size in bytes.
/// </summary>
public class updateFileInfo
{
    public string filename;
    public string md5String;
    public ulong size;
    public ulong downLoadsize;
}
