/// <summary>
/// Process-wide mutable settings with defaults; any code can read or overwrite them, and the inited
/// and logined flags start false.
/// </summary>
public static class UCConfig {
    public static int serverid;
    public static bool debugMode;
    public static int orientation;
    public static bool enablePayHistory;
    public static bool enableLogout;

    public static int cpid = 63443;
    public static int gameid = 714589;
    public static string servername = "test1";

    public static int logLevel = 2;

    public static bool inited = false;

    public static int initRetryTimes = 0;

    public static bool logined = false;

    public static int loginUISwitch = 1;
}
