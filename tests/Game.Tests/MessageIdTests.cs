/*
 * Reads the game's source as text and uses regular expressions to check each message id that is
 * registered for a handler or passed to a send. Each id must equal the MsgDef value of the message
 * class involved. Ids are collected as they are met, so afterwards every PACKETID member and every
 * MsgID field must have turned up at least once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class MessageIdTests
{
    /// <summary>
    /// Reads the scripts: for each handler of GameLogic's table, the class it deserialises (or the
    /// message its name gives when it parses none), and for each send, the class of the message
    /// passed. Each id must be that class's MsgDef id, and every PACKETID and MsgID must be met.
    /// </summary>
    [Fact]
    public void EveryIdSentOrHandledIsTheMsgDefIdOfItsMessage()
    {
        // Climbs from the test binaries' folder, one parent at a time, to the first folder holding
        // src/GameLogic.cs.
        string src = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(src, "src", "GameLogic.cs")))
            src = Path.GetDirectoryName(src.TrimEnd(Path.DirectorySeparatorChar));
        src = Path.Combine(src, "src");
        List<string> wrong = new List<string>();
        HashSet<string> met = new HashSet<string>();
        void Check(string id, string message, string where)
        {
            // Dropping the cast leaves an id as PACKETID.X or MsgID.X, the form the closing
            // Contains checks look for.
            id = id.Replace("(int)", "");
            met.Add(id);
            MsgDef def;
            if (!Enum.TryParse(message, out def) || (int)def != IdValue(id))
                wrong.Add(where + ": " + id + " carries " + message);
        }

        string table = File.ReadAllText(Path.Combine(src, "GameLogic.cs"));
        foreach (Match m in Regex.Matches(table, @"RegisterMessageHandler\(\(int\)\(?(PACKETID\.\w+)\)?, (\w+)\.Instance\.On(\w+)\)"))
        {
            string message = m.Groups[3].Value;
            string handlerFile = Path.Combine(src, m.Groups[2].Value + ".cs");
            // Takes the first Deserialize<T> in the On method, stopping at the next void so
            // another method's call is not picked up; with no match, the name after On stands for
            // the message.
            Match parsed = File.Exists(handlerFile)
                ? Regex.Match(File.ReadAllText(handlerFile), @"void On" + message + @"\((?:(?!\bvoid\s)[\s\S])*?Deserialize<(\w+)>")
                : Match.Empty;
            Check(m.Groups[1].Value, parsed.Success ? parsed.Groups[1].Value : message, "GameLogic.cs");
        }
        foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
        {
            string text = File.ReadAllText(file);
            foreach (Match m in Regex.Matches(text, @"\.Send(?:ToGS|ToGAS|ToLS)?\(((?:\(int\))?(?:MsgID|PACKETID|MsgDef)\.\w+|\d+),\s*(\w+)\)"))
            {
                // The message class is the type of the last declaration of the sent variable
                // before the send, as in "Type name =" or "Type name;"; with none found it is "?",
                // which TryParse rejects.
                MatchCollection declared = Regex.Matches(text.Substring(0, m.Index), @"\b([A-Z]\w*)\s+" + m.Groups[2].Value + @"\s*[=;]");
                Check(m.Groups[1].Value, declared.Count > 0 ? declared[declared.Count - 1].Groups[1].Value : "?", Path.GetFileName(file));
            }
        }

        Assert.Empty(wrong);
        foreach (string name in Enum.GetNames(typeof(PACKETID)))
            Assert.Contains("PACKETID." + name, met);
        foreach (System.Reflection.FieldInfo field in typeof(MsgID).GetFields())
            Assert.Contains("MsgID." + field.Name, met);
    }

    /// <summary>
    /// A bare number is parsed as is, MsgID.X is read from the constant, and PACKETID.X or MsgDef.X
    /// from its enum.
    /// </summary>
    static int IdValue(string id)
    {
        string[] parts = id.Split('.');
        if (parts.Length == 1)
            return int.Parse(id);
        if (parts[0] == "MsgID")
            return (int)typeof(MsgID).GetField(parts[1]).GetRawConstantValue();
        return parts[0] == "PACKETID" ? (int)Enum.Parse<PACKETID>(parts[1]) : (int)Enum.Parse<MsgDef>(parts[1]);
    }
}
