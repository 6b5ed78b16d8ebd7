/*
 * Runs the whole game as separate processes through PlayerRun and checks the start flow: resource
 * update, login, retry dialogs, a forced client update and the expansion file. The last two tests
 * parse the version text and the server list directly. Each PlayerRun has its own folder and CDN
 * copy, so a second Run in the same test finds the files the first one left, as a restart would.
 * Count tells how many log lines hold a text, which lets a test check that a request happened
 * exactly once. Md5 gives a digest in the same form as the version lists.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class StartTests
{
    static int Count(string log, string text) { return log.Split('\n').Count(l => l.Contains(text)); }
    static string Md5(string text)
    {
        using (var md5 = System.Security.Cryptography.MD5.Create())
            return string.Concat(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));
    }

    [Fact]
    public void StartUpdatesTheResourcesAndEntersTheGame()
    {
        using (var run = new PlayerRun())
        {
            // wait 6 lets start-up finish; dump prints the UI paths to the screen output.
            var first = run.Run("wait 6", "dump");
            Assert.Contains("device: com.Ralrera.lmchat.MainActivity.getSplashAnimFlag()", first.Log);
            Assert.Contains("country=DE&deviceId=device-0001", first.Log);
            foreach (var step in new[] { "GAMESTART", "ENDGETVERSION", "DOWNLOADUPDATEFLAG", "STARTDOWNLOAD", "FINISHDOWNLOAD", "USERLOGINSTART" })
                Assert.Contains("step=" + step + "&", first.Log);
            Assert.Contains("UI Root/Panels/Anchor_TopLeft/ViewMarchQue", first.Screen);
            Assert.Contains("UI Root/Panels/Anchor_BottomRight", first.Screen);
            // A first start logs in once the update is done; the login pair comes once.
            Assert.Equal(1, Count(first.Log, "<- LOGIN #1 deviceId=device-0001"));
            Assert.Equal(1, Count(first.Log, "-> LOGIN #1 err=0"));

            // Part 0 file by file, part 1 (100 changed files) as its zip pack, unzipped.
            foreach (var file in new[] { "ui.data", "hero.data", "version_1.txt", "part1.zip" })
                Assert.Equal(1, Count(first.Log, "http GET download/" + file));
            string bundles = Path.Combine(run.Data, "persistent", "bundles");
            // After unzipping, part 1's files sit in the bundles folder, and the part 0 list is
            // kept as version_0_old.txt with no version_0.txt left.
            Assert.True(File.Exists(Path.Combine(bundles, "part1_099.data")));
            Assert.True(File.Exists(Path.Combine(bundles, "version_0_old.txt")));
            Assert.False(File.Exists(Path.Combine(bundles, "version_0.txt")));

            // A second start on the same data fetches only the part 0 list: no .data file and no
            // zip.
            var second = run.Run("wait 5", "dump");
            Assert.Contains("http GET download/version_0.txt", second.Log);
            Assert.DoesNotContain(".data", second.Log.Split('\n').Where(l => l.StartsWith("http GET")));
            Assert.DoesNotContain("part1.zip", second.Log);
            Assert.Contains("UI Root/Panels/Anchor_TopLeft/ViewMarchQue", second.Screen);
            Assert.Equal(1, Count(second.Log, "-> LOGIN #1 err=0"));
        }
    }

    [Fact]
    public void UnreachableServerListOffersRetry()
    {
        using (var run = new PlayerRun())
        {
            string list = run.CdnFile("zwcdn/serverListConfig.xml");
            // Hiding the server list makes the version fetch fail; the task puts it back after 9
            // s, which is after the first dump and before the Retry click.
            File.Move(list, list + ".away");
            var back = Task.Run(() => { Thread.Sleep(9000); File.Move(list + ".away", list); });
            var output = run.Run("wait 7", "dump ViewVersion/Message", "wait 3", "click ViewVersion/Message/Btn_Ok", "wait 4", "dump UI Root/Panels");
            // Waits for the move back so the folder is whole before it is deleted.
            back.Wait();
            Assert.Contains("Lab_Message [UILabel \"Oops! Error 1002. There is something wrong with the network! \"]", output.Screen);
            Assert.Contains("Btn_Ok/Label [UILabel \"Retry\"]", output.Screen);
            Assert.Contains("step=FAILEDGETVERSION&", output.Log);
            // After Retry the game reaches the main UI.
            Assert.Contains("UI Root/Panels/Anchor_TopLeft/ViewMarchQue", output.Screen);
        }
    }

    [Fact]
    public void NewerClientVersionIsRequired()
    {
        using (var run = new PlayerRun())
        {
            string list = run.CdnFile("zwcdn/serverListConfig.xml");
            // Raises the minimum client version above the client's own, so the update message is
            // shown.
            File.WriteAllText(list, File.ReadAllText(list).Replace("<minClientVersion>1.0.0", "<minClientVersion>1.0.10"));
            var output = run.Run("wait 4", "dump ViewVersion/Message", "click ViewVersion/Message/Btn_Ok", "wait 1");
            Assert.Contains("Lab_Message [UILabel \"Update new version!\"]", output.Screen);
            // Pressing OK opens the client page and quits, and nothing is downloaded.
            Assert.Contains("Application.OpenURL http://127.0.0.1:" + run.HttpPort + "/client/", output.Log);
            Assert.Contains("Application.Quit", output.Log);
            Assert.DoesNotContain("download/", output.Log);

            // Lowering the minimum lets the same folder start normally.
            File.WriteAllText(list, File.ReadAllText(list).Replace("<minClientVersion>1.0.10", "<minClientVersion>0.9.9"));
            Assert.Contains("UI Root/Panels", run.Run("wait 6", "dump").Screen);
        }
    }

    [Fact]
    public void MissingFileFailsWithRetryAndChangedFilesDownloadByMd5()
    {
        using (var run = new PlayerRun())
        {
            string hero = run.CdnFile("download/hero.data");
            File.Move(hero, hero + ".away");
            // hero.data comes back after 7 s, before the Retry click at about 8 s.
            var back = Task.Run(() => { Thread.Sleep(7000); File.Move(hero + ".away", hero); });
            var output = run.Run("wait 5", "dump ViewVersion/Message", "wait 3", "click ViewVersion/Message/Btn_Ok", "wait 5", "dump UI Root/Panels");
            back.Wait();
            Assert.Contains("Lab_Message [UILabel \"Oops! There is something wrong with the network!\"]", output.Screen);
            Assert.Contains("http 404 download/hero.data", output.Log);
            // ui.data is in download.txt: the retry fetches only hero.data again.
            Assert.Equal(1, Count(output.Log, "http GET download/ui.data"));
            Assert.Equal(1, Count(output.Log, "http GET download/hero.data"));
            Assert.Contains("UI Root/Panels/Anchor_TopLeft/ViewMarchQue", output.Screen);

            // A new list in which only hero.data has another md5; the file served is still the old
            // one, so it fails its md5 and the update offers a retry.
            string version = run.CdnFile("download/version_0.txt");
            // Changing the list's stamp and hero.data's md5 makes the client fetch the list again;
            // the served hero.data no longer matches it.
            File.WriteAllText(version, File.ReadAllText(version).Replace("20261201120000", "20261202120000")
                .Replace("5782c2cbcb550ce896cfcea8dff1f658", "00000000000000000000000000000002"));
            var update = run.Run("wait 5", "dump ViewVersion/Message");
            Assert.Equal(1, Count(update.Log, "http GET download/hero.data"));
            // ui.data is unchanged in the new list, so it is not fetched again.
            Assert.Equal(0, Count(update.Log, "http GET download/ui.data"));
            Assert.Contains("Lab_Message [UILabel \"Oops! There is something wrong with the network!\"]", update.Screen);
        }
    }

    [Fact]
    public void ExpansionFileIsDownloadedWhenTheDeviceWantsIt()
    {
        // The device settings ask for the expansion check and supply the md5 that the client logs.
        using (var run = new PlayerRun { Settings = "device.getCheckObbFlag = true\ndevice.hasMainOBB = 1\ndevice.getFileMD5 = 0123abcd" })
        {
            var output = run.Run("wait 5", "dump ViewVersion/Message", "click ViewVersion/Message/Btn_Ok", "wait 1");
            // The file lands under the obb path that Run sets through device.getObbPath.
            Assert.True(File.Exists(Path.Combine(run.Data, "obb", "main.1.com.game.client.obb")));
            Assert.Contains("msg=Obb md5 =0123abcd", output.Log);
            Assert.Contains("step=STARTDOWNLOADOBB&", output.Log);
            Assert.Contains("step=FINISHDOWNLOADOBB&", output.Log);
            Assert.Contains("Please click [Close] and manually restart the game.", output.Screen);
            Assert.Contains("Application.Quit", output.Log);

            // The expansion file fails; a resource update after it ends as a resource update.
            string obb = run.CdnFile("obb/main.1.com.game.client.obb");
            File.Move(obb, obb + ".away");
            // Calls the resource download directly after start, to see that its end step is
            // FINISHDOWNLOAD and not the expansion step.
            var after = run.Run("wait 5", "call VersionCheckManage.StartDownLoadResource BundlePart0 null", "wait 4");
            Assert.Contains("http 404 obb/main.1.com.game.client.obb", after.Log);
            Assert.Contains("step=FINISHDOWNLOAD&", after.Log);
            Assert.DoesNotContain("step=FINISHDOWNLOADOBB&", after.Log);
        }
    }

    [Fact]
    public void DamagedDownloadListAndZipPack()
    {
        using (var run = new PlayerRun())
        {
            // A download list with a cut line is read as empty, not as a failure.
            string bundles = Path.Combine(run.Data, "persistent", "bundles");
            Directory.CreateDirectory(bundles);
            // A download.txt holding a single line with no md5 or size columns.
            File.WriteAllText(Path.Combine(bundles, "download.txt"), "ui.data");
            // Part 1 gets a second pack, unzipped first, that is no zip: the part fails though the last pack unzips.
            File.WriteAllText(run.CdnFile("download/bad.zip"), "not a zip");
            string list = run.CdnFile("download/version_1.txt");
            // bad.zip goes in before part1.zip with its true md5 and a size of 9, which is the
            // length of "not a zip", so it downloads and fails only when it is unzipped.
            File.WriteAllText(list, File.ReadAllText(list).Replace("part1.zip\t", "bad.zip\t" + Md5("not a zip") + "\t9\npart1.zip\t"));
            var output = run.Run("wait 7", "dump");
            Assert.Contains("UI Root/Panels/Anchor_TopLeft/ViewMarchQue", output.Screen);
            Assert.Equal(1, Count(output.Log, "-> LOGIN #1 err=0"));
            Assert.Contains("step=FAILEDDOWNLOAD&", output.Log);
            // Part 1 reports no finish, and its old list is not written.
            Assert.DoesNotContain(output.Log.Split('\n'), l => l.Contains("step=FINISHDOWNLOAD&") && l.Contains("\"part\":\"1\""));
            Assert.False(File.Exists(Path.Combine(bundles, "version_1_old.txt")));
        }
    }

    [Fact]
    public void VersionTextWithBlankAndPlainLinesParses()
    {
        var version = new VersionHelper();
        // The line without = is skipped, and values come back without their CRLF.
        version.init("AppVersion = 1.2.3\r\nnotes\r\nResVersion = 7\r\n");
        Assert.Equal("1.2.3", version.AppVersion);
        Assert.Equal("7", version.ResVersion);
    }

    [Fact]
    public void ServerListConfigParses()
    {
        var config = new ServerListConfigData();
        // Reads the CDN copy's server list, which holds the default ports 18080 and 18081.
        Assert.True(config.InitServerListConfigData(File.ReadAllText(Path.Combine(GameFiles.Root, "stubs/Server/cdn/zwcdn/serverListConfig.xml"))));
        Assert.Equal("2", config.UpdateFlag);
        Assert.Equal("1.0.0", config.minClientVersion);
        Assert.Equal("http://127.0.0.1:18080/download/", config.ResourceDownLoadAddress);
        Assert.Equal(18081, config.GameServerPort);

        // An unclosed document gives false, and so does a well-formed one that holds only
        // UpdateFlag.
        Assert.False(new ServerListConfigData().InitServerListConfigData("<serverListConfig><UpdateFlag>2</UpdateFlag>"));
        Assert.False(new ServerListConfigData().InitServerListConfigData("<serverListConfig><UpdateFlag>2</UpdateFlag></serverListConfig>"));
    }
}
