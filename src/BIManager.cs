/*
 * Collects analytics events and posts each one as a form to a collection endpoint. Callers pass
 * BiAction objects to DoAction, which queues them and, once GlobalData.Country is non-empty,
 * flushes the whole queue through PostCacheActions. Each event then becomes a SendPost coroutine
 * hosted by UIManager.Instance. DoActionNow skips the queue and the retries and starts a single
 * request at once. Both paths build the same form fields from GlobalData, DeviceManager and
 * VersionHelper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bi 核心逻辑
/// </summary>
public class BIManager : Singleton<BIManager>
{
    /// <summary>
    /// 发送地址
    /// </summary>
    static string _url =  "http://bi-collect.example/client/loading";

    /// <summary>
    /// Events waiting for a country. DoAction fills it and only PostCacheActions empties it.
    /// </summary>
    private List<BiAction> m_ActioinPool = new List<BiAction>();

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    public void DoAction(BiAction action)
    {
        m_ActioinPool.Add(action);
        // With no country yet, the event stays queued. Everything recorded before the country is
        // known goes out later, in order, on the next DoAction call or an explicit
        // PostCacheActions call.
        if (GlobalData.Country == string.Empty)
        {
            return;
        }
        PostCacheActions();
    }

    public void PostCacheActions()
    {
        if (m_ActioinPool.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_ActioinPool.Count; ++i)
        {
            BiAction item = m_ActioinPool[i];
            {
                // Calls the string overload, which only starts a coroutine per event. Sends are
                // not awaited, so the queue is cleared as soon as all of them have been started.
                DoAction(item.ActionType.ToString(), item.ToJson());
            }
        }
        m_ActioinPool.Clear();
    }
    /// <summary>
    /// 统计
    /// </summary>
    public void DoAction(string step, string ext)
    {
        UIManager.Instance.DoCoroutine(SendPost(step, ext, 0));
    }
    /// <summary>
    /// send events to bi server
    /// </summary>
    IEnumerator SendPost(string step, string ext, int nTimes)
    {
        WWWForm wform = new WWWForm();
        if (GlobalData.m_userInfo != null)
        {
            // uid is left out of the form when no user info is loaded.
            wform.AddField("uid", GlobalData.m_userInfo.userID.ToString());
        }
        string country = GlobalData.Country;
        wform.AddField("country", country);
        wform.AddField("deviceId", GlobalData.DeviceID);
        wform.AddField("ip", Singleton<DeviceManager>.GetInstance().GetIp());
        wform.AddField("version", VersionHelper.Instance.AppVersion);
        wform.AddField("platform", getPlatform());
        wform.AddField("step", step);
        wform.AddField("connection", GlobalData.RoleData.ServerLine);
        wform.AddField("gaid", GlobalData.GaidID);
        wform.AddField("costtime", 0);
        wform.AddField("prod", 10);
        wform.AddField("ext", ext);

        UnityEngine.WWW postData = new UnityEngine.WWW(_url, wform);

        yield return postData;
        // nTimes counts retries. The first call passes 0, and each failure resends with nTimes+1
        // while nTimes is below 5. One event therefore gets at most six attempts, nTimes 0 through
        // 5. The error is logged after the retry has been started.
        if (postData.error != null && nTimes < 5)
        {

            UIManager.Instance.DoCoroutine(SendPost(step, ext, ++nTimes));
            UnityEngine.Debug.Log(postData.error);
        }
    }

    /// <summary>
    /// 立即发送统计
    /// </summary>
    public static void DoActionNow(BiAction action)
    {
        WWWForm wform = new WWWForm();
        if (GlobalData.m_userInfo != null)
        {
            wform.AddField("uid", GlobalData.m_userInfo.userID.ToString());
        }
        string country = GlobalData.Country;
        wform.AddField("country", country);
        wform.AddField("ip", Singleton<DeviceManager>.GetInstance().GetIp());
        wform.AddField("deviceId", GlobalData.DeviceID);
        wform.AddField("version", VersionHelper.Instance.AppVersion);
        wform.AddField("platform", getPlatform());
        wform.AddField("step", action.ActionType.ToString());
        wform.AddField("connection", GlobalData.RoleData.ServerLine);
        wform.AddField("gaid", GlobalData.GaidID);
        wform.AddField("costtime", 0);
        wform.AddField("prod", 10);
        wform.AddField("ext", action.ToJson());
        // The request is started but never yielded on, so its result is not checked and a failure
        // is not retried.
        UnityEngine.WWW postData = new UnityEngine.WWW(_url, wform);
    }
    /// <summary>
    /// 判断平台
    /// </summary>
    public static string getPlatform()
    {
        string ret = Application.platform.ToString() + "-beta";
        ret = Application.platform.ToString();

        return ret;
    }
}
