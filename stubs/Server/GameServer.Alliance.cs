// The stand-in game server's alliance commands: the player's membership ("alliance"), the
// alliances with their diplomacy comments, the members, the gift chests and the help requests of
// seed/player.json. Each LM_* command answers AllianceResp{statusCode 0} unless said.
using System;
using System.Collections.Generic;
using LitJson;
using Network;
using alliance;

public partial class GameServer
{
    void RegisterAlliance()
    {
        On<AllianceReq>(TCPGameServerCmds.LM_GET_ALIANCE_Diplomatic, req => new Reply { Message = Comments(req.allianceId) });
        On<AllianceReq>(TCPGameServerCmds.LM_POST_ALIANCE_Diplomatic, req =>
        {
            var comment = new JsonData();
            comment["allianceId"] = Seed["alliance"] == null ? 0 : (int)Seed["alliance"]["allianceId"];
            comment["userName"] = (string)Seed["userProfile"]["name"];
            comment["commentText"] = req.strParam;
            comment["commentTime"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            FindAlliance(req.allianceId)["comments"].Add(comment);
            return Ok();
        });
        On<AllianceReq>(TCPGameServerCmds.LM_CHANGE_ZHAOMU, req => Change("joinType", req.intParam));
        On<AllianceReq>(TCPGameServerCmds.LM_CHANGE_ALLIANCE_Slogn, req => Change("slogan", req.strParam));
        On<AllianceReq>(TCPGameServerCmds.LM_CHANGE_ALIANCE_LANGE, req => Change("language", req.language));
        On<AllianceReq>(TCPGameServerCmds.LM_CHANGE_ALICNE_HUIZHANG, req =>
        {
            Change("logoBase", req.logoBase);
            Change("logoColor", req.logoColor);
            return Change("logoTotem", req.logoTotem);
        });
        Func<AllianceReq, Reply> drop = req =>
        {
            Seed["alliance"] = null;
            return Ok();
        };
        On(TCPGameServerCmds.LM_LEAVE_ALLIANCE, drop);
        // Only the leader (rank 5) may disband: anyone else gets status 1.
        On<AllianceReq>(TCPGameServerCmds.LM_CLEAR_ALLIANCE, req => Seed["alliance"] != null && (int)Seed["alliance"]["rank"] == 5 ? drop(req) : Ok(1));
        On<AllianceReq>(TCPGameServerCmds.LM_JOIN_ALLIANCE, req =>
        {
            JsonData target = FindAlliance(req.allianceId);
            if (target == null || (int)target["joinType"] != 0) return new Reply { Error = 3001 };
            var member = new JsonData();
            member["allianceId"] = req.allianceId;
            member["rank"] = 1;
            member["giftCount"] = 0;
            Seed["alliance"] = member;
            return new Reply { Message = Info(member) };
        });
        On<AllianceReq>(TCPGameServerCmds.LM_KILL_THE_BOSS, req =>
        {
            JsonData target = Find(Seed["members"], "uid", req.targetUid);
            return Ok(target != null && (int)target["rank"] == 5 ? 0u : 1u);
        });
        On<AllianceReq>(TCPGameServerCmds.LM_GIFT_OPEN, req =>
        {
            JsonData gift = Find(Seed["gifts"], "id", req.longParam);
            gift["openFlag"] = 1;
            JsonData pool = Seed["giftPool"];
            pool["keys"] = (int)pool["keys"] + (int)gift["key"];
            pool["exp"] = (int)pool["exp"] + (int)gift["exp"];
            var reply = new Reply { Message = Gift(gift) };
            reply.Pushes.Add(new KeyValuePair<TcpServerGameCmds, object>(TcpServerGameCmds.LM_GIFT_NOTICE,
                new AllianceGiftNotice { giftKeyAmount = (int)pool["keys"], giftExp = (int)pool["exp"] }));
            return reply;
        });
        On<AllianceReq>(TCPGameServerCmds.LM_GIFT_CLEAR, req =>
        {
            JsonData kept = new JsonData();
            kept.SetJsonType(JsonType.Array);
            foreach (JsonData gift in Seed["gifts"])
            {
                bool drops = req.isImmediately ? (int)gift["openFlag"] == 1 : (long)gift["id"] == req.longParam;
                if (!drops) kept.Add(gift);
            }
            Seed["gifts"] = kept;
            return Ok();
        });
        On<AllianceReq>(TCPGameServerCmds.LM_HELP_OTHER_PEOPLE, req => new Reply { Message = new AllianceResp { allianceId = MyAllianceId() } });
        foreach (var cmd in new[] { TCPGameServerCmds.LM_APPLY_JOIN, TCPGameServerCmds.LM_CANCEL_APPLY_JOIN, TCPGameServerCmds.LM_KICK_USER, TCPGameServerCmds.LM_TRANSAFE_LEAFERSHIP })
            On<AllianceReq>(cmd, req => Ok());
        On<request.ItemReq>(TCPGameServerCmds.ITEM_USE, req => new Reply());
    }

    /// <summary>
    /// The login reply's alliance, coins and, after it, the alliance's help requests as pushes.
    /// </summary>
    void LoginAlliance(response.LoginResponse resp, Reply reply)
    {
        if (Seed["alliance"] != null) resp.allianceInfo = Info(Seed["alliance"]);
        resp.AllianceCoin = (long)Seed["allianceCoin"];
        resp.AllianceDailyCoin = (int)Seed["allianceDailyCoin"];
        resp.AllianceMaxCoin = (int)Seed["allianceMaxCoin"];
        foreach (JsonData help in Seed["helps"])
        {
            var message = new AllianceHelp
            {
                uid = (long)help["uid"], name = (string)help["name"], helpType = (int)help["helpType"], itemId = (int)help["itemId"],
                level = help.Keys.Contains("level") ? (int)help["level"] : 0,
                helpCount = (int)help["helpCount"], helpMax = (int)help["helpMax"], queueId = (int)help["queueId"],
            };
            reply.Pushes.Add(new KeyValuePair<TcpServerGameCmds, object>(TcpServerGameCmds.LM_HELP_NOTICE, message));
        }
    }

    static Reply Ok(uint status = 0) { return new Reply { Message = new AllianceResp { statusCode = status } }; }

    int MyAllianceId() { return Seed["alliance"] == null ? 0 : (int)Seed["alliance"]["allianceId"]; }

    Reply Change(string field, object value)
    {
        JsonData record = FindAlliance(MyAllianceId());
        record[field] = value is string s ? new JsonData(s) : new JsonData((int)value);
        return Ok();
    }

    static JsonData Find(JsonData list, string key, long value)
    {
        foreach (JsonData item in list)
            if ((long)item[key] == value) return item;
        return null;
    }

    JsonData FindAlliance(int id) { return Find(Seed["alliances"], "allianceId", id); }

    AllianceBasicInfo Basic(JsonData record)
    {
        return new AllianceBasicInfo
        {
            tag = (string)record["tag"], name = (string)record["name"], language = (string)record["language"],
            logoBase = record.Keys.Contains("logoBase") ? (int)record["logoBase"] : 0,
            logoColor = record.Keys.Contains("logoColor") ? (int)record["logoColor"] : 0,
            logoTotem = record.Keys.Contains("logoTotem") ? (int)record["logoTotem"] : 0,
        };
    }

    AllianceInfo Info(JsonData member)
    {
        JsonData record = FindAlliance((int)member["allianceId"]);
        return new AllianceInfo
        {
            allianceId = (int)member["allianceId"], joinType = (int)record["joinType"], slogan = (string)record["slogan"],
            basic = Basic(record), giftCount = (int)member["giftCount"], rank = (uint)(int)member["rank"],
        };
    }

    AllianceCommentResp Comments(int allianceId)
    {
        var resp = new AllianceCommentResp();
        foreach (JsonData c in FindAlliance(allianceId)["comments"])
        {
            JsonData from = FindAlliance((int)c["allianceId"]);
            resp.commentList.Add(new AllianceComment
            {
                allianceId = (int)c["allianceId"], allianceInfo = from == null ? null : Basic(from),
                userName = (string)c["userName"], commentText = (string)c["commentText"], commentTime = (int)c["commentTime"],
            });
        }
        return resp;
    }

    static AllianceGift Gift(JsonData gift)
    {
        return new AllianceGift
        {
            id = (long)gift["id"], giftId = (int)gift["giftId"], openFlag = (int)gift["openFlag"], packageId = (int)gift["packageId"],
            itemId = (int)gift["itemId"], itemCount = (int)gift["itemCount"],
            expireTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600,
        };
    }
}
