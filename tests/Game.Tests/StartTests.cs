using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("PlayerLoop")]
public class StartTests
{
    [Fact]
    public void StartUpLoadsTheShippedDataFiles()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "GameStartTest"));
        GameStart.RegisterScenes();
        PlayerLoop.Start(GameStart.FirstScene);
        Assert.NotNull(LoadingPanel.Instance);

        // The steps that ask the servers may fail without the stand-in server; the tables load anyway.
        Assert.True(PlayerLoop.RunUntil(() => DataConfigMgr.Instance.cfgMgr != null, 60));

        Assert.Equal("Prefabs/UI/HomeUI.prefab", AssetBundleResources.Instance.LocalResourceList_.GetItemByName("HomeUI").Path);
        Assert.Equal("Computer", EnvVariablesMgr.Instance.GetGameString(1023));
        Assert.Equal(30, GameConfig.Instance.GetAttackCountdown());
        Assert.Equal(10, GrowDataManager.Instance.PlayerLevMgr.GetMaxLev());
        Assert.Equal("Stage01", MessDataMgr.Instance.GetEditorData("Stage01").Name);
        PveStageData stage = PveStageDataManager.Instance.QueryPveStageData(1);
        Assert.Equal(4, stage.GetLimitDataList().Count);
        Assert.Equal("Medium", DataConfigMgr.Instance.QueryPveSimType(2).Name);
    }
}
