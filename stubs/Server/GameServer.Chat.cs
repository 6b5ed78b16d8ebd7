// The stand-in game server's chat commands: the world and alliance messages of seed/player.json
// ("chat": channel 1 world, 0 alliance with its allianceId; "ago" seconds before the first login),
// the player's block list ("blackList") and the last offline time ("offlineAgo" seconds before the
// login; 0 for none). The seed flag "no-alliance" ("flags") logs the player in with no alliance.
using System;
using System.Collections.Generic;
using LitJson;
using Network;

public partial class GameServer
{
    void RegisterChat()
    {
        On<chat.ChatPullReq>(TCPGameServerCmds.CHAT_PULL, req =>
        {
            var resp = new chat.ChatPullResp();
            foreach (JsonData m in Seed["chat"])
                if (InChannel(m, req.channel) && (long)m["time"] >= req.time) resp.messages.Add(Message(m));
            return new Reply { Message = resp };
        });
        On<chat.ChatMessage>(TCPGameServerCmds.CHAT_SEND, req =>
        {
            var m = new JsonData();
            m["channel"] = req.channel;
            m["allianceId"] = req.channel == 0 ? MyAllianceId() : 0;
            m["uid"] = (long)Seed["uid"];
            m["name"] = (string)Seed["userProfile"]["name"];
            m["msg"] = req.msg;
            m["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Seed["chat"].Add(m);
            var reply = new Reply();
            reply.Pushes.Add(new KeyValuePair<TcpServerGameCmds, object>(TcpServerGameCmds.CHAT_NEW, Message(m)));
            return reply;
        });
        On<request.ChatBlacklistReq>(TCPGameServerCmds.CHAT_BLACK_LIST, req =>
        {
            JsonData kept = new JsonData();
            kept.SetJsonType(JsonType.Array);
            bool listed = false;
            foreach (JsonData uid in Seed["blackList"])
            {
                listed |= (long)uid == req.uid;
                if (req.op != 2 || (long)uid != req.uid) kept.Add(uid);
            }
            if (req.op == 1 && !listed) kept.Add(req.uid);
            Seed["blackList"] = kept;
            var resp = new response.ChatBlacklistResp();
            foreach (JsonData uid in kept)
            {
                resp.uids.Add((long)uid);
                resp.users.Add(new chat.ChatUser { uid = (long)uid, name = UserName((long)uid) });
            }
            return new Reply { Message = resp };
        });
        On<request.ChatReportReq>(TCPGameServerCmds.CHAT_REPORT, req => new Reply { Message = new response.ChatReportResp() });
    }

    /// <summary>
    /// The login reply's last offline time; the seed's messages get their times at the first login.
    /// </summary>
    void LoginChat(response.LoginResponse resp)
    {
        foreach (JsonData flag in Seed["flags"])
            if ((string)flag == "no-alliance") Seed["alliance"] = null;
        foreach (JsonData m in Seed["chat"])
            if (!m.Keys.Contains("time")) m["time"] = resp.serverTime - (int)m["ago"];
        int ago = (int)Seed["offlineAgo"];
        resp.lastOfflineTime = ago == 0 ? 0 : resp.serverTime - ago;
    }

    bool InChannel(JsonData m, int channel)
    {
        if ((int)m["channel"] != channel) return false;
        return channel == 1 || Seed["alliance"] != null && (int)m["allianceId"] == MyAllianceId();
    }

    static chat.ChatMessage Message(JsonData m)
    {
        return new chat.ChatMessage
        {
            channel = (int)m["channel"], msg = (string)m["msg"],
            sender = new chat.ChatUser { uid = (long)m["uid"], name = (string)m["name"] },
        };
    }

    string UserName(long uid)
    {
        foreach (JsonData m in Seed["chat"])
            if ((long)m["uid"] == uid) return (string)m["name"];
        JsonData member = Find(Seed["members"], "uid", uid);
        return member == null ? "" : (string)member["name"];
    }
}
