/*
 * Login opens a new SocketConnect to the configured game server, makes it SocketConnect.Instance
 * and starts its Poll coroutine before sending LOGIN, so the reply can be read. OnLogin then
 * decodes the LoginResponse and stores each part of it in the global data and the managers.
 */
using System.IO;
using Network;
using UnityEngine;

/// <summary>
/// Logs the player in to the game server that the server-list config names, and keeps the
/// player's data from the reply.
/// </summary>
public class LoginManager
{
    private static LoginManager _instance;

    public static LoginManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoginManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Connects, starts reading the connection and sends LOGIN with the device id.
    /// </summary>
    public void Login()
    {
        SocketConnect socket = new SocketConnect();
        if (!socket.Connect(GlobalData.m_serverListConfig.GameServerIp, GlobalData.m_serverListConfig.GameServerPort))
        {
            // On a failed connect nothing is sent and SocketConnect.Instance keeps its old value;
            // Connect has already logged the error.
            return;
        }
        SocketConnect.Instance = socket;
        // Poll runs as a coroutine on UIManager, so replies are read each frame and every handler
        // runs on the main thread.
        UIManager.Instance.DoCoroutine(socket.Poll());

        request.LoginReq req = new request.LoginReq();
        req.deviceId = GlobalData.DeviceID;
        Global.SendData(req, TCPGameServerCmds.LOGIN, OnLogin);
    }

    private void OnLogin(SocketConnectEventArgs e)
    {
        response.LoginResponse resp = DataHelper.BytesToObject<response.LoginResponse>(e.bytesData, 0, e.bytesSize);
        // A reply with a nonzero error code carries no body, so it decodes to null here. A
        // rejected login therefore only logs the code and changes no data.
        if (resp == null)
        {
            Debug.LogError("login failed: error " + e.ErrorCode);
            return;
        }
        // GlobalData gets a new RPGUserInfo, but the object in GlobalRPG is reused and only its
        // userID is set.
        GlobalData.m_userInfo = new RPGUserInfo();
        GlobalData.m_userInfo.userID = resp.uid;
        GlobalRPG.m_userInfo.userID = resp.uid;
        GlobalData.RoleData.ServerLine = resp.serverLine;
        GlobalData.RoleData.X = resp.x;
        GlobalData.RoleData.Y = resp.y;
        GlobalData.Resource.gold = resp.gold;
        GlobalData.SetServerTime(resp.serverTime);
        GlobalData.RoleData.UpdateAlaicneInfo(resp.allianceInfo);
        CUserProfile.UpdateData(resp.userProfile);
        CUserGeneralManage.UpdateUserGeneral(resp.userGeneral);
        CRoleInfo.UpdateAllianceCoin(resp.AllianceCoin, resp.AllianceDailyCoin, resp.AllianceMaxCoin);
        CItemManage.UpdateItems(resp.items);
        CBuildingManage.UpdateBuildings(resp.buildings);
        LMChatController.Instance.OnLogin(resp);
        // This marks the device as logged in, so IsFirstLogin returns false on later starts.
        SaveDataManager.SetFirstLogin(false);
        Data.DataManager.Manager.OnLogin(resp);
        QueueListManage.LoginReceive(resp);
        CUserTrapManage.SetUserTraps(resp.traps);
        CUserWallManage.SetUserWall(resp.wall);
        GlobalData.SetUserHeroes(resp.heroes);
        PushSdkUtil.initPushSDK();
        PushSdkUtil.InitLocalCache();
    }
}
