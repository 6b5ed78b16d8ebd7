/*
 * Resolves national flag data from the Flag table and lets the player change their flag on the
 * server. The table is loaded lazily into a dictionary keyed by id on the first lookup. Every
 * other query, whether by id, by ISO country string or for the player's current flag, goes through
 * that dictionary. The device's country ISO comes from an Android static call and is cached.
 * UpdateFlag sends the chosen id and, on a valid reply, reports success and refreshes the stored
 * user profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using common;
using Network;
using request;
using response;

public class CFlagManager : Singleton<CFlagManager>
{
    private readonly Dictionary<int, FlagData> _dictFlags = new Dictionary<int, FlagData>();
    public readonly Dictionary<int, Texture> DictFlagTex = new Dictionary<int, Texture>();
    private IdReq req = new IdReq();

    public Dictionary<int, FlagData> GetFlagClientData()
    {
        // Loads only while the dictionary is empty, so later calls reuse it; when ids repeat in
        // the table, the last row wins.
        if (_dictFlags.Count == 0)
        {
            List<FlagData> list = TableTool.GetTableData<FlagData>(TableType.Flag);
            for (int i = 0; i < list.Count; i++)
            {
                _dictFlags[list[i].id] = list[i];
            }
        }

        return _dictFlags;
    }

    /// <summary>
    /// 根据id查找国旗信息
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public FlagData GetFlagClientData(int code)
    {
        var dictFlags = GetFlagClientData();
        if (dictFlags.ContainsKey(code))
            return dictFlags[code];

        return null;
    }

    /// <summary>
    /// 根据CODE 查找ISO
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public string GetFlagIso(int code)
    {
        var data = GetFlagClientData(code);
        // Unknown codes fall back to a default FlagData, so callers get its country field instead
        // of a null reference.
        if (data == null)
            data = new FlagData();

        return data.country;
    }

    public FlagData GetFlagServerData()
    {
        int code = CUserProfile.UserNationFlag;
        FlagData data = GetFlagClientData(code);
        if (data == null)
            data = new FlagData();

        return data;
    }

    /// <summary>
    /// 获取本国国旗  CODE：ID为准
    /// </summary>
    /// <returns></returns>
    public int GetNativeFlagCode()
    {
        // Upper-casing is needed because GetFlagCode compares country strings exactly.
        string nativeIso = GetNationISO().ToUpper();
        return GetFlagCode(nativeIso);
    }

    /// <summary>
    /// 获取本国国旗  ISO:大写
    /// </summary>
    /// <returns></returns>
    public string GetNativeISOUpper()
    {
        return GetNationISO().ToUpper();
    }

    /// <summary>
    /// 根据国家ISO获取ID
    /// </summary>
    /// <param name="iso"></param>
    /// <returns></returns>
    public int GetFlagCode(string iso)
    {
        var dictFlags = GetFlagClientData();
        var items = dictFlags.Values.ToList();
        // A linear, case-sensitive match on country; when nothing matches, the id of a default
        // FlagData is returned.
        FlagData flagData = items.Find(s => s.country == iso);
        if (flagData == null)
            flagData = new FlagData();

        return flagData.id;
    }

    private string nationIso = string.Empty;

    /// <summary>
    /// 更新国旗
    /// </summary>
    /// <param name="tarFlag"></param>
    /// <param name="chgCallBack"></param>
    public void UpdateFlag(FlagData tarFlag, Action<bool> chgCallBack)
    {
        if (tarFlag == null)
        {
            UIManager.Instance.AddHudText("更换旗帜错误");
            return;
        }

        int code = tarFlag.id;

        if (req == null)
            req = new IdReq();

        // The single IdReq instance is reused for every request, and its id is overwritten each
        // time.
        req.id = code;
        Global.SendData(req, TCPGameServerCmds.Flag_Update, (e) =>
        {
            // A reply that does not deserialize into a profile counts as a failure.
            response.UserProfile userProfile = DataHelper.BytesToObject<response.UserProfile>(e.bytesData, 0, e.bytesSize);
            if (userProfile == null)
            {
                UIManager.Instance.AddHudText("更换旗帜错误:_code:" + code);
                if (chgCallBack != null)
                    chgCallBack(false);

                return;
            }

            // The callback runs before CUserProfile.UpdateData, so during the callback the stored
            // profile still holds the old data.
            if (chgCallBack != null)
                chgCallBack(true);

            ViewMessagePanel.Instance.ShowMessage(LanguageString.GetLang("setting_ui_016"));
            CUserProfile.UpdateData(userProfile);
        });
    }

    #region 获取本地Android ISO
    /// <summary>
    /// 跳转安卓调用系统ISO
    /// </summary>
    /// <returns></returns>
    public string GetNationISO()
    {
        // Any non-empty result, including the "UN" fallback, is cached, so a failed lookup is not
        // retried; a null or empty Java result causes another attempt on the next call.
        if (!string.IsNullOrEmpty(nationIso))
            return nationIso;

        try
        {
            using (var raw = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var m_CurrentActivity = (raw.GetStatic<AndroidJavaObject>("currentActivity")))
                {
                    nationIso = m_CurrentActivity.CallStatic<string>("GetNationIso");
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("iso load fail" + ex);
            nationIso = "UN";
        }

        return nationIso;
    }

    #endregion
}
