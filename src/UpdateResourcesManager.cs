/*
 * Runs a resource update in several stages. It first copies packaged version lists into the local
 * root if they are missing. It then downloads the server's per-part version lists and compares
 * them with the local "old" lists. Changed files are downloaded through HttpDownloadHelper,
 * checked by MD5 and, when needed, zip archives are extracted. Finally the new version lists are
 * renamed over the old ones. HttpDownloadHelper callbacks only change fields and DownLoadStating.
 * The owner must call Update repeatedly, because the class is not a MonoBehaviour, and Update
 * turns that state into progress, speed, success and failure callbacks and then calls clear(). A
 * download.txt record of verified files lets an interrupted run skip them. VersionHelper
 * separately parses a key=value version text on first lookup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Unity.IO.Compression;
using System.IO;
using UnityEngine.Networking;

/// <summary>
/// 检测更新管理类
/// </summary>

public class UpdateResourcesManager
{
    public static string downLoadUrl = "https://203.0.113.17/download/";
    public static string downLoadClientUrl = "http://www.baidu.com";
    /// <summary>
    /// When false, StartDownload goes straight to StartGame, and every HttpDownloadHelper call in
    /// this class is skipped.
    /// </summary>
    public static bool isOpenPlatform = true;//是否打开平台（更新版本是否进行下载更新）



    /// <summary>
    /// Each delegate that is invoked is called from Update after a null check, so unset delegates
    /// are simply skipped.
    /// </summary>
    public UpdateResourceDelegate NetWorkErrorCallBack;//网络异常
    public UpdateResourceDelegate DownLoadSucessCallBack;//更新下载完成
    public UpdateResourceDelegate DownLoadFailedCallBack;
    public UpdateResourceDelegate DownLoadObbSucessCallBack;
    public UpdateResourceDelegate DownLoadObbFailedCallBack;
    public DownLoadProgressDelegate DownLoadProgressCallBack;//下载进度
    public StartDownLoadBundleDelegate StartDownloadCallBack;//可以开始下载东西
    public DownLoadSpeedDelegate DownLoadSpeedCallBack;//下载速度
    public UpdateResourceDelegate RestartDownLoadCallBack;//重下载
    public UpdateResourceDelegate RestartObbDownLoadCallBack;//重下载


    /// <summary>
    /// Decides which higher-numbered parts get their version lists fetched, and is passed back to
    /// every result callback; StartDownloadCallBack fires only while this is BundlePart0.
    /// </summary>
    public BundlePart downLoadPart = BundlePart.BundlePart0;

    /// <summary>
    /// These two flags tell downloadSucess which phase a finished file belongs to; when both are
    /// false, the file is a bundle file that needs an MD5 check.
    /// </summary>
    private bool isDownLoadVersion = false;
    private bool isDownLoadObb = false;

    /// <summary>
    /// Queue of downloaded archives waiting for extraction; startUnzipWithZip removes each name as
    /// it starts, so Count is the number still waiting.
    /// </summary>
    private readonly List<string> UnzipFileName = new List<string>();
    /// <summary>
    /// File name to expected md5 and size for the current bundle download; downloadSucess looks
    /// each finished file up here.
    /// </summary>
    private Dictionary<string, updateFileInfo> DownLoadList = new Dictionary<string, updateFileInfo>();

    /// <summary>
    /// Written by the download and unzip callbacks and read by Update, which resets terminal states
    /// to nothing so each result is reported once.
    /// </summary>
    private DownLoadState DownLoadStating = DownLoadState.nothing;

    private DateTime startTime;

    /// <summary>
    /// Downloads still outstanding in the current phase; each success decrements it, and the phase
    /// ends when it reaches zero or below.
    /// </summary>
    private int DownLoadBundleCount = 0;
    /// <summary>
    /// The planned byte total from DownLoadBundle; CurDownLoadTotalSize sums only files that passed
    /// the MD5 check.
    /// </summary>
    private ulong DownLoadTotalSize = 0;
    private ulong CurDownLoadTotalSize = 0;
    private float DownLoadProgressValue = 0;
    private string DownLoadFileTips = string.Empty;
    private string DownLoadSizeTips = string.Empty;

    /// <summary>
    /// DownLoadedKb is the running kilobyte count; DownLoadedKbOld is its value at the last speed
    /// report; speedTime is the report interval in seconds.
    /// </summary>
    private float DownLoadedKb = 0;
    private float DownLoadedKbOld = 0;
    private float speedTime = 1f;
    private float speedTimer = 0;
    private float downLoadTime = 3;
    private int downLoadRetryCount = 1;
    private string errorMsg = string.Empty;

    //下载进度权重
    private float downLoadPerent = 1;

    //默认下载Bundle0
    private bool DownLoadDefault = false;

    /// <summary>
    /// Number of archives queued when the last one was added; it is the fixed denominator of the
    /// extraction progress formula.
    /// </summary>
    private int UnzipFileCount = 0;
    private float UnzipProgressValue = 0;

    /// <summary>
    /// Registers the success, progress and failure handlers; StartDownload calls this after clear()
    /// and before queuing any file.
    /// </summary>
    void InitSDK()
    {
        if (isOpenPlatform)
        {
            HttpDownloadHelper.init(downloadSucess, downloadProgress, downloadFailed);
        }
    }

    void startDownLoad()
    {
        if (isOpenPlatform)
        {
        }
    }

    /// <summary>
    /// Queues all names against the same base url in one call; the single-name overload below does
    /// the same for one file.
    /// </summary>
    void addDownLoadTask(string[] fileArray, string url)
    {
        if (isOpenPlatform)
        {
            HttpDownloadHelper.DownLoadAsyn(fileArray, url);
        }
    }



    void addDownLoadTask(string fileName, string url)
    {
        if (isOpenPlatform)
        {
            HttpDownloadHelper.DownLoadAsyn(fileName, url);
        }
    }

    /// <summary>
    /// param has the form "name|downloadedBytes|totalBytes"; it is parsed only when a progress
    /// callback is set, so the fields are not updated otherwise.
    /// </summary>
    void downloadProgress(string param)
    {
        downLoadTime = 3;
        if (DownLoadProgressCallBack != null)
        {
            string[] data = param.Split('|');
            setProgress(data[0], ulong.Parse(data[1]), ulong.Parse(data[2]));
        }
    }

    /// <summary>
    /// The helper's total is used only while DownLoadTotalSize is still zero, as in the version and
    /// obb phases, where DownLoadBundle has not set a total. Example: 2048 bytes already verified,
    /// 1024 bytes of the current file, and a total of 8192 give 3 kb, progress 0.375 and "3kb/8kb".
    /// </summary>
    void setProgress(string _fileName, ulong downLoadSize, ulong totalSize)
    {
        if (DownLoadTotalSize <= 0)
        {
            DownLoadTotalSize = totalSize;
        }

        DownLoadedKb = (float)(CurDownLoadTotalSize + downLoadSize) / 1024;
        DownLoadProgressValue = ((float)(CurDownLoadTotalSize + downLoadSize) / DownLoadTotalSize);
        DownLoadFileTips = _fileName;
        DownLoadSizeTips = string.Format("{0}kb/{1}kb", (int)DownLoadedKb, (int)((float)DownLoadTotalSize / 1024));

    }

    /// <summary>
    /// param is the finished file name. In the version phase, the last arrival clears and starts
    /// DownLoadBundle. In the obb phase, the last arrival marks downloadObbFinish. Otherwise the
    /// file is MD5-checked, added to the verified bytes and, if it is a zip, queued for extraction.
    /// </summary>
    void downloadSucess(string param)
    {
        DownLoadBundleCount--;
        if (isDownLoadVersion)
        {

            if (DownLoadBundleCount <= 0)
            {
                isDownLoadVersion = false;
                clear();
                DownLoadBundle();
                return;
            }
        }
        else if (isDownLoadObb)
        {
            if (DownLoadBundleCount <= 0)
            {
                isDownLoadObb = false;
                clear();
                DownLoadStating = DownLoadState.downloadObbFinish;
                return;
            }
        }
        else
        {
            // getFileMd5 returns uppercase hex, so the comparison ignores case to match lists that
            // store lowercase hashes.
            if (!string.Equals(getFileMd5(param), DownLoadList[param].md5String, StringComparison.OrdinalIgnoreCase))
            {
                HttpDownloadHelper.clear();
                // The mismatch is reported as a normal failure with the file name in the message,
                // and Update delivers it through DownLoadFailedCallBack.
                downloadFailed(param + ": md5 error");
                return;
            }
            CurDownLoadTotalSize += DownLoadList[param].size;

            // The Contains check keeps an archive from being queued twice if its success is
            // reported again.
            if (Path.GetExtension(param) == ".zip" && (!UnzipFileName.Contains(param)))
            {
                UnzipFileName.Add(param);
                UnzipFileCount = UnzipFileName.Count;
            }

            // The last file returns before writeDownloadedFileList; on the direct path StartGame
            // deletes the record anyway.
            if (DownLoadBundleCount <= 0)
            {
                if (DownLoadDefault)
                {
                    DownLoadStating = DownLoadState.startUnzip;
                }
                else
                {
                    StartGame();
                }
                return;
            }

            writeDownloadedFileList(param, DownLoadList[param].md5String);
        }
    }

    /// <summary>
    /// Also used for MD5 mismatches; the state is chosen by the obb flag, and Update reports it on
    /// its next call.
    /// </summary>
    void downloadFailed(string param)
    {
        Debug.Log(param);
        errorMsg = param;
        DownLoadStating = isDownLoadObb ? DownLoadState.downloadObbFailed : DownLoadState.failed;
    }

    #region 下载开始和回调
    /// <summary>
    /// A non-empty obbName downloads that single file and skips the version logic. Otherwise, a
    /// missing part-0 old list starts a copy chain: part 0, then part 1 if it is missing, then the
    /// main manifest, then DownLoadVersion. When the part-0 list already exists, DownLoadVersion
    /// runs at once.
    /// </summary>
    public void StartDownload(BundlePart part, string obbName = null)
    {
        clear();
        InitSDK();
        startTime = System.DateTime.Now;
        if (isOpenPlatform)
        {
            if (!string.IsNullOrEmpty(obbName))
            {
                DownLoadObb(obbName);
                return;
            }

            Debug.Log("Start download Resources");
            downLoadPart = part;
            // resourceOldVersionFileName and resourceVersionFileName are format strings that take
            // the part index.
            string fileOld = string.Format(BundleConfig.resourceOldVersionFileName, (int)BundlePart.BundlePart0);
            string localPathOld = BundleConfig.localPathRoot + fileOld;
            if (!File.Exists(localPathOld))
            {
                VersionCheckManage.Instance.StartCoroutine(copySteamAssetToSDCard(fileOld, versionCallBack));
                return;
            }

            DownLoadVersion(downLoadPart);
        }
        else
        {
            StartGame();
        }

    }

    /// <summary>
    /// Part 0's list is always requested. Any other part is requested if its old list exists
    /// locally or if its index is at most that of part. Example: with part at index 1 and
    /// BundlePartCount 3, parts 0 and 1 are requested, and part 2 only if its old list exists.
    /// </summary>
    private void DownLoadVersion(BundlePart part)
    {
        List<string> list = new List<string>();




        for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
        {
            string fileNameOld = string.Format(BundleConfig.resourceOldVersionFileName, i);
            string localPathOld = BundleConfig.localPathRoot + fileNameOld;

            if (i == (int)BundlePart.BundlePart0)
            {
                list.Add(string.Format(BundleConfig.resourceVersionFileName, i));
            }
            else
            {
                
                if (File.Exists(localPathOld) || i <= (int)part)
                {
                    
                    list.Add(string.Format(BundleConfig.resourceVersionFileName, i));
                }
            }
        }

        // Set before queuing so that every arrival routes to the version branch of downloadSucess.
        isDownLoadVersion = true;
        DownLoadStating = DownLoadState.version;
        DownLoadBundleCount = list.Count;
        addDownLoadTask(list.ToArray(), downLoadUrl);
        startDownLoad();
    }

    /// <summary>
    /// The obb file goes through the obb branch of downloadSucess, which does no MD5 check and
    /// records nothing in download.txt.
    /// </summary>
    private void DownLoadObb(string obbName)
    {
        isDownLoadObb = true;
        DownLoadStating = DownLoadState.doing;

        List<string> list = new List<string>{obbName};

        DownLoadBundleCount = list.Count;
        addDownLoadTask(list.ToArray(), downLoadUrl);
        startDownLoad();
    }




    /// <summary>
    /// The copy coroutine calls back on error too, so this chain goes on even when a packaged file
    /// is absent.
    /// </summary>
    void versionCallBack()
    {
        string fileOld = string.Format(BundleConfig.resourceOldVersionFileName, (int)BundlePart.BundlePart1);
        string localPathOld = BundleConfig.localPathRoot + fileOld;
        if (!File.Exists(localPathOld))
        {
            VersionCheckManage.Instance.StartCoroutine(copySteamAssetToSDCard(fileOld, version1CallBack));
            return;
        }
        VersionCheckManage.Instance.StartCoroutine(copySteamAssetToSDCard(BundleConfig.mainManifestFile, BundleMainFestCallBack));
    }

    void version1CallBack()
    {
        VersionCheckManage.Instance.StartCoroutine(copySteamAssetToSDCard(BundleConfig.mainManifestFile, BundleMainFestCallBack));
    }

    void BundleMainFestCallBack()
    {
        DownLoadVersion(downLoadPart);

    }

    /// <summary>
    /// 开始下载差异文件
    /// </summary>
    void DownLoadBundle()
    {
        // The previous plan is dropped, and download.txt supplies files already verified in an
        // interrupted run, so they are not fetched again.
        DownLoadList.Clear();
        Dictionary<string, string> downloadedFiles = readDownloadedFileList();

        //版本对比
        List<string> keyList;
        List<string> fileNameList = new List<string>();
        Dictionary<string, updateFileInfo> tempDict = new Dictionary<string, updateFileInfo>();
        int[] downloadCount = new int[(int)BundlePart.BundlePartCount];
        // Parts are scanned in order, and the loop stops at the first part whose new list did not
        // arrive, so later parts are ignored.
        for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
        {
            string fileNameOld = string.Format(BundleConfig.resourceOldVersionFileName, i);
            string localPathOld = BundleConfig.localPathRoot + fileNameOld;

            string fileName = string.Format(BundleConfig.resourceVersionFileName, i);
            string localPath = BundleConfig.localPathRoot + fileName;
            if (!File.Exists(localPath))
            {
                break;
            }

            UpDateConfigData oldData = readVersionConfig(localPathOld);
            UpDateConfigData newData = readVersionConfig(localPath);

            // Collects every name from the new lists read so far; deleteOldFile keeps only these.
            fileNameList.AddRange(newData.filelist.Keys);

            Dictionary<string, updateFileInfo> descDict = getDiffList(oldData, newData, downloadedFiles);
            downloadCount[i] = descDict.Count;
            bool isObb = false;
            keyList = new List<string>(descDict.Keys);

            // Example: a part with 150 changed entries including a.zip and b.data queues only
            // a.zip and switches this run to extraction. A part with 20 changes queues everything
            // except zips.
            if (keyList.Count >= 100)
            {
                DownLoadDefault = true;
                downLoadPerent = 0.5f;
                isObb = true;
            }

            for (int j = 0; j < keyList.Count; j++)
            {
                // tempDict is shared by all parts, so a name listed in several parts is queued and
                // counted in the total only for the first part that lists it.
                if (isObb && !tempDict.ContainsKey(keyList[j]) && ((Path.GetExtension(keyList[j]) == ".zip") || string.IsNullOrEmpty(Path.GetExtension(keyList[j]))))
                {
                    DownLoadTotalSize += descDict[keyList[j]].size;
                    tempDict.Add(keyList[j], descDict[keyList[j]]);
                }
                else if (!isObb && !tempDict.ContainsKey(keyList[j]) && Path.GetExtension(keyList[j]) != ".zip")
                {
                    DownLoadTotalSize += descDict[keyList[j]].size;
                    tempDict.Add(keyList[j], descDict[keyList[j]]);
                }
            }
        }
        // Runs before any download, removing local .data files that no new list mentions.
        deleteOldFile(BundleConfig.localPathRoot, fileNameList);
        DownLoadList = new Dictionary<string, updateFileInfo>(tempDict);
        keyList = new List<string>(DownLoadList.Keys);
 
        // With nothing to fetch, StartGame promotes the new lists at once and Update reports
        // success.
        if (keyList.Count == 0)
        {
            StartGame();
            return;
        }
        DownLoadBundleCount = keyList.Count;
        DownLoadStating = DownLoadState.doing;
        addDownLoadTask(keyList.ToArray(), downLoadUrl);
        startDownLoad();
    }

    /// <summary>
    /// Merges entries into DownLoadList; on a duplicate name, the existing entry is kept.
    /// </summary>
    void dictionaryAddRang(Dictionary<string, updateFileInfo> descDict)
    {
        List<string> keyList = new List<string>(descDict.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            if (!DownLoadList.ContainsKey(keyList[i]))
            {
                DownLoadList.Add(keyList[i], descDict[keyList[i]]);
            }
        }
    }

    /// <summary>
    /// The new lists are promoted before the download record is deleted, and the scuess state lets
    /// Update report success and clear.
    /// </summary>
    void StartGame()
    {
        reNameVersion();
        deleteDownloadedFileList();
        DownLoadStating = DownLoadState.scuess;
    }
    #endregion

    #region 打开下载地址

    /// <summary>
    /// Deletes the part-0 files and lists so a reinstalled client starts fresh, opens the
    /// configured client download address, then quits.
    /// </summary>
    public void openDownLoad(BundlePart part, params string[] args)
    {
        deleteBundleFromVersion0();
        Application.OpenURL(GlobalData.m_serverListConfig.ClientDownLoadAddress);
        exitGame();
    }
    #endregion

    #region 常用
    /// <summary>
    /// DownLoadStating, downLoadPart and UnzipProgressValue are not reset, so Update can set the
    /// state to nothing before calling this.
    /// </summary>
    private void clear()
    {
        HttpDownloadHelper.clear();
        DownLoadList.Clear();
        DownLoadBundleCount = 0;
        DownLoadTotalSize = 0;
        CurDownLoadTotalSize = 0;
        DownLoadProgressValue = 0;
        DownLoadFileTips = string.Empty;
        DownLoadSizeTips = string.Empty;
        UnzipFileName.Clear();
        UnzipFileCount = 0;
        downLoadTime = 3;
        downLoadPerent = 1;
        DownLoadDefault = false;
        isDownLoadVersion = false;
        isDownLoadObb = false;
        DownLoadedKbOld = 0;
        errorMsg = string.Empty;
    }

    /// <summary>
    /// Input is kilobytes gathered in one interval. Example: 1536 gives "1.50M/s" and 512 gives
    /// "512.00kb/s".
    /// </summary>
    string getDownLoadSpeedTips(float val)
    {
        float abs = Mathf.Abs(val);
        if (abs >= 1024)
        {
            return string.Format("{0:F2}M/s", abs / 1024);
        }
        else
        {
            return string.Format("{0:F2}kb/s", abs);
        }
    }

    /// <summary>
    /// 主循环
    /// </summary>
    public void Update()
    {
        // speedTimer counts down by frame time and is clamped at zero; reaching zero allows the
        // next speed report.
        if (speedTimer > 0)
        {
            speedTimer -= Time.deltaTime;
        }
        if (speedTimer < 0)
        {
            speedTimer = 0;
        }
        switch (DownLoadStating)
        {
            case DownLoadState.doing:
                if (DownLoadProgressCallBack != null)
                {
                    // Scaled by downLoadPerent, so in extraction mode the bar stops at 0.5 when
                    // the download ends.
                    DownLoadProgressCallBack(DownLoadProgressValue * downLoadPerent, DownLoadSizeTips, "Downloading ...", string.Empty);
                    if (speedTimer == 0 && DownLoadSpeedCallBack != null)
                    {
                        speedTimer = speedTime;
                        // Kilobytes gained since the last sample over a one-second interval give
                        // kb/s. Example: from 2048 to 3584 reports "1.50M/s".
                        DownLoadSpeedCallBack(getDownLoadSpeedTips(DownLoadedKb - DownLoadedKbOld));
                        DownLoadedKbOld = DownLoadedKb;
                    }
                }

                // Invoked on every Update call while the state is doing, not once.
                if (StartDownloadCallBack != null && downLoadPart == BundlePart.BundlePart0)
                {
                    StartDownloadCallBack();
                }
                break;

            case DownLoadState.scuess:
                DownLoadStating = DownLoadState.nothing;
                clear();
                if (DownLoadSucessCallBack != null)
                {
                    DownLoadSucessCallBack(downLoadPart);
                }
                break;

            case DownLoadState.failed:
                DownLoadStating = DownLoadState.nothing;
                // errorMsg is copied first because clear() empties it before the callback runs.
                string failedMsg = errorMsg;
                clear();
                if (DownLoadFailedCallBack != null)
                {
                    DownLoadFailedCallBack(downLoadPart, failedMsg);
                }

                break;

            case DownLoadState.downloadObbFinish:
                DownLoadStating = DownLoadState.nothing;
                if (DownLoadObbSucessCallBack != null)
                {
                    // The obb callbacks run before clear(), so errorMsg is still set for the
                    // failure case below.
                    DownLoadObbSucessCallBack(downLoadPart);
                }
                clear();
                break;

            case DownLoadState.downloadObbFailed:
                DownLoadStating = DownLoadState.nothing;
                if (DownLoadObbFailedCallBack != null)
                {
                    DownLoadObbFailedCallBack(downLoadPart, errorMsg);
                }
                clear();

                break;

            case DownLoadState.startUnzip:
                // Extraction mode with no queued archive is treated as a failure and also reported
                // to the server console.
                if (UnzipFileName.Count == 0)
                {
                    DownLoadStating = DownLoadState.failed;
                    DebugConsole.sendmsgServer("unzip count is 0!");
                    return;
                }
                ViewVersion.instance.showProcessTips(false);
                startUnzipWithZip(UnzipFileName[0]);
                // Moving to doingUnzip right away makes the first archive start only once; later
                // archives are chained by unZipZipFinish.
                DownLoadStating = DownLoadState.doingUnzip;
                break;

            case DownLoadState.doingUnzip:

                if (DownLoadProgressCallBack != null)
                {
                    // Example with 4 archives: while the first runs, 3 remain queued, which gives
                    // 0.5 + 0.125·p. While the last runs, 0 remain, which gives 0.5 + (3+p)/8, and
                    // that reaches 1.0 at p = 1.
                    DownLoadProgressCallBack(((UnzipFileCount - UnzipFileName.Count - 1 + UnzipProgressValue) * 0.5f) / UnzipFileCount + 0.5f, string.Empty, "Extracting ...", string.Empty);
                }

                break;
        }
    }

    void exitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// 获取网络连接状态
    /// </summary>
    /// <returns></returns>
    NetworkReachabilityStatus checkNetStatic()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return NetworkReachabilityStatus.AFNetworkReachabilityStatusNotReachable;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return NetworkReachabilityStatus.AFNetworkReachabilityStatusReachableViaWiFi;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return NetworkReachabilityStatus.AFNetworkReachabilityStatusReachableViaMS;
        }
        else
        {
            return NetworkReachabilityStatus.AFNetworkReachabilityStatusNotReachable;
        }
    }

    /// <summary>
    /// 读取版本信息
    /// </summary>
    /// <returns></returns>
    UpDateConfigData readVersionConfig(string fileName)
    {
        if (File.Exists(fileName))
        {
            return TextRead(fileName);
        }

        return null;
    }

    /// <summary>
    /// First tries to read the file as gzip text; on any exception it reads it as plain lines. The
    /// first line is the version; each later line is name, md5 and size separated by tabs. If the
    /// first line is not exactly 14 characters, the file is read again as plain lines.
    /// </summary>
    UpDateConfigData TextRead(string path)
    {
        string[] arrayString;
        string str = string.Empty;
        FileStream fs = null;
        StreamReader sr = null;
        GZipStream stream = null;
        try
        {
            fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            stream = new GZipStream(fs, CompressionMode.Decompress);
            sr = new StreamReader(stream);
            str = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            fs.Close();
            arrayString = str.Split('\n');
        }
        catch
        {
            if (fs != null)
            {
                fs.Close();
            }
            if (sr != null)
            {
                sr.Close();
            }
            if (stream != null)
            {
                stream.Close();
            }
            arrayString = File.ReadAllLines(path);
            Debug.Log("Read version error.");
        }
        if (arrayString[0].Length != 14)
        {
            arrayString = File.ReadAllLines(path);
        }
        // A version line with no file lines returns null, just like a missing file.
        if (arrayString.Length < 2)
        {
            return null;
        }
        UpDateConfigData configData = new UpDateConfigData();
        configData.ClinetVertion = arrayString[0];
        for (int i = 1; i < arrayString.Length; i++)
        {
            updateFileInfo data = new updateFileInfo();
            string[] fileInfo = arrayString[i].Split('\t');
            if (fileInfo.Length < 3)
            {
                // Lines with fewer than three tab fields, such as a trailing empty line, are
                // skipped.
                continue;
            }
            // Names are lowercased, except the main manifest, which keeps its own case; a
            // duplicate name makes Dictionary.Add throw.
            data.filename = fileInfo[0].ToLower() == BundleConfig.mainManifestFile.ToLower() ? fileInfo[0] : fileInfo[0].ToLower();
            data.md5String = fileInfo[1];
            data.size = ulong.Parse(fileInfo[2]);
            data.downLoadsize = 0;
            configData.filelist.Add(data.filename,data);
        }
        return configData;
    }

    /// <summary>
    /// Must be run as a coroutine; it is started on VersionCheckManage.Instance. It reads the file
    /// through WWW from BundleConfig.apkPath and writes the bytes under localPathRoot, creating the
    /// folder if needed. The callback runs on error as well, but then no file is written.
    /// </summary>
    public IEnumerator copySteamAssetToSDCard(string fileName, CopyStreamResourceCallBack callBack)
    {
        string wwwPath = BundleConfig.appOutputPath + fileName;
        wwwPath = BundleConfig.apkPath + fileName;
        string fullPath = BundleConfig.localPathRoot + fileName;
        Debug.Log("wwwPath:" + wwwPath + "fullPath:" + fullPath);

        WWW www = new WWW(wwwPath);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogFormat("copy file :{0} error:{1}", fileName, www.error);
            www.Dispose();

            if (callBack != null)
            {
                callBack();
            }

            yield break;
        }


        if (!Directory.Exists(BundleConfig.localPathRoot))
        {
            Directory.CreateDirectory(BundleConfig.localPathRoot);
        }
        Debug.LogFormat("www lenght:{0}", www.bytes.Length);
        File.WriteAllBytes(fullPath, www.bytes);
        www.Dispose();

        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// 获取版本升级信息
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, updateFileInfo> getDiffList(UpDateConfigData oldData, UpDateConfigData newData, Dictionary<string, string> downloadedFile)
    {
        // Rules: a null new list gives nothing; a null old list gives every new entry; equal
        // version strings give nothing even if hashes differ. Otherwise it gives entries that are
        // new or whose md5 changed. Any entry whose md5 matches download.txt is skipped.
        Dictionary<string, updateFileInfo> diffFilelist = new Dictionary<string, updateFileInfo>();

        if (newData == null)
        {
            return diffFilelist;
        }

        if (oldData == null)
        {
            List<string> keyList = new List<string>(newData.filelist.Keys);
            for (int i = 0; i < keyList.Count; i++)
            {
                if (downloadedFile.ContainsKey(keyList[i]) && downloadedFile[keyList[i]] == newData.filelist[keyList[i]].md5String)
                {
                    continue;
                }
                diffFilelist.Add(keyList[i], newData.filelist[keyList[i]]);
            }
            return diffFilelist;
        }
        if (newData.ClinetVertion != oldData.ClinetVertion)
        {
            List<string> keyList = new List<string>(newData.filelist.Keys);
            for (int i = 0; i < keyList.Count; i++)
            {
                if (!oldData.filelist.ContainsKey(keyList[i]))
                {
                    if (downloadedFile.ContainsKey(keyList[i]) && downloadedFile[keyList[i]] == newData.filelist[keyList[i]].md5String)
                    {
                        continue;
                    }
                    diffFilelist.Add(keyList[i], newData.filelist[keyList[i]]);
                }
                else
                {
                    // Example: a.data with old hash X and new hash Y is queued, unless
                    // download.txt already holds a.data with Y.
                    if (oldData.filelist.ContainsKey(keyList[i]) && newData.filelist[keyList[i]].md5String != oldData.filelist[keyList[i]].md5String)
                    {
                        if (downloadedFile.ContainsKey(keyList[i]) && downloadedFile[keyList[i]] == newData.filelist[keyList[i]].md5String)
                        {
                            continue;
                        }
                        diffFilelist.Add(keyList[i], newData.filelist[keyList[i]]);
                    }
                }
            }
        }
        return diffFilelist;
    }

    /// <summary>
    /// 替换新版资源
    /// </summary>
    private void reNameVersion()
    {
        // For each part, the old list is deleted, ignoring errors, and the new list is moved to
        // the old name. A part with no new list ends with no old list.
        for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
        {
            string localPathOld = BundleConfig.localPathRoot + string.Format(BundleConfig.resourceOldVersionFileName, i);
            string localPath = BundleConfig.localPathRoot + string.Format(BundleConfig.resourceVersionFileName, i);
            if (File.Exists(localPathOld))
            {
                try
                {
                    File.Delete(localPathOld);
                }
                catch (Exception)
                {
                }
            }
            if (File.Exists(localPath))
            {
                File.Move(localPath, localPathOld);
            }
        }
    }

    /// <summary>
    /// Zips are never recorded, so an interrupted extraction run downloads them again. Each later
    /// entry is preceded by CRLF, keeping one "name&lt;TAB&gt;md5" entry per line.
    /// </summary>
    void writeDownloadedFileList(string fileName, string md5String)
    {
        string localPath = string.Format("{0}download.txt", BundleConfig.localPathRoot);
        if (Path.GetExtension(fileName) == ".zip")
        {
            return;
        }

        if (File.Exists(localPath))
        {
            File.AppendAllText(string.Format("{0}download.txt", BundleConfig.localPathRoot), string.Format("\r\n{0}\t{1}", fileName, md5String));
        }
        else
        {
            File.AppendAllText(string.Format("{0}download.txt", BundleConfig.localPathRoot), string.Format("{0}\t{1}", fileName, md5String));
        }
    }

    string getFileMd5(string fileName)
    {
        // Zips are stored in the separate download folder, and all other files directly under
        // localPathRoot.
        string path = (Path.GetExtension(fileName) == ".zip" ? BundleConfig.localDownloadPathRoot : BundleConfig.localPathRoot) + fileName;
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        using (FileStream fs = File.OpenRead(path))
        {
            // Gives 32 uppercase hex characters, since BitConverter.ToString separates bytes with
            // dashes that are then removed.
            return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", string.Empty);
        }
    }

    Dictionary<string, string> readDownloadedFileList()
    {
        try
        {
            Dictionary<string, string> list = new Dictionary<string, string>();

            string localPath = string.Format("{0}download.txt", BundleConfig.localPathRoot);
            if (File.Exists(localPath))
            {
                string[] arrayString = File.ReadAllLines(localPath);

                // On a duplicate name, the first entry wins. A line without a tab, including an
                // empty line, throws on data[1], and the catch then returns an empty record so
                // everything is checked again.
                for (int i = 0; i < arrayString.Length; i++)
                {
                    string[] data = arrayString[i].Split('\t');
                    if (!list.ContainsKey(data[0]))
                    {
                        list.Add(data[0], data[1]);
                    }
                }
            }

            return list;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return new Dictionary<string, string>();
        }
    }

    void deleteDownloadedFileList()
    {
        string localPath = string.Format("{0}download.txt", BundleConfig.localPathRoot);
        if (File.Exists(localPath))
        {
            File.Delete(localPath);
        }
    }

    #endregion

    #region 下载地址无法使用时删除Bundle从VersionOld
    /// <summary>
    /// 删除Bundle
    /// </summary>
    void deleteBundleFromVersion0()
    {
        // Only part 0's old list drives the deletion: each listed file is removed, then the list
        // itself, then the main manifest.
        string fileNameOld = string.Format(BundleConfig.resourceOldVersionFileName, (int)BundlePart.BundlePart0);
        string localPathOld = BundleConfig.localPathRoot + fileNameOld;
        if (!File.Exists(localPathOld))
        {
            return;
        }

        UpDateConfigData oldData = readVersionConfig(localPathOld);

        List<string> keyList = new List<string>(oldData.filelist.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            string localPath = BundleConfig.localPathRoot + keyList[i];
            if (File.Exists(localPath))
            {
                File.Delete(localPath);
            }
        }
        File.Delete(localPathOld);

        string mainManifest = string.Format("{0}{1}", BundleConfig.localPathRoot, BundleConfig.mainManifestFile);
        if (File.Exists(mainManifest))
        {
            File.Delete(mainManifest);
        }
    }
    #endregion

    #region 检测其他部分

    /// <summary>
    /// 检测其他部分是否存在
    /// </summary>
    /// <param name="part">检测部分</param>
    /// <returns></returns>
    public bool checkOtherPartExists(BundlePart part)
    {
        // A part counts as present when its old version list exists, even if that file is empty.
        string fileNameOld = string.Format(BundleConfig.resourceOldVersionFileName, (int)part);
        string localPathOld = BundleConfig.localPathRoot + fileNameOld;
        if (File.Exists(localPathOld))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 生成其他部分
    /// </summary>
    /// <param name="part"></param>
    public void createOtherPartVersion(BundlePart part)
    {
        // Creates an empty old list for a part that has none, so a later DownLoadVersion requests
        // that part's new list.
        if (checkOtherPartExists(part))
        {
            return;
        }

        string fileNameOld = string.Format(BundleConfig.resourceOldVersionFileName, (int)part);
        string localPathOld = BundleConfig.localPathRoot + fileNameOld;

        if (!Directory.Exists(BundleConfig.localPathRoot))
        {
            Directory.CreateDirectory(BundleConfig.localPathRoot);
        }
        var file = new FileStream(localPathOld, FileMode.Create);
        file.Close();
        file.Dispose();
    }
    #endregion

    #region 处理ZIP文件
    private void startUnzipWithZip(string fileName)
    {
        // An empty name is treated as immediate success and goes straight to the finish handler.
        if (string.IsNullOrEmpty(fileName))
        {
            UnzipFileCount = 0;
            unZipZipFinish(true,string.Empty);
            return;
        }
        // Removed before starting, so UnzipFileName.Count no longer includes the running archive;
        // the progress formula in Update depends on this.
        UnzipFileName.Remove(fileName);
        UnzipProgressValue = 0;
        // ZipHelper holds one static finish hook, so it is set again before each archive.
        ZipHelper.m_finishUnzip = unZipZipFinish;
        ZipHelper.DecompressionAsyn(BundleConfig.localDownloadPathRoot + fileName, BundleConfig.localPathRoot, showUnzipProgress);
    }

    void unZipZipFinish(bool isSucess,string _errorMsg)
    {
        // A successful archive chains to the next one; StartGame runs only after the last archive
        // succeeds.
        if (isSucess && UnzipFileName.Count > 0)
        {
            startUnzipWithZip(UnzipFileName[0]);
            return;
        }
        UnzipFileCount = 0;

        if (isSucess)
        {
            StartGame();
        }
        else
        {
            // On failure the download folder is kept, and Update reports the error through
            // DownLoadFailedCallBack.
            errorMsg = _errorMsg;
            DownLoadStating = DownLoadState.failed;
            return;
        }

        // After success, the whole download folder, including the extracted archives, is deleted
        // recursively.
        if (Directory.Exists(BundleConfig.localDownloadPathRoot))
        {
            Directory.Delete(BundleConfig.localDownloadPathRoot, true);
        }
    }

    void showUnzipProgress(float val)
    {
        // Fraction for the current archive, read as 0 to 1 by the extraction formula in Update and
        // reset to 0 for each new archive.
        UnzipProgressValue = val;
    }
    #endregion

    #region 删除本地多余的文件

    /// <summary>
    /// 删除老文件
    /// </summary>
    /// <param name="targetPath"></param>
    private void deleteOldFile( string targetPath, List<string> list)
    {
        // Walks every subfolder recursively; only files ending in ".data" can be deleted.
        if (!Directory.Exists(targetPath))
            return;
        string[] files = Directory.GetFiles(targetPath);
        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i].Replace(@"\", "/");
            // Backslashes are made forward slashes and localPathRoot is removed to get a
            // lowercased relative name. Example: "root/ui/a.data" becomes "ui/a.data" and is kept
            // only if a new list names it.
            if (file.EndsWith(".data") && !list.Contains(file.Replace(BundleConfig.localPathRoot, string.Empty).ToLower()))
            {
                File.Delete(file);
            }
        }
        string[] dirs = Directory.GetDirectories(targetPath);
        for (int i = 0; i < dirs.Length; i++)
        {
            deleteOldFile(dirs[i].Replace(@"\", "/"), list);
        }
    }
    #endregion


}



/// <summary>
/// One shared instance; its dictionary is filled from VersionCheckManage's version text on the
/// first lookup that finds it empty.
/// </summary>
public class VersionHelper
{

    public static VersionHelper Instance = new VersionHelper();
    private string applicationVersion;
    private Dictionary<string, string> versionDictory = new Dictionary<string, string>();

    public VersionHelper()
    {
        applicationVersion = Application.version;
        versionDictory.Clear();
    }

    public void init(string versionText)
    {
        // Each line has its carriage return removed and is split on '='. Lines without '=' are
        // skipped, only the first two pieces are kept, and a repeated key makes Add throw.
        string[] dataArr = versionText.Split('\n');
        for (int i = 0; i < dataArr.Length; i++)
        {
            string[] tdata = dataArr[i].Replace("\r", string.Empty).Split('=');
            if (tdata.Length < 2)
            {
                continue;
            }
            versionDictory.Add(tdata[0].Trim(), tdata[1].Trim());
        }
    }

    /// <summary>
    /// Falls back to Application.version, read when the instance was constructed, if the text has
    /// no AppVersion.
    /// </summary>
    public string AppVersion
    {
        get
        {
            string temp = getValue("AppVersion");
            if (string.IsNullOrEmpty(temp))
            {
                return applicationVersion;
            }

            return temp;
        }
    }

    /// <summary>
    /// Joins the first three dot-separated parts without separators: "1.2.10" gives 1210 and
    /// "1.12.0" gives 1120. It returns 0 when the key is absent, and throws on fewer than three
    /// parts.
    /// </summary>
    public int AppVersionInt
    {
        get
        {
            string temp = getValue("AppVersion");
            if (string.IsNullOrEmpty(temp))
            {
                return 0;
            }
            string[] verNur = temp.Split('.');

            temp = string.Format("{0}{1}{2}", verNur[0], verNur[1], verNur[2]);
            return int.Parse(temp);
        }
    }


    public string ResVersion
    {
        get
        {
            return getValue("ResVersion");
        }
    }

    /// <summary>
    /// Returns an empty string for a missing key, and also when VersionCheckManage.Instance is null
    /// and nothing was loaded.
    /// </summary>
    string getValue(string key)
    {
        string val = string.Empty;

        if (versionDictory.Count == 0 && VersionCheckManage.Instance != null)
        {
            init(VersionCheckManage.Instance.m_versionText.text);
        }
        if (versionDictory.TryGetValue(key, out val))
        {
            return val;
        }

        return string.Empty;
    }

    /// <summary>
    /// Build number for iPhone or Android
    /// </summary>
    public int versionCode
    {
        // int.Parse and the bool.Parse calls below throw FormatException when the key is absent,
        // since the lookup then gives an empty string.
        get
        {
            return int.Parse(getValue("VersionCode"));
        }
    }

    public bool checkObb
    {
        get
        {
            return bool.Parse(getValue("checkObb"));
        }
    }

    public bool checkSplashAnim
    {
        get
        {
            return bool.Parse(getValue("splashAnim"));
        }
    }

    public bool checkVersionList
    {
        get
        {
            return bool.Parse(getValue("checkVersionList"));
        }
    }

    public bool checkVersionListSucess
    {
        get
        {
            return bool.Parse(getValue("checkVersionListSucess"));
        }
    }

    public bool googleDownLoadObb
    {
        get
        {
            return bool.Parse(getValue("googleDownLoadObb"));
        }
    }
}
