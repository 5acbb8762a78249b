/*
 * Each test starts the game with Play.StartGame, runs the player loop with Play.Until until a
 * scene or object appears, and then checks the loaded tables, the scene, the quit flag or the
 * console output. Server behaviour is steered through GameServer.Settings keys, and ClientVersion
 * and ResourceVersion are set back to empty in finally blocks so later tests see the default. The
 * notice test edits RuntimeSetting.json in the output folder and writes the old text back
 * afterwards. The remote-resource test builds its own SerializeData.txt from the shipped one with
 * protobuf-net and publishes it from a temporary folder.
 */
using System;
using System.IO;
using pb;
using ProtoBuf;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests of one collection one after another, which matters because these tests share
/// static state: the player loop, Console.Out, server settings and the settings file.
/// </summary>
[Collection("PlayerLoop")]
public class StartTests
{
    [Fact]
    public void StartUpLoadsTheShippedDataFiles()
    {
        // Start-up asks the stand-in server for the version and the remote resources first.
        Play.StartGame("start-tables");
        Assert.NotNull(LoadingPanel.Instance);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));

        Assert.Equal("Prefabs/UI/HomeUI.prefab", AssetBundleResources.Instance.LocalResourceList_.GetItemByName("HomeUI").Path);
        Assert.Equal("Computer", EnvVariablesMgr.Instance.GetGameString(1023));
        Assert.Equal(30, GameConfig.Instance.GetAttackCountdown());
        Assert.Equal(10, GrowDataManager.Instance.PlayerLevMgr.GetMaxLev());
        Assert.Equal("Stage01", MessDataMgr.Instance.GetEditorData("Stage01").Name);
        PveStageData stage = PveStageDataManager.Instance.QueryPveStageData(1);
        Assert.Equal(4, stage.GetLimitDataList().Count);
        Assert.Equal("Medium", DataConfigMgr.Instance.QueryPveSimType(2).Name);

        // With the notice list out of reach, start-up still goes on to the login screen.
        string setting = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "RuntimeSetting.json");
        string text = File.ReadAllText(setting);
        // The match includes the closing quote, so only a value ending in exactly that segment is
        // rewritten.
        File.WriteAllText(setting, text.Replace("/announcement\"", "/announcement-gone\""));
        try
        {
            Play.StartGame("start-no-notices");
            Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        }
        finally
        {
            // Writing the saved text back even when an assertion fails keeps the changed file from
            // reaching later tests.
            File.WriteAllText(setting, text);
        }
    }

    const string CheckBox = "UI Root/LoadingPanel/Center_Anchor/Background/CheckBox";

    // The server publishes a client newer in its first two parts: the loading panel's box asks
    // for the new client (OK opens the download address), and the game quits after the choice
    // or after 30 seconds.
    [Theory]
    [InlineData("1.1.0", "BtnOk")]
    [InlineData("2.0.0", "BtnCancel")]
    [InlineData("1.2.3", null)]
    public void ANewerClientOnTheServerAsksForItAndQuits(string latest, string button)
    {
        GameServer.Settings.Set("ClientVersion", latest);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured because the only visible trace of opening the download
        // address is the "[OpenURL]" line.
        Console.SetOut(output);
        try
        {
            Play.StartGame("version-" + latest);
            Assert.True(Play.Until(() => GameObject.Find(CheckBox) != null));
            if (button != null)
            {
                Play.Do("click " + CheckBox + "/" + button);
            }
            else
            {
                // Running 29 then 2 more brackets the 30-second limit: no quit just before it,
                // quit just after it.
                PlayerLoop.RunFor(29);
                Assert.False(PlayerLoop.Quitting);
                PlayerLoop.RunFor(2);
            }
        }
        finally
        {
            Console.SetOut(console);
            GameServer.Settings.Set("ClientVersion", "");
        }
        Assert.True(PlayerLoop.Quitting);
        // The scene is still "Start", so the login screen was never loaded before quitting.
        Assert.Equal("Start", Application.loadedLevelName);
        // Comparing two booleans checks both ways: the address is printed after OK, and is absent
        // after Cancel or the timeout.
        Assert.Equal(button == "BtnOk", output.ToString().Contains("[OpenURL] " + GameServer.Settings.Get("DownloadUrl")));
    }

    [Theory]
    [InlineData("1.0.7")]
    [InlineData("0.9.0")]
    public void AnEqualOrOlderClientOnTheServerGoesOnToLogin(string latest)
    {
        GameServer.Settings.Set("ClientVersion", latest);
        try
        {
            Play.StartGame("version-" + latest);
            Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        }
        finally
        {
            GameServer.Settings.Set("ClientVersion", "");
        }
    }

    // With IsUseRemoteRes on, a newer resource version on the server brings its SerializeData.txt
    // into the data folder, and the game keeps using it when the server no longer offers it.
    [Fact]
    public void ANewerPublishedSerializeDataIsDownloadedAndUsedFromThenOn()
    {
        // A fresh GUID folder per run keeps published files from earlier runs out of this one.
        string publish = Path.Combine(Path.GetTempPath(), "GameTests", "publish-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(publish);
        CfgReferenceManager tables;
        using (FileStream file = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "SerializeData.txt")))
            tables = Serializer.Deserialize<CfgReferenceManager>(file);
        // The shipped value is 30, so seeing 45 later proves which copy of the tables was loaded.
        tables.GameConfigurationManager[0].AttackCountDown = 45;
        using (FileStream file = File.Create(Path.Combine(publish, "SerializeData.txt")))
            Serializer.Serialize(file, tables);
        GameServer.Settings.Set("PublishDir", publish);
        // With this resource version, start-up fetches the file published above.
        GameServer.Settings.Set("ResourceVersion", "1.0.1");
        try
        {
            Play.StartGame("remote-res");
            Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        }
        finally
        {
            GameServer.Settings.Set("ResourceVersion", "");
        }
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "jhx", "SerializeData.txt")));
        // The downloaded version is stored under the "GameVersion" record.
        Assert.Equal("1.0.1", LocalStorage.Instance.LoadRecord("GameVersion"));
        Assert.Equal(45, GameConfig.Instance.GetAttackCountdown());

        // The old table object is kept so the second start can be shown to load the tables anew.
        CfgReferenceManager first = DataConfigMgr.Instance.cfgMgr;
        // ResourceVersion is empty again here, so this start gets its 45 only from the downloaded
        // copy in the data folder.
        Play.StartGame("remote-res", true);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Login"));
        Assert.NotSame(first, DataConfigMgr.Instance.cfgMgr);
        Assert.Equal(45, GameConfig.Instance.GetAttackCountdown());
        Assert.NotNull(AssetBundleResources.Instance.LocalResourceList_.GetItem("jhx/SerializeData.txt"));
    }
}
