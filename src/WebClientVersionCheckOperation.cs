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
    /// Dot-separated segments are compared in order from the first, and a missing segment counts
    /// as 0.
    /// </summary>
    public bool GetCompareGameVersionResult(string newversion, string oldversion)
    {
        GameLog.Log("版本号:  new:" + newversion + "  old:" + oldversion);
        //字符串分割
        string[] oldversioninfo = oldversion.Split('.');
        string[] newversioninfo = newversion.Split('.');
        // int.Parse throws if a segment is empty or not numeric, for example a version
        // ending in a dot.
        int count = Mathf.Max(oldversioninfo.Length, newversioninfo.Length);
        for (int i = 0; i < count; i++)
        {
            int oldversione = i < oldversioninfo.Length ? int.Parse(oldversioninfo[i]) : 0;
            int newversione = i < newversioninfo.Length ? int.Parse(newversioninfo[i]) : 0;
            GameLog.Log("oldv:" + oldversione + "   newv:" + newversione);
            if (oldversione != newversione)
                return oldversione < newversione;
        }
        return false;

    }
}

public class VersionCheckData
{
    public string lastlVersion;
    public string iOSURL;
    public string UC_URL;
}
