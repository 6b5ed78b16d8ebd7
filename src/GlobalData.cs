using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's global state, the clock shared by the views, and the making of UI objects.
/// </summary>
public class GlobalData
{
    /// <summary>
    /// The device's country (ISO code), its id and its advertising id; set by InitDeviceId.
    /// </summary>
    public static string Country = string.Empty;
    public static string DeviceID = string.Empty;
    public static string GaidID = string.Empty;

    /// <summary>
    /// The server-list config that the start fetched.
    /// </summary>
    public static ServerListConfigData m_serverListConfig;

    /// <summary>
    /// The logged-in user; null until the login.
    /// </summary>
    public static RPGUserInfo m_userInfo;

    public static RoleData RoleData = new RoleData();

    /// <summary>
    /// The server the player picked on the world map, when not the own one.
    /// </summary>
    public static int WantToServer;

    public static Resource Resource = new Resource();

    /// <summary>
    /// When set, spending gold asks no confirmation.
    /// </summary>
    public static bool DontPopSureOperationWithGold = false;

    /// <summary>
    /// The server's clock at the login reply, and the real time it came at; before the login the
    /// server clock is the device's.
    /// </summary>
    private static long m_serverTime;
    private static float m_serverTimeAt;

    /// <summary>
    /// Reads the device's id, advertising id and country; a device that gives no country counts
    /// as "UN".
    /// </summary>
    public static void InitDeviceId()
    {
        DeviceID = SystemInfo.deviceUniqueIdentifier;
        using (AndroidJavaClass activity = new AndroidJavaClass("com.Ralrera.lmchat.MainActivity"))
        {
            GaidID = activity.CallStatic<string>("GetGaid") ?? string.Empty;
            Country = activity.CallStatic<string>("GetNationIso");
        }
        if (string.IsNullOrEmpty(Country))
        {
            Country = "UN";
        }
    }

    /// <summary>
    /// The device's clock in Unix seconds.
    /// </summary>
    public static long GetLocalTimeSecond()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static void SetServerTime(long serverTime)
    {
        m_serverTime = serverTime;
        m_serverTimeAt = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Server time in Unix seconds: the login's server time plus the real seconds since.
    /// </summary>
    public static long GetServerTimeSecond()
    {
        if (m_serverTime == 0)
        {
            return GetLocalTimeSecond();
        }
        return m_serverTime + (long)(Time.realtimeSinceStartup - m_serverTimeAt);
    }

    public static DateTime GetServerDateTime()
    {
        return TimeUtil.ConverIntToDateTime(GetServerTimeSecond());
    }

    /// <summary>
    /// Seconds of a queue that can be sped up for free: the data_config value "free_time".
    /// </summary>
    public static int GetFreeTime()
    {
        DataConfigData data = TableTool.GetTableDataRow<DataConfigData>("free_time");
        int freeTime = 0;
        if (data != null)
        {
            int.TryParse(data.value, out freeTime);
        }
        return freeTime;
    }

    /// <summary>
    /// The name of an item quality, as text.
    /// </summary>
    public static string GetGoodsQualityStr(GOODS_QUALITY quality)
    {
        return LanguageString.GetLang("quality_" + (int)quality);
    }

    /// <summary>
    /// The player's heroes from the login, in the order the server gave them.
    /// </summary>
    private static List<common.UserHero> m_userHeroes = new List<common.UserHero>();

    public static void SetUserHeroes(List<common.UserHero> heroes)
    {
        m_userHeroes = new List<common.UserHero>(heroes);
    }

    public static List<common.UserHero> GetAllUserHero()
    {
        return new List<common.UserHero>(m_userHeroes);
    }

    /// <summary>
    /// The hero at that place of the list; null outside it.
    /// </summary>
    public static common.UserHero GetHeroByIndex(int index)
    {
        return index >= 0 && index < m_userHeroes.Count ? m_userHeroes[index] : null;
    }

    public static int GetHeroCnt()
    {
        return m_userHeroes.Count;
    }

    /// <summary>
    /// The player's hero of that id; null when he has none.
    /// </summary>
    public static common.UserHero GetUserHeroByID(int heroId)
    {
        return m_userHeroes.Find(h => h.heroId == heroId);
    }

    /// <summary>
    /// A hero's might: each attribute times its attri_para, plus the level_para of its level and
    /// the rank_para of its rank; a missing row counts 0.
    /// </summary>
    public static long GetHeroMight(common.UserHero hero)
    {
        float might = 0f;
        for (AttribValue attr = 0; attr < AttribValue.AttribValue_MAX; attr++)
        {
            AttriParaData para = TableTool.GetTableDataRow<AttriParaData>((int)attr);
            if (para != null)
            {
                might += CCharacterPropMgr.GetAttributeSelf(hero, attr) * para.para;
            }
        }
        LevelParaData levelPara = TableTool.GetTableDataRow<LevelParaData>(hero.level);
        if (levelPara != null)
        {
            might += levelPara.para;
        }
        RankParaData rankPara = TableTool.GetTableDataRow<RankParaData>(hero.rank);
        if (rankPara != null)
        {
            might += rankPara.para;
        }
        return (long)Math.Round(might);
    }

    /// <summary>
    /// Puts child under parent as the parent's own: at its origin unless worldPositionStays, on the
    /// parent's layer unless one is given.
    /// </summary>
    public static void AddChild(Transform parent, Transform child, bool worldPositionStays = false, int layer = -1)
    {
        child.SetParent(parent, worldPositionStays);
        if (!worldPositionStays)
        {
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
            child.localScale = Vector3.one;
        }
        NGUITools.SetLayer(child.gameObject, layer < 0 ? parent.gameObject.layer : layer);
    }

    /// <summary>
    /// A copy of item under parent.
    /// </summary>
    public static Transform CloneItem(Transform parent, Transform item)
    {
        Transform clone = UnityEngine.Object.Instantiate(item);
        AddChild(parent, clone);
        return clone;
    }

    /// <summary>
    /// Makes the UI object that UIPath names and hands it to callBack.
    /// </summary>
    public static void NewGameObject(string name, LoadGameObjectHandler callBack, bool b)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(UIPath.getUIPath(name)));
        if (callBack != null)
        {
            callBack(obj);
        }
    }

    /// <summary>
    /// Makes T's UI object under the UI root and hands its T to callBack.
    /// </summary>
    public static void NEWUI<T>(LoadComponentHandler callBack, bool b) where T : Component
    {
        NewGameObject(typeof(T).Name, obj =>
        {
            AddChild(UIManager.Instance.transform, obj.transform);
            if (callBack != null)
            {
                callBack(obj.GetComponent<T>());
            }
        }, b);
    }

    /// <summary>
    /// Destroys each item of the list; an item already destroyed is passed over.
    /// </summary>
    public static void DestroyItemList(List<Transform> items)
    {
        foreach (Transform item in items)
        {
            if (item != null)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
        }
    }
}
