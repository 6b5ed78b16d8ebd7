/*
 * Runs the startup sequence: it fetches a server list config, decides whether the installed client
 * must be replaced, makes sure the Android expansion (obb) file is present, downloads resource
 * bundle parts, then loads the scene and logs in. Start either launches the CheckVersion coroutine
 * or goes straight to NotCheckVersion; after the config parses, CheckClientVersion,
 * checkObb/downLoadObb and CheckResourcesVersion choose the next step. Download events come back
 * through handlers that initSdk subscribes once, and these drive retries, part chaining and the
 * progress UI. InitGameData and InitGame each run at most once, and LoadScene leads to OnLogin.
 * Shared fields such as updateFinish, updateFinishState and downLoadError let the coroutines and
 * callbacks coordinate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

public class VersionCheckManage : MonoBehaviour 
{
    /// <summary>
    /// Release list location by host name, plus an IP-based copy of the same path; CheckVersion
    /// passes both to getServerList, which requests them side by side.
    /// </summary>
    public static string releaseServerListAddress = "http://cdn.game.example/zwcdn/serverListConfig.xml";
    public static string releaseServerListIp = "http://203.0.113.10/zwcdn/serverListConfig.xml";

    public static string debugServerListAddress = "http://10.1.10.93/lm/serverListConfig.xml";
    public static string testServerListAddress = "http://10.1.10.93/lm/serverListConfig.xml";

    public GameObject viewLogin;
    public GameObject dontDestory;
    /// <summary>
    /// UI target for every message box, progress slider and tip that this class shows; Retry and
    /// Close buttons call back into this class through it.
    /// </summary>
    public ViewVersion versionScript;
    public TextAsset m_versionText;
    public AudioListener audioListener;
    public AudioSource audioSource;

    /// <summary>
    /// When true, Awake turns on Application.runInBackground.
    /// </summary>
    public bool isRunBack = true;

    public int targetFrameRate = 30;

    /// <summary>
    /// Set by the first Awake and cleared in OnDestroy.
    /// </summary>
    public static VersionCheckManage Instance;
    /// <summary>
    /// Invoked with the finished part once a bundle part has downloaded, after its finish flag is
    /// set.
    /// </summary>
    public UpdateResourceDelegate OnDownLoadCallBack;
    [SerializeField]
    UpdateResourcesManager resources = new UpdateResourcesManager();
    /// <summary>
    /// Gates LateUpdate, so resources.Update is pumped only while an obb or bundle download is
    /// active.
    /// </summary>
    bool isUpdateResources = false;

    float displayProgress = 0;

    bool isCheckingVersion = true;

    /// <summary>
    /// OnLoginStart waits on this flag; it becomes true once part 0 has finished or resource
    /// checking is skipped.
    /// </summary>
    bool updateFinish = false;

    /// <summary>
    /// Guards InitGameData and InitGame so the scene load and game init run once, even though
    /// several paths reach them.
    /// </summary>
    bool isInitDefault = false;
    bool isInitGame = false;

    bool isConnectCND = false;

    int loadCount = 0;
    /// <summary>
    /// Failed list fetches in a row, sent with the FAILEDGETVERSION event; reset after a config is
    /// parsed.
    /// </summary>
    int failedGetVersion = 0;
    int failedDownload = 0;
    /// <summary>
    /// Set after any obb or bundle failure; from then on downLoadObb and getdownloadurl pick the
    /// IP-based download addresses.
    /// </summary>
    bool downLoadError = false;
    /// <summary>
    /// Value reported by the activity's hasMainOBB; -1 makes downLoadObb log a missing SD card
    /// permission message.
    /// </summary>
    long haveObb = 0;
    string packageName;
    string versionCode;

    /// <summary>
    /// Only the first instance registers itself and initialises VersionHelper and the device id;
    /// the rest of Awake runs for every instance.
    /// </summary>
    void Awake()
    {
        

        if (Instance == null)
        {
            Instance = this;
            VersionHelper.Instance.init(m_versionText.text);
            GlobalData.InitDeviceId();
        }
        // Turns off Unity's default logger from here on, so the Debug.Log calls that follow are
        // suppressed.
        Debug.logger.logEnabled = false;

        Application.targetFrameRate = targetFrameRate;

        if (isRunBack)
        {
            Application.runInBackground = true;
        }

       
        // One flag per bundle part, read by getUpdateState; all start false and become true when a
        // part finishes or checking is skipped.
        updateFinishState = new bool[(int)BundlePart.BundlePartCount];
        for (int i =0;i < (int)BundlePart.BundlePartCount;i++)
        {
            updateFinishState[i] = false;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(BundleLoader.readVersionText());
        Singleton<BIManager>.instance.DoAction(new GAMESTART());
        Debug.Log("end time:"+DateTime.Now);

        // Asks the Android activity whether it plays a splash animation; the audio components are
        // enabled here only when it reports none.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            bool hasSplashAnim = jc.CallStatic<bool>("getSplashAnimFlag", new object[0]);
            if (!hasSplashAnim)
            {
                StartBackMusic();
            }
        }
    }

    public void StartBackMusic()
    {
        audioListener.enabled = true;
        audioSource.enabled = true;
    }


    private void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// The splash close runs alongside the version check; when the version helper says not to check
    /// the list, resources are marked done and the game data starts loading at once.
    /// </summary>
    void Start()
    {
        

        StartCoroutine(StartCloseSplash());

        if(VersionHelper.Instance.checkVersionList )
        {
            StartCoroutine(CheckVersion());
        }else
        {
            NotCheckVersion();
        }       
        displayProgress = 0f;
    }

    /// <summary>
    /// The Android activity decides whether the obb matters at all; if it doesn't, bundle resources
    /// are checked directly.
    /// </summary>
    void checkObb()
    {
        bool needCheckObb = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            needCheckObb = jc.CallStatic<bool>("getCheckObbFlag", new object[0]);
        }

        if (!needCheckObb)
        {
            CheckResourcesVersion();
            return;
        }

        
        downLoadObb();
    }

    /// <summary>
    /// Decides whether the obb has to be downloaded, using two stored prefs. Example: on first run
    /// appObbVersion is 0 and AppVersionInt is 5, so 5 is stored; if checkObbHave succeeds, obbIsOk
    /// becomes 1 and resources are checked, otherwise part 0 downloads the obb. On a later run with
    /// version 5 still stored, the obb downloads again if obbIsOk is 0 or the file check fails.
    /// </summary>
    void downLoadObb()
    {
        // After any earlier failure, downLoadError switches this to the IP-based obb address.
        UpdateResourcesManager.downLoadUrl = downLoadError ? GlobalData.m_serverListConfig.ObbDownLoadAddressIp : GlobalData.m_serverListConfig.ObbDownLoadAddress;

        // For example, versionCode 12 and package "a.b" give "main.12.a.b.obb".
        string fileName = string.Format("main.{0}.{1}.obb", VersionHelper.Instance.versionCode, packageName);


        int appVersion = PlayerPrefs.GetInt("appObbVersion", 0);

        int obbIsOk = PlayerPrefs.GetInt("obbIsOk", 0);

        // The check reads a file from streamingAssetsPath; only a successful read counts as having
        // the file.
        bool haveFile = checkObbHave();
        DebugConsole.sendmsgServer("Obb exist = " + haveObb + ";Obb unity checking = " + haveFile);
        if (appVersion != VersionHelper.Instance.AppVersionInt)
        {
            PlayerPrefs.SetInt("appObbVersion", VersionHelper.Instance.AppVersionInt);

            if (haveFile)
            {
                PlayerPrefs.SetInt("obbIsOk", 1);
                CheckResourcesVersion();

            }
            else
            {
                PlayerPrefs.SetInt("obbIsOk", 0);
                Singleton<BIManager>.GetInstance().DoAction(new STARTDOWNLOADOBB());
                if (haveObb == -1)
                {
                    DebugConsole.sendmsgServer("No SD card permission");

                }
                // Turning this on lets LateUpdate drive the download, and clearing updateFinish
                // keeps OnLoginStart waiting.
                isUpdateResources = true;
                updateFinish = false;
                DebugConsole.sendmsgServer("Start download obb!");
                resources.StartDownload(BundlePart.BundlePart0, fileName);
                versionScript.initPart0();
            }
        }
        else
        {           
            if (obbIsOk == 0||!haveFile)
            {
                PlayerPrefs.SetInt("obbIsOk", 0);
                Singleton<BIManager>.GetInstance().DoAction(new STARTDOWNLOADOBB());
                if (haveObb == -1)
                {
                    DebugConsole.sendmsgServer("No SD card permission");
                }
                isUpdateResources = true;
                updateFinish = false;
                resources.StartDownload(BundlePart.BundlePart0, fileName);
                versionScript.initPart0();
            }
            else
            {
                CheckResourcesVersion();
            }
        }
        
       
    }

    /// <summary>
    /// Its signature matches the callbacks that showMessage takes, so it can act as the Retry
    /// action; the arguments are ignored and the whole list fetch starts over.
    /// </summary>
    public void startCheckVersion(BundlePart part = BundlePart.BundlePart0, params string[] args)
    {
        StartCoroutine(CheckVersion());
    }


    /// <summary>
    /// Steps the download manager once per frame while a download is active.
    /// </summary>
    void LateUpdate()
    {        
        if (isUpdateResources)
        {
            resources.Update();            
        }
    }

    /// <summary>
    /// Starts the result poller, then sends one request per address each second for up to count
    /// rounds, each with a random query value. With count 3 the array holds 6 slots: round 0 fills
    /// 0 and 5, round 1 fills 1 and 4, round 2 fills 2 and 3. Rounds stop early once the poller has
    /// disposed this array.
    /// </summary>
    IEnumerator getServerList(string path, string ipPath, int count)
    {
        Singleton<BIManager>.GetInstance().DoAction(new STARTGETVERSION());
        if (!PlayerPrefs.HasKey("FirstStartGetVersion"))
        {
            PlayerPrefs.SetString("FirstStartGetVersion", "1");
            Singleton<BIManager>.GetInstance().DoAction(new FIRSTSTARTGETVERSION());
            Debug.Log("BILog----------------FirstStartVersion--------------------");
        }
        WWW[] wwwList = new WWW[count * 2];
        startGetServerList(wwwList);
        // endedServerList equals wwwList only after disposeServerList has run on this array.
        for(int i =0;i < count && endedServerList != wwwList;i++){
            string wwwPath = path + "?" + NGUITools.RandomRange(0, 100000);
            string wwwIpPath = ipPath + "?" + NGUITools.RandomRange(0, 100000);
            wwwList[i] = new WWW(wwwPath);
            wwwList[wwwList.Length - 1 - i] = new WWW(wwwIpPath);
            yield return new WaitForSeconds(1f);          
        }
       
    }

    private void startGetServerList(WWW[] wwwList)
    {
        StartCoroutine(checkServerListResult(wwwList));
    }

    /// <summary>
    /// Marks the array that has already been disposed, so getServerList sends no more requests into
    /// it.
    /// </summary>
    WWW[] endedServerList;
    private void disposeServerList(WWW[] wwwList)
    {
        endedServerList = wwwList;
        for (int i = 0; i < wwwList.Length; i++)
        {
            if (wwwList[i] != null)
                wwwList[i].Dispose();
        }
    }

    /// <summary>
    /// Seconds before the list fetch is abandoned; zero or less turns the limit off.
    /// </summary>
    private float timeout = 20;
    /// <summary>
    /// Polls every frame; the first request that completes without an error supplies the config
    /// text. It fails when the timeout passes or when every slot has completed with an error, which
    /// requires every slot to have been created.
    /// </summary>
    IEnumerator checkServerListResult(WWW[] wwwList)
    {
        long starttime = System.DateTime.Now.Ticks;

        int wwwLen = wwwList.Length;

        string result = string.Empty;
        int doneCount = 0;
        while (true)
        {

            if (timeout > 0)
            {
                // Integer division of ticks, so with timeout 20 the fetch gives up only once 21
                // whole seconds have passed.
                if ((System.DateTime.Now.Ticks - starttime) / TimeSpan.TicksPerSecond > timeout)
                {
                    disposeServerList(wwwList);
                    // If checkVersionListSucess is set, a failed fetch shows a retry prompt;
                    // otherwise the game continues without resource checking.
                    if (VersionHelper.Instance.checkVersionListSucess)
                    {
                        failedGetVersion++;
                        Singleton<BIManager>.GetInstance().DoAction(new FAILEDGETVERSION(failedGetVersion));
                        versionScript.showMessage(
                                "Oops! Error 1002. There is something wrong with the network! ",
                                "Retry", startCheckVersion);
                    }
                    else
                    {
                        NotCheckVersion();
                    }

                    yield break;
                }
            }


            // Recounted on every pass, because requests finish at different frames.
            doneCount = 0;
            for (int i = 0; i < wwwLen; i++)
            {
                if(wwwList[i] != null && wwwList[i].isDone)
                {
                    if (string.IsNullOrEmpty(wwwList[i].error))
                    {
                        result = wwwList[i].text;
                        break;
                    }else
                    {
                        doneCount++;
                    }
                }
            }
            if (!string.IsNullOrEmpty(result))
            {
                break;
            }else
            {
                Debug.Log(wwwLen + "------" + doneCount);
                // Only reachable when all slots exist and each one has completed with an error.
                if(wwwLen == doneCount)
                {
                    disposeServerList(wwwList);
                    if (VersionHelper.Instance.checkVersionListSucess)
                    {
                        failedGetVersion++;
                        Singleton<BIManager>.GetInstance().DoAction(new FAILEDGETVERSION(failedGetVersion));
                        versionScript.showMessage(
                                "Oops! Error 1002. There is something wrong with the network! ",
                                "Retry", startCheckVersion);
                    }
                    else
                    {
                        NotCheckVersion();
                    }

                    yield break;
                }
            }

            yield return null;
        }

        // Disposes the requests that are still pending once one has won.
        disposeServerList(wwwList);
        Singleton<BIManager>.GetInstance().DoAction(new ENDGETVERSION());
        if (!PlayerPrefs.HasKey("FirstEndVersion"))
        {
            PlayerPrefs.SetString("FirstEndVersion", "1");
            Singleton<BIManager>.GetInstance().DoAction(new FIRSTENDGETVERSION());
            Debug.Log("BILog----------------FirstEndVersion--------------------");
        }

        ViewLoadingMap.Instance.showBackGround(true, 1);
        // Fills haveObb, packageName and versionCode before the obb logic reads them.
        getPackageInfo(out haveObb, out packageName, out versionCode);
        GlobalData.m_serverListConfig = new ServerListConfigData();
        // If the text does not parse as a config, the whole fetch starts over.
        if (!GlobalData.m_serverListConfig.InitServerListConfigData(result))
        {
            startCheckVersion();
            yield break;
        }

        CheckClientVersion();
        failedGetVersion = 0;
    }

    /// <summary>
    /// Blocks the calling frame until the read completes; any read error counts as no obb.
    /// </summary>
    bool checkObbHave()
    {
        string wwwPath = Application.streamingAssetsPath + "/local/text_ar.ini";
        WWW www = new WWW(wwwPath);
        while (!www.isDone) ;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Obb read Error!");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Compares dotted versions field by field from the left. For app "1.2.3" and minimum "1.3.0",
    /// field 1 gives 3 &gt; 2, so an update is forced. For app "1.4.0" and minimum "1.3.9", field 1
    /// gives 3 &lt; 4, so the loop stops with no update. The loop runs over the app's field count
    /// and indexes the minimum the same way.
    /// </summary>
    void CheckClientVersion()
    {
        // Subscribes the download handlers before any download can start.
        initSdk();
        string[] appVersion = VersionHelper.Instance.AppVersion.Split('.');
        string[] newVersion = GlobalData.m_serverListConfig.minClientVersion.Split('.');
        bool mustUpdateClient = false;
        for (int i = 0; i < appVersion.Length; i++)
        {
            if (int.Parse(newVersion[i]) > int.Parse(appVersion[i]))
            {
                mustUpdateClient = true;
                break;
            }
            else if (int.Parse(newVersion[i]) < int.Parse(appVersion[i]))
            {
                break;
            }
        }

        if (mustUpdateClient)
        {
            // A forced update marks every part finished and offers only the client download, so
            // the resource flow stops here.
            versionScript.showMessage("Update new version!", "Update", resources.openDownLoad);
            for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
            {
                this.updateFinishState[i] = true;
            }
        }
        else
        {
            int savedAppVersion = PlayerPrefs.GetInt("appVersion", 0);
            // When the app version changes and obb checking is on, the whole local bundle folder
            // is deleted so that bundles from the old version are not reused.
            if (VersionHelper.Instance.checkObb &&  savedAppVersion != VersionHelper.Instance.AppVersionInt)
            {
                PlayerPrefs.SetInt("appVersion", VersionHelper.Instance.AppVersionInt);
                if (Directory.Exists(BundleConfig.localPathRoot))
                {
                    Directory.Delete(BundleConfig.localPathRoot, true);

                }
            }

            checkObb();

        }
    }

    /// <summary>
    /// Points downloads at the resource address, then branches on UpdateFlag: "1" enters without
    /// downloading, "2" and "3" both check resources and differ only in the first argument, and any
    /// other value skips checking.
    /// </summary>
    void CheckResourcesVersion()
    {
        UpdateResourcesManager.downLoadUrl = getdownloadurl();
        Singleton<BIManager>.GetInstance().DoAction(new DOWNLOADUPDATEFLAG(GlobalData.m_serverListConfig.UpdateFlag));
        switch (GlobalData.m_serverListConfig.UpdateFlag)
        {
            case "1":
                Singleton<BIManager>.GetInstance().DoAction(new ENTERGAMEWITHOUTDOWNLOAD("1"));
                CheckClientVersion(false, false);
                break;
            case "2":
                CheckClientVersion(true, true);
                break;
            case "3":
                CheckClientVersion(false, true);
                break;
            default:
                Singleton<BIManager>.GetInstance().DoAction(new ENTERGAMEWITHOUTDOWNLOAD(GlobalData.m_serverListConfig.UpdateFlag));
                NotCheckVersion();
                break;
        }
    }

    /// <summary>
    /// Marks every part done so that getUpdateState and OnLoginStart won't wait, then starts
    /// loading game data.
    /// </summary>
    void NotCheckVersion()
    {
        this.updateFinish = true;
        for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
        {
            this.updateFinishState[i] = true;
        }
        this.InitGameData();
    }

    /// <summary>
    /// When resources aren't checked, every part counts as done; otherwise a first-time login loads
    /// game data at once while part 0 downloads.
    /// </summary>
    void CheckClientVersion(bool isDownloadBackGround,bool isCheckResources = true)
    {
        this.isUpdateResources = true;
        if(!isCheckResources)
        {
            this.updateFinish = true;
            for (int i = 0; i < (int)BundlePart.BundlePartCount; i++)
            {
                this.updateFinishState[i] = true;
            }
            this.InitGameData();
            return;
        }
        if (SaveDataManager.IsFirstLogin())
        { 
            this.InitGameData();
        }
        StartDownLoadResource(BundlePart.BundlePart0);
    }

    bool isInitSdk = false;
    /// <summary>
    /// Guarded so that repeated checks after a Retry don't subscribe the same handlers twice.
    /// </summary>
    void initSdk()
    {
        if (isInitSdk)
        {
            return;
        }
        isInitSdk = true;
		resources.DownLoadFailedCallBack += failedCallback;
        resources.DownLoadProgressCallBack += progressCallBack;
		resources.DownLoadSucessCallBack += finishCallback;
        resources.StartDownloadCallBack += StartDownLoadBundleCallBack ;
        resources.DownLoadSpeedCallBack += downloadSpeedCallBack;
        resources.RestartDownLoadCallBack += StartDownLoadResource;
        resources.RestartObbDownLoadCallBack += StartObbDownLoadResource;
        resources.DownLoadObbFailedCallBack += ObbfailedCallback;
        resources.DownLoadObbSucessCallBack += ObbfinishCallback;
    }

    /// <summary>
    /// Its signature matches the download callbacks, so it also serves as the Retry action and the
    /// restart handler. Part 0 uses the full-screen progress UI and other parts use initPart.
    /// </summary>
    public void StartDownLoadResource(BundlePart part, params string[] args)
    {
        Singleton<BIManager>.GetInstance().DoAction(new STARTDOWNLOAD((int)part));
        UpdateResourcesManager.downLoadUrl = getdownloadurl();
        this.isUpdateResources = true;
        updateFinish = false;
        // The URL is refreshed first, so a retry after a failure uses the IP-based address.
        resources.StartDownload(part, null);
        if (!PlayerPrefs.HasKey("FirstStartDownLoad"))
        {
            PlayerPrefs.SetString("FirstStartDownLoad", "1");
            Singleton<BIManager>.GetInstance().DoAction(new FIRSTSTARTDOWNLOAD());
            Debug.Log("BILog----------------FirstStartDownLoad--------------------");
        }

        if (part == BundlePart.BundlePart0)
        {
            versionScript.initPart0();
        }
        else
        {
            versionScript.initPart(part);
        }
    }

    /// <summary>
    /// Restarts the obb path from the permission check, not from the list fetch.
    /// </summary>
    public void StartObbDownLoadResource(BundlePart part, params string[] args)
    {
        this.isUpdateResources = true;
        updateFinish = false;
        checkObb();
    }

    /// <summary>
    /// Sets downLoadError so the retry uses the IP-based obb address; a "Disk full." message in any
    /// argument shows the disk-space prompt instead of the network one.
    /// </summary>
    void ObbfailedCallback(BundlePart part, params string[] args)
    {
        downLoadError = true;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i].IndexOf("Disk full.") >= 0)
            {
                versionScript.showMessage(
                        "Oops! The disk space is insufficient, please clean up the disk and try again!"
                        , "Retry", StartObbDownLoadResource);

                return;
            }
        }

        versionScript.showMessage(
                "Oops! There is something wrong with the network!",
                "Retry", StartObbDownLoadResource);
    }

    /// <summary>
    /// Logs the file hash from the activity, records the obb as good and stops the download pump.
    /// When the activity then reports a main obb above zero, the player is asked to close and
    /// relaunch; no further step happens here otherwise.
    /// </summary>
    void ObbfinishCallback(BundlePart part, params string[] args)
    {

        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            string md5 = jc.CallStatic<string>("getFileMD5", new object[0]);
            DebugConsole.sendmsgServer("Obb md5 =" + md5);
        }
        Singleton<BIManager>.GetInstance().DoAction(new FINISHDOWNLOADOBB());
        PlayerPrefs.SetInt("obbIsOk", 1);
        failedDownload = 0;
        this.isUpdateResources = false;
        versionScript.showSlider(false);
        ViewVersion.instance.showProcessTips(false);

        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            long mainObb = jc.CallStatic<long>("hasMainOBB", new object[0]);
            if (mainObb > 0)
            {
                versionScript.showMessage("All data have been downloaded. Please click [Close] and manually restart the game.", "Close", restart);
            }

        }
    }

    /// <summary>
    /// Used as the Close action after the obb download; it only quits, and the player has to
    /// relaunch by hand.
    /// </summary>
    void restart(BundlePart part, params string[] args)
    {
        Application.Quit();
    }

    /// <summary>
    /// Counts each failure for the event. A "Disk full." argument shows a disk prompt; part 0 waits
    /// for the player to press Retry, and any other part retries straight away with no prompt.
    /// </summary>
    void failedCallback(BundlePart part, params string[] args)
    {        
        downLoadError = true;
        failedDownload++;
        Singleton<BIManager>.GetInstance().DoAction(new FAILEDDOWNLOAD(failedDownload, (int)part));
        for(int i =0;i < args.Length;i++)
        {
            Debug.Log(args[i]);
            if(args[i].IndexOf("Disk full.") >= 0)
            {
                versionScript.showMessage(
                        "Oops! The disk space is insufficient, please clean up the disk and try again!"
                        , "Retry", StartDownLoadResource);

                return;
            }
        }

        if (part == BundlePart.BundlePart0)
        {
            versionScript.showMessage(
                "Oops! There is something wrong with the network!",
                "Retry", StartDownLoadResource);
        }
        else
        {
            StartDownLoadResource(part);
        }
    }

    void progressCallBack(float value, string filename, string sizeTips, string downLoadSpeed)
    {
        versionScript.progressCallBack(value, filename, sizeTips, downLoadSpeed);
    }

    void downloadSpeedCallBack(string downLoadSpeed)
    {
        versionScript.updateSpeed(downLoadSpeed);
    }

    /// <summary>
    /// After part 0 the game data loads, and part 1 either starts downloading or is marked done if
    /// it already exists, before updateFinish and part 0's flag are set. For any other part the
    /// tables are reloaded before OnDownLoadCallBack fires.
    /// </summary>
    void finishCallback(BundlePart part, params string[] args)
    {
        failedDownload = 0;
        Singleton<BIManager>.GetInstance().DoAction(new FINISHDOWNLOAD((int)part));
        this.isUpdateResources = false;

        versionScript.showSlider(false);
        ViewVersion.instance.showProcessTips(false);

        if (part == BundlePart.BundlePart0)
        {
            versionScript.hidePanel();
            InitGameData();
            if (!resources.checkOtherPartExists(BundlePart.BundlePart1))
            {
                StartDownLoadResource(BundlePart.BundlePart1);
            }
            else
            {
                setUpdateState((int)BundlePart.BundlePart1);
            }
            updateFinish = true;
            setUpdateState((int)part);
            if (OnDownLoadCallBack != null)
            {
                OnDownLoadCallBack(part);
            }

        }else
        {
            versionScript.hidePanel();
            setUpdateState((int)part);
            StartCoroutine(LoadTableData.Instance.LoadAllTableCoroutine(() =>
            {

                if (OnDownLoadCallBack != null)
                {
                    OnDownLoadCallBack(part);
                }
            }))
            ;
        }

    }

    bool[] updateFinishState;
    /// <summary>
    /// Lets other code ask whether a part can be used yet.
    /// </summary>
    public bool getUpdateState(BundlePart part)
    {
        return updateFinishState[(int)part];
    }

    void setUpdateState(int index)
    {
        updateFinishState[index] = true;
    }

    /// <summary>
    /// The progress slider stays hidden on a first-time login.
    /// </summary>
    void StartDownLoadBundleCallBack()
    {
        versionScript.showCheckVersion(false);
        versionScript.showProcessTips(true);
        versionScript.showSlider(!SaveDataManager.IsFirstLogin());
    }

    /// <summary>
    /// If the main manifest isn't stored locally, it is fetched first and LoadScene runs as the
    /// callback; otherwise the scene loads at once.
    /// </summary>
    public void InitGameData()
    {
        if (isInitDefault)
        {
            return;
        }
        isInitDefault = true;

        if (!File.Exists(BundleConfig.localPathRoot + BundleConfig.mainManifestFile))
        {
            StartCoroutine(copySteamAssetToSDCard(LoadScene));
        }
        else
        {
            this.LoadScene();
        }
    }

    /// <summary>
    /// Waits until isCheckingVersion is false, then takes the same first-login branch as LoadScene.
    /// </summary>
    IEnumerator StartInitData()
    {
        while(isCheckingVersion)
        {
            yield return null;
        }

         if (SaveDataManager.IsFirstLogin())
        {
            ManagerScene.ChangeMapWhenLogin(false);
        }
        else
        {
            this.OnLogin();
        }
    }

    /// <summary>
    /// Returns an empty string when no config has been parsed, for example when Start skipped the
    /// list fetch.
    /// </summary>
    string getdownloadurl()
    {
        if(GlobalData.m_serverListConfig != null)
        {
            return downLoadError ? GlobalData.m_serverListConfig.ResourceDownLoadAddressIp : GlobalData.m_serverListConfig.ResourceDownLoadAddress;
        }

        return string.Empty;
    }

    /// <summary>
    /// Adds the bundle loader and points it at the current download address, then goes to the
    /// first-login map change or straight to login.
    /// </summary>
    public void LoadScene()
    {
        
        gameObject.AddComponent<BundleManager>();
        BundleManager.Instance.wwwPath = getdownloadurl();
        if (SaveDataManager.IsFirstLogin())
        {
            ManagerScene.ChangeMapWhenLogin(false);
        }
        else
        {
            this.OnLogin();
        }
    }

    /// <summary>
    /// Hides the version UI, then sets up the UI manager and game data once.
    /// </summary>
    public void InitGame()
    {
        if(isInitGame)
        {
            return;
        }
      
        versionScript.showCheckVersion(false);
        isInitGame = true;
        UIManager.Instance.InitCom();
        UIManager.Instance.LoadRoleBaseInfo();
        Game.Instance.InitGameData();
    }
    

    void CloseSplash()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            jc.CallStatic("destoryLoadingSplash", new object[0]);
        }
    }

    /// <summary>
    /// Shows the loading background and waits for the end of the frame before the native splash is
    /// removed.
    /// </summary>
    IEnumerator StartCloseSplash()
    {
        ViewLoadingMap.Instance.showBackGround(true, 1);
        yield return new WaitForEndOfFrame();
        CloseSplash();
    }
    
    /// <summary>
    /// Clears updateFinish and waits one frame before fetching the release list in 3 rounds.
    /// </summary>
    IEnumerator CheckVersion(BundlePart part = BundlePart.BundlePart0)
    {
        updateFinish = false;
        yield return null;

        StartCoroutine(getServerList(releaseServerListAddress ,releaseServerListIp, 3));
    }

    /// <summary>
    /// Downloads the main manifest from the current download address into localPathRoot, creating
    /// the folder if needed. On a request error nothing is written, but the callback still runs.
    /// </summary>
    public IEnumerator copySteamAssetToSDCard(CopyStreamResourceCallBack callBack)
    {
        string url = getdownloadurl();
        string wwwPath = url + BundleConfig.mainManifestFile;
        string fullPath = BundleConfig.localPathRoot + BundleConfig.mainManifestFile;
        Debug.LogError("wwwPath:" + wwwPath+"fullPath:"+ fullPath);
        WWW www = new WWW(wwwPath);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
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

        File.WriteAllBytes(fullPath, www.bytes);

        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Shows the loading background and slider only if updates are still running, then waits until
    /// updateFinish is set.
    /// </summary>
    public IEnumerator OnLoginStart()
    {
        if(!updateFinish)
        {
            ViewLoadingMap.Instance.showBackGround(true, 1);
            versionScript.showSlider(true);
        }

        while (!updateFinish)
        {
            yield return null;
        }

        this.OnLogin();
    }

    /// <summary>
    /// Stops every coroutine on this component before building the UI. After the tables load,
    /// DefaultUI is created; Anchor_BottomRight follows after 1 frame and Anchor_TopLeft after 2.
    /// ViewMarchQue then loads under the top-left anchor after 1 more frame, and its completion
    /// starts DefaultAllFinish.
    /// </summary>
    void OnLogin()
    {
        this.StopAllCoroutines();
        LoadGameObjectHandler loadGameCallBack = new LoadGameObjectHandler((GameObject obj) =>
        {
            GlobalData.AddChild(UIManager.Instance.transform, obj.transform, false, -1);
            obj.name = "Panels";
            StartCoroutine(loadDefaultChildUI("Anchor_BottomRight", obj.transform, 1));
            
            LoadGameObjectHandler topLeftCallBack = new LoadGameObjectHandler((GameObject topLeftObj) =>
            {
                StartCoroutine(loadDefaultChildUI("ViewMarchQue", topLeftObj.transform, 1,DefaultAllFinishCallBack));
            });
            StartCoroutine(loadDefaultChildUI("Anchor_TopLeft", obj.transform, 2, topLeftCallBack));
        });

        StartCoroutine(LoadTableData.Instance.LoadAllTableCoroutine(() =>
        {
            GlobalData.NewGameObject("DefaultUI", loadGameCallBack, true);
        }));     
    }

    /// <summary>
    /// Waits one frame after the last default UI piece, then initialises the game, the tutorial
    /// manager and the login.
    /// </summary>
    IEnumerator DefaultAllFinish()
    {
        yield return null;
        this.InitGame();
        UIManager.Instance.LoadTutorialManage();
        LoginManager.Instance.Login();
        Singleton<BIManager>.GetInstance().DoAction(new USERLOGINSTART());
    }

    void DefaultAllFinishCallBack(GameObject obj)
    {
        StartCoroutine(DefaultAllFinish());
    }

    /// <summary>
    /// Waits waitFrameCount frames (none for 0 or less). It then creates the object and keeps it
    /// inactive while it is reparented and renamed, so it activates under its new parent.
    /// </summary>
    IEnumerator loadDefaultChildUI(string objName, Transform parent,int waitFrameCount,LoadGameObjectHandler callBack = null)
    {
        while(waitFrameCount > 0)
        {
            yield return null;
            waitFrameCount--;
        }
        LoadGameObjectHandler loadGameCallBack = new LoadGameObjectHandler((GameObject obj) =>
        {
            obj.SetActive(false);
            GlobalData.AddChild(parent, obj.transform, false, -1);
            obj.name = objName;
            obj.SetActive(true);
            if(callBack != null)
            {
                callBack(obj);
            }
        });
        GlobalData.NewGameObject(objName, loadGameCallBack, true);
    }

    /// <summary>
    /// Reports the version code to the activity and reads back the obb state and the obb folder,
    /// which is stored in BundleConfig.localDownloadObbPath.
    /// </summary>
    void getPackageInfo(out long _haveObb, out string _packageName, out string _versioncode)
    {
        _haveObb = 0;
        _packageName = Application.bundleIdentifier;
        _versioncode = VersionHelper.Instance.versionCode.ToString();

        using (AndroidJavaClass jc = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            jc.CallStatic("setVersionCode", VersionHelper.Instance.versionCode);
            _haveObb = jc.CallStatic<long>("hasMainOBB", new object[0]);
            BundleConfig.localDownloadObbPath = jc.CallStatic<string>("getObbPath", new object[0]);
        }
    }

    /// <summary>
    /// Makes a synchronous HTTP GET with a random query value, a 5 s request timeout and a 2 s read
    /// timeout. It reads 1 KB chunks until Read returns 0 and decodes the bytes with
    /// Encoding.Default. Any exception releases the open objects and returns an empty string.
    /// </summary>
    private string getServiceList(string _baseUrl)
    {
        MemoryStream ms = new MemoryStream();
        string strResult = string.Empty;
        System.Random r = new System.Random();
        int randomQuery = r.Next(0, 100000);
        string _url = System.String.Format("{0}?{1}", _baseUrl, randomQuery);
        HttpWebRequest webRequest = null;
        Stream stream = null;
        HttpWebResponse response = null;
        // This raises the connection limit for the whole process, not just this request.
        ServicePointManager.DefaultConnectionLimit = 200;
        try
        {
            webRequest = (HttpWebRequest)HttpWebRequest.Create(_url);
            webRequest.KeepAlive = false;
            webRequest.Timeout = 5000;
            webRequest.ServicePoint.Expect100Continue = false;
            webRequest.Proxy = null;
            response = (HttpWebResponse)webRequest.GetResponse();
            stream = response.GetResponseStream();
            stream.ReadTimeout = 2000;
            byte[] tempBytes = new byte[1024];
            int CountBytes = Int32.MaxValue;
            while (CountBytes > 0)
            {
                CountBytes = stream.Read(tempBytes, 0, 1024);
                ms.Write(tempBytes, 0, CountBytes);
            }
            byte[] myData = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(myData, 0, myData.Length);
            strResult = System.Text.Encoding.Default.GetString(myData);
            ms.Close();
            ms.Dispose();
            ms = null;
            stream.Close();
            stream.Dispose();
            stream = null;
            webRequest.Abort();
            webRequest = null;
            response.Close();
            response = null;
            return strResult;

        }
        catch (System.Exception)
        {
            if (ms != null)
            {
                ms.Close();
                ms.Dispose();
                ms = null;
            }
            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
                stream = null;
            }
            if (webRequest != null)
            {
                webRequest.Abort();
                webRequest = null;
            }
            if (response != null)
            {
                response.Close();
                response = null;
            }
            return strResult;
        }
    }
}
