/*
 * Holds process-wide runtime settings as mutable static fields: remote server and resource
 * locations, resource path prefixes, version text, gate server overrides and feature switches for
 * guides, the server list, the test button and review mode.
 */
using pb;
using System;
public class RuntimeSetting
{
    public static string HttpServer = "http://res.game.example";
    public static string ServerListUrl = "http://res.game.example/new_server_list.json";
    public static string AnnouncementUrl = "http://res.game.example/blokus_announcement_list.json";
    public static string FileInfoPath = "jhx/fileinfo.xml";
    public static string FileInfoName = "fileinfo.xml";
    /// <summary>
    /// Built once from HttpServer during static initialization, so assigning HttpServer later
    /// leaves this Uri unchanged.
    /// </summary>
    public static Uri RemoteResourceUri = new Uri(HttpServer);

    public static bool IsUseRemoteRes = true;
    public static string UIResPath = "jhx/UI/";
    public static string MusicResPath = "jhx/Audio/";
    public static string GameVersion = "1.0.0.0";
    public static bool IsShowServerList = true;//是否显示服务器列表互动界面。否则开始游戏直接弹出。
    public static bool IsNeedGuide = false;
    public static bool IsNeedGuideNew = true;
    public static bool IsUseMyGateServer = false;
    public static string MyGateServerIp = string.Empty;
    public static int MyGateServerPort = 10803;
    public static bool ShowTestBtn = false;// 默认不开启，SDK如果禁用憋开启，client.json强制开启可开启
    public static string UCPayNotifyUrlPort = "7090";
    public static string ForceUpdateUrl = "http://update.game.example/client.json";
    public static bool IsReview = false;
    public static string AnalyticsUrl = "http://10.10.10.174:9090/Analytics";
}
