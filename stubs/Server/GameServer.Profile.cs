// Stand-in game server: the lord's profile ("userProfile") and general ("userGeneral") of the
// seed in the login reply; renaming, the nation flag and the change of lord change them.
using LitJson;
using Network;

public partial class GameServer
{
    void RegisterProfile()
    {
        On<request.ChangeNameReq>(TCPGameServerCmds.CHANGE_NAME, req =>
        {
            log("CHANGE_NAME itemId=" + req.itemId + " name=" + req.name + " buy=" + (req.isBuy ? "true" : "false"));
            Seed["userProfile"]["name"] = req.name;
            return new Reply { Message = Profile() };
        });
        On<request.IdReq>(TCPGameServerCmds.Flag_Update, req =>
        {
            log("Flag_Update id=" + req.id);
            Seed["userProfile"]["nationFlag"] = req.id;
            return new Reply { Message = Profile() };
        });
        On<common.UserHero>(TCPGameServerCmds.CMD_LEADER_CHANGE, req =>
        {
            log("CMD_LEADER_CHANGE heroId=" + req.heroId);
            Seed["userGeneral"]["heroId"] = req.heroId;
            return new Reply { Message = General() };
        });
    }

    response.UserProfile Profile()
    {
        JsonData p = Seed["userProfile"];
        return new response.UserProfile
        {
            name = (string)p["name"], nationFlag = Int(p, "nationFlag"), vipLevel = Int(p, "vipLevel"), vipPoints = Int(p, "vipPoints"),
            vipDays = Int(p, "vipDays"), vipTomorrowPoints = Int(p, "vipTomorrowPoints"),
        };
    }

    common.UserGeneral General()
    {
        return new common.UserGeneral { level = Int(Seed["userGeneral"], "level"), heroId = Int(Seed["userGeneral"], "heroId") };
    }

    void LoginProfile(response.LoginResponse resp)
    {
        resp.userProfile = Profile();
        resp.userGeneral = General();
    }
}
