using System;
using UnityEngine;
using Xunit;

/// <summary>What the friend and rank tests share: a player past the tutorial, tips and list rows.</summary>
public static class Social
{
    /// <summary>
    /// To the home screen as a player who has finished the tutorial (whose guide would otherwise
    /// take the screen): the account is opened on the server, guides done, before the game signs
    /// in as it ("sid-" + account is the UC stand-in's session id) and creates its role.
    /// </summary>
    public static void ToHomePastTutorial(string account)
    {
        Play.StartServer();
        lock (GameServer.World.Lock)
            GameServer.World.NewAccount("sid-" + account).GuideFinished = int.MaxValue;
        Play.ToHome(account);
    }

    /// <summary>Runs the game until a floating tip (or any label) shows the text.</summary>
    public static bool Shows(string text)
    {
        return Play.Until(() => Play.Show().Contains("[\"" + text + "\"]"), 10);
    }

    /// <summary>The text `show` gives the label at a terminal path, null if it shows none.</summary>
    public static string Text(string path)
    {
        foreach (string line in Play.Show().Split('\n'))
            if (line.StartsWith(path + "  [\"") && line.EndsWith("\"]"))
                return line.Substring(path.Length + 4, line.Length - path.Length - 6);
        return null;
    }

    /// <summary>The terminal path of the active row of a list whose label at labelPath reads text, null if none.</summary>
    public static string Row(string list, string rowName, string labelPath, string text)
    {
        GameObject container = GameObject.Find(list);
        int n = 0;
        for (int i = 0; container != null && i < container.transform.childCount; i++)
        {
            Transform row = container.transform.GetChild(i);
            if (row.name != rowName || !row.gameObject.activeSelf)
                continue;
            n++;
            if (row.Find(labelPath).GetComponent<UILabel>().text == text)
                return list + "/" + rowName + (n > 1 ? "#" + n : "");
        }
        return null;
    }
}
