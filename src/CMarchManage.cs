using System;
using System.Collections.Generic;
using Network;
using world;

/// <summary>
/// The player's marches: sends them home or recalls them.
/// </summary>
public static class CMarchManage
{
    /// <summary>
    /// The marches the march pushes report. Nothing sends those pushes yet, so it stays empty.
    /// </summary>
    private static readonly List<UserMarchInfo> _marches = new List<UserMarchInfo>();

    /// <summary>
    /// Sends a march that stays at its target home; the answer's state goes into info.
    /// </summary>
    public static void SendReturnHome(ChangeMarchReq req, MarchInfo info)
    {
        Global.SendData(req, TCPGameServerCmds.MARCH_RETURN_HOME, e =>
        {
            if (e.ErrorCode != 0)
            {
                return;
            }
            MarchInfo answer = DataHelper.BytesToObject<MarchInfo>(e.bytesData, 0, e.bytesSize);
            if (answer != null)
            {
                info.state = answer.state;
            }
        });
    }

    /// <summary>
    /// Recalls a march on its way: ok when the server agrees, else fail.
    /// </summary>
    public static void ReturnMarch(long marchId, Action ok, Action fail)
    {
        ChangeMarchReq req = new ChangeMarchReq { marchId = marchId };
        Global.SendData(req, TCPGameServerCmds.MARCH_RECALL, e =>
        {
            if (e.ErrorCode == 0)
            {
                ok();
            }
            else
            {
                fail();
            }
        });
    }

    public static UserMarchInfo GetMarchInfoByTeamId(long teamId)
    {
        return _marches.Find(m => m.teamId == teamId);
    }
}
