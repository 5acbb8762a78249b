/*
 * Drives the home screen's shop through simulated clicks, then reads UI labels, client state and
 * server totals. One test buys items with gold: it traces the purchase dialog's count and cost,
 * the refusal when the cost is more than the player's gold, and the shop's opening-level gate. The
 * other buys gold through the pay SDK and checks that only an order marked paid adds it. Each test
 * starts from a fresh account reached through Play.ToHome, and the traced amounts assume that
 * account holds 500 gold.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Puts the class in the same xUnit collection as the other game tests, so they run one at a time
/// against the single game loop and its singletons.
/// </summary>
[Collection("PlayerLoop")]
public class ShopTests
{
    const string Home = "HomeUI/BasePanel/Center_Anchor/";
    const string Shop = "HomeUI/ShopPanel/Center_Anchor/TweenContainer/";
    const string Purchase = "HomeUI/PurchasePanel/Center_Anchor/BG/";

    static string Label(string path)
    {
        // Throws a NullReferenceException when nothing is at the path, so a missing panel fails
        // the test at the read.
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    // A tip shows for a moment, so it is looked for while the game runs.
    public static bool Tip(string text)
    {
        // Polls the dumped UI text with a limit of 3 while the loop runs, because a single
        // snapshot could miss a tip that has already faded.
        return Play.Until(() => Play.Show().Contains(text), 3);
    }

    [Fact]
    public void ItemsAreBoughtWithGoldTheGoldCoversFromTheShopsOpeningLevel()
    {
        Play.ToHome("shop13");
        Play.Do("click " + Home + "BottomBtnsGrid/Btn_Shop");
        Assert.True(Play.Until(() => GameObject.Find(Shop + "ListGrid") != null));
        string row = Shop + "ListGrid/ItemListContainer/sjScrollView(Clone)/ShopListItem(Clone)/";
        Assert.Equal("Move first in the next battle.", Label(row + "Desc"));

        // The first row, the Hourglass at 30: never fewer than one, two of them.
        Play.Do("click " + row + "BuyButton");
        Assert.True(Play.Until(() => GameObject.Find(Purchase + "Btn_Ok") != null));
        // Sub at the starting count of 1 leaves it at 1; then two Adds and one Sub give 2, so the
        // cost is 2 × 30 = 60.
        Play.Do("click " + Purchase + "PurchaseNum/Sub");
        Assert.Equal("1", Label(Purchase + "PurchaseNum/Value"));
        Assert.Equal("30", Label(Purchase + "Cost/GoldIcon/Value"));
        Play.Do("click " + Purchase + "PurchaseNum/Add");
        Play.Do("click " + Purchase + "PurchaseNum/Add");
        Play.Do("click " + Purchase + "PurchaseNum/Sub");
        Assert.Equal("60", Label(Purchase + "Cost/GoldIcon/Value"));
        Play.Do("click " + Purchase + "Btn_Ok");
        Assert.True(Tip("You got Hourglass x2"));
        // The 500 starting gold less 60 leaves 440, and both the shop and the home screen must
        // show it.
        Assert.Equal("440", Label(Shop + "Gold/GoldDi/Value"));
        Assert.True(Play.Until(() => Label(Home + "Money/Value") == "440"));
        Assert.Equal("2", Label(row + "ItemIconContainer/ItemIcon(Clone)/CountDi/Count"));

        // Fifteen cost 450: refused before anything is sent; fourteen, 420, are bought.
        Play.Do("click " + row + "BuyButton");
        Assert.True(Play.Until(() => GameObject.Find(Purchase + "Btn_Ok") != null));
        // Fourteen Adds from the starting count of 1 give 15, which costs 15 × 30 = 450, more than
        // the 440 held.
        for (int i = 1; i < 15; i++)
            Play.Do("click " + Purchase + "PurchaseNum/Add");
        Assert.Equal("450", Label(Purchase + "Cost/GoldIcon/Value"));
        Play.Do("click " + Purchase + "Btn_Ok");
        Assert.True(Tip("Not enough gold."));
        // The client refuses the purchase itself, so the balance is unchanged.
        Assert.Equal(440, Player.Instance.GetMoney());
        Play.Do("click " + Purchase + "PurchaseNum/Sub");
        Play.Do("click " + Purchase + "Btn_Ok");
        // Item 1's count goes from 2 to 16 with 14 more, and 440 − 420 leaves 20.
        Assert.True(Play.Until(() => Player.Instance.ItemDataMgr.GetItemCount(1) == 16));
        Assert.Equal(20, Player.Instance.GetMoney());
        Assert.Null(GameObject.Find(Purchase + "Btn_Ok"));
        Play.Do("click HomeUI/ShopPanel/Center_Anchor/Btn_Close");
        PlayerLoop.RunFor(1);

        // Below the opening level the shop stays shut.
        pb.GameConfiguration config = DataConfigMgr.Instance.QueryGameConfiguration(1);
        // Every test in the process shares this configuration row, so the finally block sets the
        // level back to 1 even when an assertion fails.
        config.ShopOpenLev = 2;
        try
        {
            Play.Do("click " + Home + "BottomBtnsGrid/Btn_Shop");
            Assert.True(Tip("The shop opens at level 2."));
            Assert.Null(GameObject.Find(Shop + "ListGrid"));
        }
        finally
        {
            config.ShopOpenLev = 1;
        }
    }

    [Fact]
    public void GemsArriveOnlyForAnOrderThePaySdkReportsPaid()
    {
        Play.ToHome("pay13");
        Play.Do("click " + Home + "Money/Btn_Add");
        // The money button opens the same shop panel. Waiting for the grid's x to pass −600 makes
        // sure the panel has moved to the gold list before its rows are looked up.
        Assert.True(Play.Until(() => GameObject.Find(Shop + "ListGrid") != null && GameObject.Find(Shop + "ListGrid").transform.localPosition.x < -600));
        string gems = Shop + "ListGrid/GoldListContainer/sjScrollView(Clone)/ShopListItem(Clone)/";
        Assert.Equal("60 gold", Label(gems + "Desc"));

        Play.Do("click " + gems + "BuyButton");
        // The waiting panel appears as soon as the order starts. It must clear on its own when the
        // SDK does not report the order paid, and the balance stays at 500.
        Assert.NotNull(GameObject.Find("HomeUI/WaitingPanel"));
        Assert.True(Play.Until(() => GameObject.Find("HomeUI/WaitingPanel") == null));
        PlayerLoop.RunFor(1);
        Assert.Equal("500", Label(Home + "Money/Value"));

        // Only the order after this call is marked paid, so this click adds the 60 gold: 500 + 60
        // = 560.
        UCGameSdk.TestMarkNextOrderPaid();
        Play.Do("click " + gems + "BuyButton");
        Assert.True(Play.Until(() => Label(Home + "Money/Value") == "560"));
        Assert.Null(GameObject.Find("HomeUI/WaitingPanel"));
        Assert.Equal("560", Label(Shop + "Gold/GoldDi/Value"));
    }
}
