using UnityEngine;

public class GameVersion
{
    public VersionCheckData VersionCheckData_;
    private string GAMEVERSION=string.Empty;
    private string NEWGAMEVERSION = string.Empty;
    #region InitSingleClass
    public static GameVersion Instance = new GameVersion();

    #endregion
    public void SetGameVersion(string version)
    {
        GAMEVERSION = version; 
    }

    public string GetGameVersion()
    {
        return GAMEVERSION;
    }


    public void SetNewGameVersion(string newversion)
    {
        NEWGAMEVERSION = newversion;
    }
    public string GetNewGameVersion()
    {
        return NEWGAMEVERSION;
    }

    /// <summary>
    /// Only the last dot-separated segment is compared, so "2.0.5" against "1.9.7" returns true (5
    /// &lt; 7) and the earlier segments never count.
    /// </summary>
    public bool GetCompareGameVersionResult(string newversion, string oldversion)
    {
        GameLog.Log("版本号:  new:" + newversion + "  old:" + oldversion);
        //字符串分割
        string[] oldversioninfo = oldversion.Split('.');
        string[] newversioninfo = newversion.Split('.');
        // int.Parse throws if the final segment is empty or not numeric, for example a version
        // ending in a dot.
        int oldversione = int.Parse(oldversioninfo[oldversioninfo.Length-1]);
        int newversione = int.Parse(newversioninfo[newversioninfo.Length-1]);
        GameLog.Log("oldv:" + oldversione + "   newv:" + newversione);
        return oldversione < newversione;

    }
}

public class VersionCheckData
{
    public string lastlVersion;
    public string iOSURL;
    public string UC_URL;
}
