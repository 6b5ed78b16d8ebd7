/*
 * Schedules Android notifications through a Java adapter class and keeps a per-message cache of
 * pending once-off notifications. localNotify adds or replaces an entry, recomputes each delay
 * against server time, drops expired ones, sorts by end time and keeps at most 40. It then stores
 * the list as JSON in PlayerPrefs under the user id and passes it to the adapter. initPushSDK must
 * run first, since it creates the adapter handle. InitLocalCache reloads the cache for the current
 * user, and pushQueueMessage turns queue updates into schedule or cancel calls.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 推送sdk工具类,
/// 推送任务最大个数40
/// </summary>
public class PushSdkUtil
{

    /// <summary>
    /// Stays null until initPushSDK, so localNotify and localNotifyEveryDay throw a
    /// NullReferenceException if called earlier.
    /// </summary>
    static AndroidJavaClass m_PushJavaClass;
    const int MAX = 40;

    /// <summary>
    /// Keyed by msgId, which is also stored as pushType. Expired entries stay here; localNotify
    /// only leaves them out of the list it sends.
    /// </summary>
    static Dictionary<string, PushData> m_LocalPushCache = new Dictionary<string, PushData>();

    /// <summary>
    /// Set by initPushSDK; it is empty when the Java token call fails.
    /// </summary>
    public static string token = string.Empty;

    /// <summary>
    /// 本地缓存每个角色的数据
    /// </summary>
    const string PUSH_LOCAL_CACHE = "push_local_cache"; 
    
    public static void initPushSDK()
    {
        Debug.Log("push sdk util start init push sdk");
        Debug.Log("push sdk util start init push sdk 2");
        m_PushJavaClass = new AndroidJavaClass("com.zalvevex.hcg.adapter.PushServiceAdapter");
        m_PushJavaClass.CallStatic("initialize");
        Debug.Log("push sdk util start init push sdk 3");
        Debug.Log("push sdk util end init push sdk ");
        // getToken logs and swallows its own exceptions, but the AndroidJavaClass construction
        // above can still throw out of this method.
        token = getToken();
    }

    /// <summary>
    /// Opens a separate Java class on each call and disposes it through using. Any exception yields
    /// an empty string.
    /// </summary>
    public static string getToken()
    {
        try
        {
            Debug.Log("get token1:");
            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.firebase.AndroidPushSdkUtil"))
            {
                string result = pluginClass.CallStatic<string>("getToken");
                Debug.Log("get token2:" + result);
                return result;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("error in push :" + e.ToString());
        }
        return string.Empty;
    }

    /// <summary>
    /// 本地通知：每天的某个时间点
    /// </summary>
    public static void localNotifyEveryDay(string message, string type, long time)
    {
        // Passed straight to Java and not recorded in m_LocalPushCache, so it is neither capped,
        // persisted nor restored.
        m_PushJavaClass.CallStatic("initLocalNotifyEveryDayCycleSet", message, type, time);
    }

    public static void cancelLocalNotify(string msgId)
    {
        if (m_LocalPushCache.ContainsKey(msgId))
        {
            m_LocalPushCache.Remove(msgId);
        }

        // Time 0 adds nothing but resends the remaining cached set, now without msgId.
        localNotify(msgId, string.Empty, 0);
    }

    /// <param name="msgId">本地唯一消息Id</param>
    public static void localNotify(string msgId, string message, long time)
    {
        List<PushData> lstCache = new List<PushData>();
        // With time <= 0 no entry is added, and the call only resubmits the current cache.
        if (time > 0)
        {
            PushData data = new PushData();
            data.message = message;
            data.pushType = msgId;
            data.delaySecond = time;
            // DateTime ticks are 100 ns: 100 s adds 1e9 ticks.
            data.triggerTime = System.DateTime.Now.Ticks + time * System.TimeSpan.TicksPerSecond;
            // This absolute server-time second, not triggerTime, drives filtering and sorting, and
            // it is the value InitLocalCache restores.
            data.endTime = GlobalData.GetServerTimeSecond() + time;

            // Reusing a msgId replaces the earlier schedule instead of adding a second
            // notification.
            if (m_LocalPushCache.ContainsKey(msgId))
            {
                m_LocalPushCache[msgId] = data;
            }
            else
            {
                m_LocalPushCache.Add(msgId, data);
            }
            
        }
        foreach (PushData data in m_LocalPushCache.Values)
        {
            // Delays are recomputed for every entry. For example, endTime 1000 and now 940 give a
            // delay of 60. An entry with endTime <= now is skipped.
            long endSecond = data.endTime;
            long nowSecond = GlobalData.GetServerTimeSecond();
            if (endSecond > nowSecond)
            {
                data.delaySecond = endSecond - nowSecond;
                lstCache.Add(data);
            }
        }

        //排序
        lstCache.Sort(delegate(PushData a, PushData b)
        {
            // Ascending endTime; equal end times compare as 0.
            if (a.endTime < b.endTime)
            {
                return -1;
            }
            else if (a.endTime > b.endTime)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        });

        //判断个数
        if (lstCache.Count > MAX)
        {
            // The list is sorted earliest first, so trimming from the end keeps the 40 soonest.
            while (lstCache.Count > MAX)
            {
                lstCache.RemoveAt(lstCache.Count - 1);
            }
        }
       
		Debug.Log("list size:"+m_LocalPushCache.Count);

        // If nothing is pending, an empty string is both stored and passed to the adapter.
        string data_Content = string.Empty;
        //序列化
        if (lstCache.Count > 0)
        {
            data_Content = JsonParser.ConverList2Json(lstCache);
        }

        //保存
        UpdateLocalCache(data_Content);

        m_PushJavaClass.CallStatic("initLocalNotifyOnceSet", data_Content);
    }


    static void UpdateLocalCache(string pushData)
    {
        // With no user info nothing is saved. The key prefix keeps each user's list separate.
        if (GlobalData.m_userInfo != null)
        {
            string key = GlobalData.m_userInfo.userID.ToString() + "_" + PUSH_LOCAL_CACHE ;
            PlayerPrefs.SetString(key, pushData);
        }
    }


    /// <summary>
    /// 初始化本地推送缓存
    /// </summary>
    public static void InitLocalCache()
    {
        // Unlike UpdateLocalCache, this dereferences m_userInfo without a null check, so a user
        // must be set first.
        m_LocalPushCache.Clear();

        string key = GlobalData.m_userInfo.userID.ToString() + "_" + PUSH_LOCAL_CACHE ;
        string pushData = PlayerPrefs.GetString(key);
        if (pushData != string.Empty)
        {
            var cacheArr = com.adjust.sdk.JSONNode.Parse(pushData).AsArray;
            for (int i = 0; i < cacheArr.Count; i++)
            {
                var cacheNode = cacheArr[i];
                var messageNode = cacheNode["message"];
                var typeNode = cacheNode["pushType"];
                // long.Parse throws if endTime is missing or not numeric. delaySecond is not
                // restored; the next localNotify recomputes it.
                var endTime = long.Parse(cacheNode["endTime"]);

                PushData data = new PushData();
                data.message = messageNode; 
                data.pushType = typeNode;
                data.endTime = endTime;
                // Add throws on a duplicate pushType. Lists saved by localNotify come from this
                // dictionary, so their keys are unique.
                m_LocalPushCache.Add(typeNode, data);
            }
        }
    }

    /// <summary>
    ///  家具、研究、战争沙盘等通知走这个方法
    /// </summary>
    public static void pushQueueMessage(Network.TcpServerGameCmds command, object data)
    {
        // Other commands are ignored.
        if (command == Network.TcpServerGameCmds.QUEUE_INFO)
        {
            response.UserQueue queueInfo = data as response.UserQueue;
            // Types not matched below keep this default key.
            string messageKey = "pn_001";

            // An itemId of 0 returns before anything is scheduled or cancelled.
            if (queueInfo.itemId == 0)
            {
                return;
            }
            if (queueInfo.type == (int)PROCESS_TYPE.PROCESS_TYPE_UpgradeBuilding)
            {
                BuildingState state = CBuildingManage.GetBuildState(queueInfo);
                // A deleted building's queue returns without cancelling its notification.
                if (state == BuildingState.BuildingState_Delete)
                {
                    return;
                }
                messageKey = "pn_001";
            }
            else if (queueInfo.type == (int)PROCESS_TYPE.PROCESS_TYPE_Science)
            {
                messageKey = "pn_002";
            }
            else if (queueInfo.type == (int)PROCESS_TYPE.PROCESS_TYPE_Army_Training)
            {
                messageKey = "pn_003";
            }
            else if (queueInfo.type == (int)PROCESS_TYPE.PROCESS_TYPE_Trap_Building)
            {
                messageKey = "pn_004";
            }
            else if (queueInfo.type == (int)PROCESS_TYPE.PROCESS_TYPE_Equip)
            {
                messageKey = "pn_005";
            }

            // Seconds left until finishTime. For example, 300.7 s becomes a 300 s delay after the
            // long cast below.
            double time = (TimeUtil.ConverIntToDateTime(queueInfo.finishTime) - GlobalData.GetServerDateTime()).TotalSeconds;
			// A finished or cancelled queue forces the cancel branch whatever time remains.
			if (queueInfo.pushState == (int)QuePushState.FINISH || queueInfo.pushState == (int)QuePushState.CANCEL) {
				time = 0;
            }
            // The itemId doubles as msgId, so each queue item owns one notification slot.
            string itemId = queueInfo.itemId.ToString();
            if (time > 0)
            {
                string message = LanguageString.String(messageKey);
                localNotify(itemId, message, (long)time);
            }
            else
            {
                cancelLocalNotify(itemId);
            }
        }
    }
}
