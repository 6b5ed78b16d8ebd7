/*
 * Checks message classes against protobuf-net and the game's XML serializer, and checks the rally
 * team's properties that are derived from the server clock. RoundTrip writes a message to a memory
 * stream and reads it back. NewMap builds a two-cell map that both serializer tests use.
 */
using System;
using System.IO;
using ProtoBuf;
using Xunit;

public class MessageTests
{
    static T RoundTrip<T>(T message)
    {
        using (var stream = new MemoryStream())
        {
            Serializer.Serialize(stream, message);
            // Rewinds before reading; left at the end, Deserialize would find no bytes and return
            // an empty message.
            stream.Position = 0;
            return Serializer.Deserialize<T>(stream);
        }
    }

    static map.MapInfo NewMap()
    {
        var map = new map.MapInfo { cellNumW = 2, cellNumH = 1 };
        map.cells.Add(new map.MapCell { x = 0, y = 0, attr = 3 });
        // The second cell leaves attr unset, so it comes back as 0.
        map.cells.Add(new map.MapCell { x = 1, y = 0 });
        return map;
    }

    [Fact]
    public void MessagesSerialiseWithProtobuf()
    {
        map.MapInfo map = RoundTrip(NewMap());
        Assert.Equal(2, map.cellNumW);
        Assert.Equal(new[] { 3, 0 }, map.cells.ConvertAll(c => c.attr));

        var scene = new map.MapObjectInfo();
        scene.ObjectSave.Add(new map.ObjectCell
        {
            objectName = "tree",
            objectPosition = new map.VectorCell { x = 1.5f, y = 0, z = -2 },
            objectScale = new map.VectorCell { x = 1, y = 1, z = 1 },
            objectAngle = new map.VectorCell(),
            attribType = 2,
        });
        map.ObjectCell cell = RoundTrip(scene).ObjectSave[0];
        Assert.Equal("tree", cell.objectName);
        Assert.Equal(-2f, cell.objectPosition.z);
        Assert.Equal(2, cell.attribType);

        var stats = RoundTrip(new expand.StatisticInfo { battleWon = 5, heroPower = 0 });
        Assert.Equal(5, stats.battleWon);
        // heroPowerSpecified is true although heroPower is 0, because the field was set;
        // battleLost was never set.
        Assert.True(stats.heroPowerSpecified);
        Assert.False(stats.battleLostSpecified);

        var team = RoundTrip(new world.RallyTeamInfo { leaderName = "Lord1", rallySize = 3, target = new common.Position() });
        Assert.Equal("Lord1", team.leaderName);
        Assert.Equal(3, team.rallySize);
        Assert.NotNull(team.target);
    }

    [Fact]
    public void RallyStageAndCountdownFollowTheServerClock()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        // The time is read once; the ranges below allow about a second of drift.
        int now = (int)GlobalData.GetServerTimeSecond();

        // Created 200 s ago and starting in 100 s, the team has about 100 s left out of a 300 s
        // total, the span from creation to start.
        var team = new world.RallyTeamInfo { marchState = 0, rallyCreateTime = now - 200, rallyStartTime = now + 100 };
        Assert.Equal(EmRallyState.Rallying, team.StateRally);
        Assert.Equal("Rallying", team.StateDesc);
        Assert.InRange(team.LeftSecond, 99, 101);
        Assert.Equal(300, team.TotalSecond);
        Assert.False(team.IsMarching);

        // Once the start time has passed while marchState is still 0, the team waits and counts as
        // marching with no time left.
        team.rallyStartTime = now - 5;
        Assert.Equal(EmRallyState.Waiting, team.StateRally);
        Assert.Equal(0, team.LeftSecond);
        Assert.True(team.IsMarching);

        // With marchState 1 the march times count: 40 s left to arrival out of a 60 s march.
        team.marchState = 1;
        team.marchStartTime = now - 20;
        team.marchArriveTime = now + 40;
        Assert.Equal(EmRallyState.Marching, team.StateRally);
        Assert.Equal("Marching", team.StateDesc);
        Assert.InRange(team.LeftSecond, 39, 41);
        Assert.Equal(60, team.TotalSecond);

        team.marchState = 2;
        // With marchState 2 the team is finished and both counts are 0.
        Assert.Equal(EmRallyState.Finish, team.StateRally);
        Assert.Equal(0, team.LeftSecond);
        Assert.Equal(0, team.TotalSecond);
    }

    [Fact]
    public void XmlSerializerSavesAndLoadsAnObject()
    {
        // A unique temp file name keeps parallel runs apart.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            XmlSerializer.SaveToXml(file, NewMap(), null, "");
            var map = (map.MapInfo)XmlSerializer.LoadFromXml(file, typeof(map.MapInfo));
            Assert.Equal(1, map.cellNumH);
            Assert.Equal(new[] { 0, 1 }, map.cells.ConvertAll(c => c.x));
            Assert.Equal(3, map.cells[0].attr);
        }
        finally
        {
            File.Delete(file);
        }
        // Loading a file that no longer exists gives null rather than throwing.
        Assert.Null(XmlSerializer.LoadFromXml(file, typeof(map.MapInfo)));
    }
}
