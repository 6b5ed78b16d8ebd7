using UnityEngine;

/// <summary>
/// Logs the player in to the game server.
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

    public void Login()
    {
        Debug.Log("login to " + GlobalData.m_serverListConfig.GameServerIp + ":" + GlobalData.m_serverListConfig.GameServerPort);
    }
}
