/*
 * Loads text strings from an XML TextAsset in Unity Resources into an ID-to-text dictionary. Init
 * reads only the GameString children of the root Config node. GetGameString then answers lookups
 * from that dictionary, returning a fixed emoticon string for any unknown ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class EnvVariablesMgr
{
    //GameString.xml相关字典
    private Dictionary<int, string> GameStringDic_ = new Dictionary<int, string>();

    public static EnvVariablesMgr Instance = new EnvVariablesMgr();

    public void Init()
    {
        // If the resource is missing, Resources.Load returns null and reading .text throws
        // NullReferenceException.
        TextAsset textAsset = Resources.Load<TextAsset>("Config/EnvionmentVariables");
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external references in the document are not fetched.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(textAsset.text);

        XmlNodeList itemPropertyList = xmlDoc.SelectSingleNode("Config").ChildNodes;
        foreach (XmlNode itemPropertyNode in itemPropertyList)
        {
            if (itemPropertyNode.Name == "GameString")
            {
                // A missing or empty ID reads as 0; non-numeric ID text makes int.Parse throw.
                int gameStrID = AnalyzeXmlToInt(itemPropertyNode, "ID");
                string gameStr = AnalyzeXmlToString(itemPropertyNode, "Content");
                // Entries with empty or missing Content are skipped, and for a repeated ID the
                // first entry is kept.
                if (gameStr == string.Empty) continue;
                if (!GameStringDic_.ContainsKey(gameStrID))
                    GameStringDic_.Add(gameStrID, gameStr);
            }
        }
    }

    /// <summary>
    /// 从xml读int值
    /// </summary>
    private int AnalyzeXmlToInt(XmlNode node, string key)
    {
        if (node.Attributes[key] != null)
        {
            string propertyStr = node.Attributes[key].Value;
            if (propertyStr.Length > 0)
            {
                return int.Parse(propertyStr);
            }
        }
        return 0;
    }

    /// <summary>
    /// 从xml读String值
    /// </summary>
    private string AnalyzeXmlToString(XmlNode node, string key)
    {
        if (node.Attributes[key] != null)
        {
            return node.Attributes[key].Value;
        }
        return string.Empty;
    }
    public string GetGameString(int id)
    {
        string content = string.Empty;
        if (GameStringDic_.TryGetValue(id,out content))
        {
            return content;
        }
        else
        {
            return "o(∩_∩)o";
        }
    }
}
