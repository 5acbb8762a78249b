using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

// The mailbox, played through the home screen against the stand-in server, whose new
// roles get three mails: "Welcome" (200 gold and item 8), "Battle items" (items), "Rules" (none).
[Collection("PlayerLoop")]
public class MailTests
{
    const string Home = "HomeUI/BasePanel/Center_Anchor/";
    const string Read = "HomeUI/MailReadPanel/Center_Anchor/Background/";

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    // The active rows of the list, in their order (asking a blank container for components would
    // grow one).
    static Transform[] Rows()
    {
        Transform view = GameObject.Find("HomeUI/MailPanel/Center_Anchor/Background/Container/sjScrollView(Clone)").transform;
        return Enumerable.Range(0, view.childCount).Select(view.GetChild).Where(row => row.name == "MailListItem(Clone)" && row.gameObject.activeSelf).ToArray();
    }

    static string Mailbox()
    {
        return string.Join(", ", Rows().Select(row => row.FindChild("Title/Text").GetComponent<UILabel>().text
            + (row.FindChild("ReadFlag").gameObject.activeSelf ? " (new)" : "") + (row.FindChild("Btn_Delete").gameObject.activeSelf ? " (delete)" : "")));
    }

    static void Open(string topic)
    {
        Rows().First(row => row.FindChild("Title/Text").GetComponent<UILabel>().text == topic).gameObject.SendMessage("OnClick");
        PlayerLoop.RunFor(1);
    }

    [Fact]
    public void MailIsReadItsAttachmentTakenAndDeletedAndNewMailArrives()
    {
        Play.ToHome("mail1");
        GameServer.Account server = GameServer.World.BySid("sid-mail1");
        Assert.NotNull(GameObject.Find(Home + "Btn_Mail/Tip"));
        Play.Do("click " + Home + "Btn_Mail");
        PlayerLoop.RunFor(1);
        Assert.Equal("Welcome (new), Battle items (new), Rules (new)", Mailbox());

        // Opening marks it read; its attachment then arrives, and the same button deletes it.
        Open("Welcome");
        Assert.Equal("Welcome! Here is some gold and an item to start with.", Text(Read + "ContainerBackground/Content/Text"));
        Assert.True(Play.Until(() => server.Mails.First(mail => mail.Topic == "Welcome").ReadFlag, 5));
        int items = Player.Instance.ItemDataMgr.GetItemCount(8);
        Play.Do("click " + Read + "Btn_Receive");
        Assert.True(Play.Until(() => Text(Home + "Money/Value") == "700", 5));
        Assert.Equal(items + 1, Player.Instance.ItemDataMgr.GetItemCount(8));
        Assert.Equal("Delete", Text(Read + "Btn_Receive/Text"));
        Assert.Equal("Battle items (new), Rules (new), Welcome (delete)", Mailbox());
        Play.Do("click " + Read + "Btn_Receive");
        Assert.True(Play.Until(() => Mailbox() == "Battle items (new), Rules (new)", 5));
        Assert.Null(GameObject.Find("HomeUI/MailReadPanel"));

        // A mail without attachment offers only Delete.
        Open("Rules");
        Assert.Equal("Delete", Text(Read + "Btn_Receive/Text"));
        Play.Do("click " + Read + "Btn_Receive");
        Assert.True(Play.Until(() => Mailbox() == "Battle items (new)", 5));

        // Read and taken, a mail is deleted from the list.
        Open("Battle items");
        Play.Do("click " + Read + "Btn_Receive");
        PlayerLoop.RunFor(1);
        Play.Do("click " + Read + "Btn_Close");
        Assert.Equal("Battle items (delete)", Mailbox());
        Assert.Null(GameObject.Find(Home + "Btn_Mail/Tip"));
        Rows()[0].FindChild("Btn_Delete").gameObject.SendMessage("OnClick");
        Assert.True(Play.Until(() => Mailbox() == "", 5));
        Assert.Empty(server.Mails);

        // A mail sent now arrives in the open, empty mailbox.
        new HttpClient().GetStringAsync("http://127.0.0.1:" + GameServer.Settings.Get("HttpPort") + "/admin/mail?account=mail1&type=2").Wait();
        Assert.True(Play.Until(() => Mailbox() == "Gift code (new)", 5));
        Assert.NotNull(GameObject.Find(Home + "Btn_Mail/Tip"));
    }
}
