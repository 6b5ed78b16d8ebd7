// Stand-in game server: the world map's points around a place, and the marches' return.
using System;
using LitJson;
using Network;

public partial class GameServer
{
    /// <summary>
    /// When the first WORLD_MAP_INFO was answered: the seed points' deadTime and finishTime count
    /// from it.
    /// </summary>
    int worldStart;

    void RegisterWorld()
    {
        On<common.Position>(TCPGameServerCmds.WORLD_MAP_INFO, WorldMapInfo);
        On<world.ChangeMarchReq>(TCPGameServerCmds.MARCH_RETURN_HOME, req => new Reply { Message = new world.MarchInfo { marchId = req.marchId, state = (int)EmMarchState.RETURNING } });
        On<world.ChangeMarchReq>(TCPGameServerCmds.MARCH_RECALL, req => new Reply { Message = new world.MarchInfo { marchId = req.marchId, state = (int)EmMarchState.RETURNING } });
        On<world.RallyTeamInfo>(TCPGameServerCmds.RALLY_DISBAND, req => new Reply { Message = new world.RallyTeamInfo { teamId = req.teamId } });
    }

    static int Int(JsonData p, string key) { return p.Keys.Contains(key) ? (int)p[key] : 0; }

    /// <summary>
    /// The seed points within 32 columns and 64 rows of the place asked for whose time has not
    /// run out; logs "WORLD_MAP_INFO x,y -> N points".
    /// </summary>
    Reply WorldMapInfo(common.Position pos)
    {
        if (worldStart == 0) worldStart = Now();
        var list = new world.WorldPointList();
        foreach (JsonData p in Seed["worldPoints"])
        {
            int x = Int(p, "x"), y = Int(p, "y"), dead = Int(p, "deadTime");
            if (Math.Abs(x - pos.x) > 32 || Math.Abs(y - pos.y) > 64 || (dead > 0 && worldStart + dead <= Now())) continue;
            var point = new world.PointInfo
            {
                x = x, y = y, pointType = Int(p, "pointType"), itemId = Int(p, "itemId"), level = Int(p, "level"),
                ownerUid = p.Keys.Contains("ownerUid") ? (long)p["ownerUid"] : 0, amount = Int(p, "amount"),
                deadTime = dead > 0 ? worldStart + dead : 0, tag = p.Keys.Contains("tag") ? (string)p["tag"] : "",
            };
            if (p.Keys.Contains("extData"))
            {
                JsonData ext = JsonMapper.ToObject(p["extData"].ToJson());
                ext["finishTime"] = worldStart + (int)ext["finishTime"];
                point.extDataStr = ext.ToJson();
            }
            list.points.Add(point);
        }
        log("WORLD_MAP_INFO " + pos.x + "," + pos.y + " -> " + list.points.Count + " points");
        return new Reply { Message = list };
    }
}
