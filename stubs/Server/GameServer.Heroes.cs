// Stand-in game server: the player's heroes from the seed, in the login reply.
using LitJson;

public partial class GameServer
{
    void AddHeroes(response.LoginResponse resp)
    {
        foreach (JsonData h in Seed["heroes"])
        {
            JsonData slots = h["equipSlots"];
            resp.heroes.Add(new common.UserHero
            {
                heroId = (int)h["heroId"], level = (int)h["level"], rank = (int)h["rank"], quality = (int)h["quality"], heroExp = (int)h["heroExp"],
                equipSlot1 = (int)slots[0], equipSlot2 = (int)slots[1], equipSlot3 = (int)slots[2],
                equipSlot4 = (int)slots[3], equipSlot5 = (int)slots[4], equipSlot6 = (int)slots[5], state = Int(h, "state"),
            });
        }
    }
}
