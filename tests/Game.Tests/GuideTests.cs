using System.IO;
using ProtoBuf;
using UnityEngine;
using Xunit;

// The newbie guide: the server's next guide opens GuideMask at home and the config's steps run in
// order (dialogues, arrow and finger masks handing the press on, the guide battles, the reward).
[Collection("PlayerLoop")]
public class GuideTests
{
    const string Mask = "HomeUI/GuideMask/Center_Anchor/";
    const string Battle = "HomeUI/BattlePanel/Center_Anchor/Background/";
    const string Control = Battle + "GirdContainer/ChessBoard/BoardControl(Clone)";
    static GuideDataManager Guide { get { return Player.Instance.GuideDataMgr; } }

    static void Click(string path)
    {
        Assert.True(Play.Until(() => GameObject.Find(path) != null), "waiting for " + path);
        Assert.Equal(string.Empty, Play.Do("click " + path));
    }

    // A story line (typed out a letter at a time) or the mask's hint, then the click that ends it.
    static void Line(string panel, string text)
    {
        string label = panel == "GuideMask" ? Mask + "TextDi/Text" : "HomeUI/" + panel + "/Center_Anchor/Background/Content";
        Assert.True(Play.Until(() => GameObject.Find(label) != null && text.StartsWith(GameObject.Find(label).GetComponent<UILabel>().text)
            && GameObject.Find(label).GetComponent<UILabel>().text.Length > 0), "waiting for " + text);
        Click(panel == "GuideMask" ? Mask + "Collider" : "HomeUI/" + panel + "/Center_Anchor/Background");
    }

    // Drags the shown one-cell piece onto the given cell and (tap) taps it to put it down.
    static void DragPiece(int row, int column, bool tap)
    {
        Assert.Equal(string.Empty, Play.Do("drag " + Control + " " + Battle + "GirdContainer/ChessBoard/Block(Clone)#" + (row * 14 + column + 1)));
        if (tap)
            Assert.Equal(string.Empty, Play.Do("click " + Control));
    }

    [Fact]
    public void NewPlayerFollowsEveryGuideOnceFromTheHomeScreen()
    {
        Play.ToHome("guide17");
        Click("HomeUI/AnnouncementPanel/Center_Anchor/Btn_Ok");

        // Guide 1: the welcome story, the arrow to the first battle, the piece picked, dragged to
        // the start cell and put down, the computer's answer, the reward after the level-up popup.
        Line("StoryTopPanel", "Welcome! Place your pieces corner to corner and fill the board.");
        Line("StoryBottomPanel", "Got it. Let's play!");
        Line("GuideMask", "Tap here for your first battle.");
        Line("GuideMask", "Tap your piece.");
        DragPiece(4, 4, false);
        Line("GuideMask", "Tap the piece to put it down.");
        Assert.Equal(e_Camp.Red, BlockGirdManager.Instance.GetBlock(4, 4).GetCamp());
        Assert.Equal(e_Camp.Blue, BlockGirdManager.Instance.GetBlock(9, 9).GetCamp());
        Click("HomeUI/GrowLevTipPanel/Center_Anchor/Background/Btn_OK");
        const string Result = "HomeUI/PveAccountPanel/Center_Anchor/Background/";
        Assert.True(Play.Until(() => GameObject.Find(Result + "BtnsGrid/Btn_Quit") != null));
        Assert.Equal("100", GameObject.Find(Result + "RewardContainer/RewardExp/Value").GetComponent<UILabel>().text);
        Click(Result + "BtnsGrid/Btn_Quit");
        Assert.Equal(2, Player.Instance.GetLev());

        // Guide 2, opened at level 2 once the result is left: two lines, then the shop.
        Line("GuideMask", "Buy items in the shop.");
        Line("GuideMask", "They help you in ranked battles.");
        Click("HomeUI/ShopPanel/Center_Anchor/Btn_Close");

        // Guide 3, the item battle: after the first move the computer's scripted moon pauses the
        // battle for Lucy's lines and the beetle; the battle played out brings its reward and ends the guide.
        Line("GuideMask", "Try a battle with items.");
        Assert.True(Play.Until(() => BattleActorManager.Instance.GetGameStart()));
        Click(Battle + "SelfSelectContainer/Container/BoardFrame(Clone)");
        DragPiece(4, 4, true);
        Assert.Equal(e_Camp.Red, BlockGirdManager.Instance.GetBlock(4, 4).GetCamp());
        Line("StoryTopPanel", "Ha! My moon halved your time.");
        Assert.True(Guide.IsPuasingBattle_);
        Line("StoryBottomPanel", "Then my beetle stops my clock.");
        Line("GuideMask", "Tap the beetle to stop your clock.");
        Assert.True(Play.Until(() => Guide.IsWaitingBattleOver_ && Player.Instance.ItemDataMgr.GetItemCount(4) == 0));
        Assert.False(Guide.IsPuasingBattle_);
        PveBoard.PlayToTheEnd();
        Assert.True(Play.Until(() => GameObject.Find(Result + "BtnsGrid/Btn_Quit") != null));
        Assert.Equal("50", GameObject.Find(Result + "RewardContainer/RewardExp/Value").GetComponent<UILabel>().text);
        Assert.Equal("150", GameObject.Find(Result + "RewardContainer/RewardMoney/Value").GetComponent<UILabel>().text);
        Click(Result + "BtnsGrid/Btn_Quit");
        Assert.True(Play.Until(() => Guide.CurGuidingID_ == 0));

        // The next login brings no guide back.
        Play.StartGame("guide17", true);
        Play.SignInToHome();
        Click("HomeUI/AnnouncementPanel/Center_Anchor/Btn_Ok");
        PlayerLoop.RunFor(3);
        Assert.Null(GameObject.Find("HomeUI/GuideMask"));
        Assert.Equal(0, Guide.CurGuidingID_);
    }

    static pb.Guide Row(int guideId, GuideUIType type, string boards = "")
    {
        return new pb.Guide { GuideID = guideId, UIType = (int)type, BoardIDList = boards, Desc = "" };
    }

    [Fact]
    public void GuideStepsRunInConfigOrderWithTheirBoards()
    {
        GuideDataManager guide = new GuideDataManager();
        guide.AddGuidCongifData(Row(1, GuideUIType.Dialog, "[3,1,2]|[21,2]"));
        guide.AddGuidCongifData(Row(2, GuideUIType.ArrowMaskDesc));
        guide.AddGuidCongifData(Row(1, GuideUIType.ArrowMaskDesc));
        guide.AddGuidCongifData(Row(1, GuideUIType.BattleOver));

        guide.SetCurGuideID(1);
        Assert.Equal(new[] { GuideUIType.Dialog, GuideUIType.ArrowMaskDesc, GuideUIType.BattleOver },
            guide.CurGuideData_.ConvertAll(step => (GuideUIType)step.GetConfigData().UIType));
        Assert.True(guide.NeedBattleGuide());
        Assert.Equal(new[] { e_ShapeType.I1, e_ShapeType.I2, e_ShapeType.I3 }, guide.GetSelfBoardShapeList());
        Assert.Equal(new[] { e_ShapeType.I2, e_ShapeType.Y5 }, guide.GetRivalBoardShapeList());

        guide.CurSubGuideDataIndex_ = 1;
        Assert.Same(guide.CurGuideData_[1], guide.GetCurSubGuideData());
        Assert.Same(guide.CurGuideData_[2], guide.GetNextSubGuideData());
        guide.CurSubGuideDataIndex_ = 2;
        Assert.Null(guide.GetNextSubGuideData());
        // Once the battle reward came, the step finished last is still the current one.
        guide.CurSubGuideDataIndex_ = 3;
        Assert.Null(guide.GetCurSubGuideData());
        guide.HasGetGuideBattleReward_ = true;
        Assert.Same(guide.CurGuideData_[2], guide.GetCurSubGuideData());

        guide.SetCurGuideID(2);
        Assert.False(guide.NeedBattleGuide());
        guide.SetCurGuideID(9);
        Assert.Null(guide.CurGuideData_);
    }

    [Fact]
    public void TheServersNextGuideStartsFromItsFirstStepAndWaitsForItsLevel()
    {
        GuideDataManager saved = Player.Instance.GuideDataMgr;
        try
        {
            GuideDataManager guide = Player.Instance.GuideDataMgr = new GuideDataManager();
            guide.AddGuidCongifData(Row(1, GuideUIType.BattleOver));
            pb.Guide shop = Row(2, GuideUIType.ArrowMaskDesc);
            shop.GuideOpenLev = 2;
            guide.AddGuidCongifData(shop);
            guide.AddGuidCongifData(Row(3, GuideUIType.Dialog));
            guide.SetCurGuideID(1);
            guide.CurSubGuideDataIndex_ = 1;
            guide.HasGetGuideBattleReward_ = true;

            Next(2);
            Assert.Same(shop, guide.GetCurSubGuideData().GetConfigData());
            Assert.Equal(2, guide.GetCurLimiteLevel());
            Assert.False(guide.StartingGuiding_);
            Next(3);
            Assert.True(guide.StartingGuiding_);
        }
        finally
        {
            Player.Instance.GuideDataMgr = saved;
        }
    }

    // The message as the server sends it, then the mask shown as it starts a guide (PlayNextGuide).
    static void Next(int guideId)
    {
        MemoryStream body = new MemoryStream();
        Serializer.Serialize(body, new pb.GS2CNextGuideID { NextGuideID = guideId });
        GuideMsgHandler.Instance.OnGS2CNextGuideID(0, body.ToArray(), (int)body.Length);
        Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ = 0;
    }
}
