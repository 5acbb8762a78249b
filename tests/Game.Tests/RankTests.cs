/*
 * Checks the ranking screens against player records seeded on the in-process game server. The test
 * writes the player's primary ranked record under the server's world lock, opens the ranking
 * panel, and checks row order, rank sprites, the player's own row, score details, reward tiers and
 * the reset countdown. It then switches to the senior list to check how a player with no rank
 * there is shown. Rows are located by their name label through Social.Row, and sprites are read
 * from the Play.Show dump.
 */
using pb;
using Xunit;

[Collection("PlayerLoop")]
public class RankTests
{
    const string Panel = "HomeUI/RankPanel/Center_Anchor/Background/";
    const string Self = Panel + "SelfContainerPanel/RankListItem/";
    const string Rewards = "HomeUI/RankRewardDetailPanel/Center_Anchor/Background/";
    const string Detail = "HomeUI/RankDetailPanel/Center_Anchor/Background/";

    /// <summary>
    /// Finds a ranking row by the text of its name label.
    /// </summary>
    static string Row(string name)
    {
        return Social.Row(Panel + "ListContainer/sjScrollView(Clone)", "RankListItem(Clone)", "Name/Text", name);
    }

    static string Tier(string name)
    {
        return Social.Row(Rewards + "Container/sjScrollView(Clone)", "RankRewardRuleDetailItem(Clone)", "Name", name);
    }

    static string Sprite(string path)
    {
        // Finds the line in Play.Show for the given path and returns the sprite name after its "
        // [sprite " tag, which is 10 characters long, without the closing bracket; it returns null
        // when there is no such line.
        foreach (string line in Play.Show().Split('\n'))
            if (line.StartsWith(path + "  [sprite "))
                return line.Substring(path.Length + 10).TrimEnd(']');
        return null;
    }

    [Fact]
    public void RankListsShowTheOrderTheOwnRankItsDetailAndTheRewardTiers()
    {
        Social.ToHomePastTutorial("ranker1");
        string me = Player.Instance.GetName();
        // The server world is shared with the game's requests, so it is changed only under its
        // lock.
        lock (GameServer.World.Lock)
        {
            PvpRankInfo rank = GameServer.World.ByName(me).Rank(PvpBattleMode.Mode_1v1_Primary);
            rank.RankPoints = 200;
            rank.HighestScore = 70;
            rank.WinCount = 12;
            rank.WinPoints = 240;
            rank.FailCount = 4;
            rank.FailPoints = 40;
        }
        Play.Do("click HomeUI/BasePanel/Center_Anchor/BottomBtnsGrid/Btn_Rank");
        // The list is filled asynchronously, so the test waits for the player's own row.
        Assert.True(Play.Until(() => Row(me) != null));

        // By rank points: the seeded Mia (410) and Lily (260), then this player, then Oscar (140).
        string list = Panel + "ListContainer/sjScrollView(Clone)/RankListItem(Clone)";
        Assert.Equal(new[] { list, list + "#2", list + "#3", list + "#4" }, new[] { Row("Mia"), Row("Lily"), Row(me), Row("Oscar") });
        Assert.Equal("icon_chuji_paiming1", Sprite(Row("Mia") + "/RankPanel/Rank"));
        Assert.Equal("4", Social.Text(Row("Oscar") + "/RankPanel/Rank/Value"));
        // The own row repeats rank 3 together with the seeded highest score and points.
        Assert.Equal(new[] { "3", "70", "200" }, new[] { Social.Text(Self + "RankPanel/Rank/Value"), Social.Text(Self + "HighestScore/Value"), Social.Text(Self + "RankPoints/Value") });

        Play.Do("click " + Panel + "BottomBtnsGrid/Btn_ScoreDetail");
        Assert.Equal(new[] { "12", "240", "4", "40" }, new[] { Social.Text(Detail + "WinCount/Value"), Social.Text(Detail + "WinPoints/Value"), Social.Text(Detail + "FailCount/Value"), Social.Text(Detail + "FailPoints/Value") });
        Play.Do("click " + Detail + "Btn_Close");

        // The reward tiers of the mode, from the rank reward and mail tables; the player's own is green.
        Play.Do("click " + Panel + "BottomBtnsGrid/Btn_RewardDetail");
        Assert.Equal("Ranked battle (primary)", Social.Text(Rewards + "Title"));
        Assert.Equal("500", Social.Text(Tier("第1名") + "/RewardContainer/Money/Value"));
        Assert.Equal("frame_tiaomu_huang", Sprite(Tier("第1名") + "/Frame"));
        Assert.Equal("frame_tiaomu_lv", Sprite(Tier("第2-10名") + "/Frame"));
        // The countdown runs to the next 03:00 reset of the game's day.
        Assert.True(Play.Until(() => Social.Text(Rewards + "Time/Value") != null));
        string[] left = Social.Text(Rewards + "Time/Value").Split(':');
        long shown = long.Parse(left[0]) * 3600 + long.Parse(left[1]) * 60 + long.Parse(left[2]);
        // Seconds left until 03:00, measured on the game's day. For example, at 01:00 (tick mod
        // 86400 = 3600) this gives (97200 - 3600) mod 86400 = 7200, two hours; the shown value may
        // differ by up to 2 seconds.
        Assert.InRange((27 * 3600 - GameLogic.Instance.GetTodayCurTick() % 86400) % 86400 - shown, -2, 2);
        Play.Do("click " + Rewards + "BtnClose");

        // The senior list has Mia first, crowned; this player is not on it.
        Play.Do("click " + Panel + "Btn_1v1Senior");
        Assert.True(Play.Until(() => Row("Mia") == list));
        Assert.Equal("icon_huangguan_jin", Sprite(Row("Mia") + "/RankPanel/Rank"));
        // With no senior rank, the player has no row and their own row shows the off-list label.
        Assert.Null(Row(me));
        Assert.Equal("未上榜", Social.Text(Self + "RankPanel/Rank/Value"));
        Play.Do("click " + Panel + "BottomBtnsGrid/Btn_ScoreDetail");
        Assert.True(Social.Shows("no rank data"));
        Play.Do("click " + Panel + "BottomBtnsGrid/Btn_RewardDetail");
        Assert.Equal("Ranked battle (senior)", Social.Text(Rewards + "Title"));
        Assert.Equal("1000", Social.Text(Tier("第1名") + "/RewardContainer/Money/Value"));
        // Since the player holds no senior rank, the 2-10 tier shows the same frame the first tier
        // had rather than the own-tier one.
        Assert.Equal("frame_tiaomu_huang", Sprite(Tier("第2-10名") + "/Frame"));
    }
}
