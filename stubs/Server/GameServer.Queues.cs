// Stand-in game server: the city's queues, traps, wall and buffs from the seed.
using System;
using System.Collections.Generic;
using LitJson;
using Network;

public partial class GameServer
{
    /// <summary>
    /// The seed queues with their times, set at the login.
    /// </summary>
    readonly Dictionary<int, response.UserQueue> queues = new Dictionary<int, response.UserQueue>();

    const int FreeSpeedUpSeconds = 300;

    static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

    void RegisterQueues()
    {
        On<request.BuildingReq>(TCPGameServerCmds.FREE_SPEED_UP, FreeSpeedUp);
    }

    /// <summary>
    /// The city's part of the login reply: queues started 60 s ago with their time left, traps and
    /// wall; then one BUFF_INFO push per seed buff.
    /// </summary>
    void AddCity(response.LoginResponse resp, Reply reply)
    {
        queues.Clear();
        foreach (JsonData q in Seed["queues"])
        {
            int left = (int)q["left"];
            var queue = new response.UserQueue
            {
                qid = (int)q["qid"], type = (int)q["type"], itemId = (int)q["itemId"], amount = (int)q["amount"],
                level = (int)q["level"], startTime = Now() - 60, endTime = Now() + left, finishTime = Now() + left,
                lastTime = left, endHelpInfo = (string)q["endHelpInfo"],
            };
            queues[queue.qid] = queue;
            resp.queues.Add(queue);
        }
        foreach (JsonData t in Seed["traps"])
            resp.traps.Add(new response.UserTrap { trapId = (int)t["trapId"], trapAmount = (int)t["trapAmount"], wounded = (int)t["wounded"] });
        resp.wall = new response.UserWall { health = (int)Seed["wall"]["health"], maxDefendHero = (int)Seed["wall"]["maxDefendHero"] };
        foreach (JsonData id in Seed["wall"]["heroIds"]) resp.wall.heroIds.Add((int)id);
        foreach (JsonData b in Seed["buffs"])
            reply.Pushes.Add(new KeyValuePair<TcpServerGameCmds, object>(TcpServerGameCmds.BUFF_INFO, new common.BuffInfo { buffId = (int)b["buffId"], val = (int)b["val"] }));
    }

    /// <summary>
    /// Takes the free time off the queue: finished (pushState 3) when no time is left.
    /// </summary>
    Reply FreeSpeedUp(request.BuildingReq req)
    {
        response.UserQueue queue;
        if (req.item1 == null || !queues.TryGetValue(req.item1.itemId, out queue)) return new Reply { Error = 1002 };
        queue.finishTime -= FreeSpeedUpSeconds;
        queue.endTime = queue.finishTime;
        int left = queue.finishTime - Now();
        queue.pushState = left > 0 ? 0 : 3;
        queue.lastTime = Math.Max(0, left);
        return new Reply { Message = queue };
    }
}
