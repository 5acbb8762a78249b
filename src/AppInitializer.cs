/*
 * Runs the start-up chain that ends in the Login scene. Awake sets the singleton, keeps Main
 * Camera across scenes with SDK callback components attached and starts the SDK; InitGame then
 * sets up logging, launches the InitApp coroutine and applies screen settings. InitApp reads the
 * bundled RuntimeSetting.json, checks the server's forced-update data, reads the local
 * fileinfo.xml, may download changed files and loads audio and effect bundles, and that bundle
 * step sets InitResOver. Update polls the flag to start the announcement and config-table loads
 * side by side, and changes scene once both report done. Settings, versions and bundles are shared
 * through the RuntimeSetting, GameVersion and AssetBundleResources singletons.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Linq;
using System.Collections.Generic;
using LitJson;




public class AppInitializer : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently awoken instance; CheckIsForceUpdateAndShowGift writes IsShowGift
    /// through it.
    /// </summary>
    public static AppInitializer Instance;

    //资源加载刷新结束
    private bool InitResOver = false;
    //配置数据加载结束
    private bool InitConfig = false;
    //公告加载结束
    private bool InitAnnounce = false;

    /// <summary>
    /// Taken from GiftEnable in the force-update response; stays false if that request fails.
    /// </summary>
    public bool IsShowGift = false;
    void Awake()
    {
        Instance = this;

        GameObject go = GameObject.Find("Main Camera");
        // Keeping the camera alive preserves the SDK callback components added next when
        // ChangeScene loads Login. GameObject.Find returns null if no active object has this name.
        DontDestroyOnLoad(go);

        go.AddComponent<ShareSDKCallback>();
        go.AddComponent<UCCallbackMessage>();
        SDKManager.Instance.InitSDK();
    }
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// InitApp is only started here, so InitGameSetting runs in the same frame, before any file or
    /// network step finishes.
    /// </summary>
    public void InitGame()
    {
        InitLogInfo();
        StartCoroutine(InitApp());
        InitGameSetting();
    }
    /// <summary>
    /// Each yield return StartCoroutine waits for the nested coroutine to end, so resources are
    /// handled only after the runtime settings; an error that ends InitRuntimeSetting early does
    /// not stop InitResourece from running.
    /// </summary>
    IEnumerator InitApp()
    {
        yield return StartCoroutine(InitRuntimeSetting());
        yield return StartCoroutine(InitResourece());
    }
    public void InitLogInfo()
    {
        SetDesc("InitLogInfo");

        GameLog.CreateOutDoc(0);
        GameLog.InitLogType(CustomLogType.ALL, true);
    }
    IEnumerator InitRuntimeSetting()
    {
        GameLog.Log("初始化RuntimeSetting");
        SetDesc("初始化RuntimeSetting");
        // The streaming-assets URL points inside the Android package, so the file is read through
        // WWW rather than System.IO.
        string runtimeSettingPath = GetWWWStreamingAssetPath() + "RuntimeSetting.json"; //本地配置文件
       
        string runtimeSettingContent_ = string.Empty;
        WWW www = new WWW(runtimeSettingPath);
        yield return www;
        // On a read error the coroutine ends here, leaving RuntimeSetting untouched and skipping
        // the version check.
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.LogError(www.error);
            yield break;
        }
        runtimeSettingContent_ = www.text;

        Debug.Log(string.Format("123123{0}", runtimeSettingPath));
        SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(runtimeSettingContent_);
        RuntimeSetting.HttpServer = (string)node["HttpServer"];
        RuntimeSetting.ServerListUrl = (string)node["ServerListUrl"];
        RuntimeSetting.AnnouncementUrl = (string)node["AnnouncementUrl"];
        RuntimeSetting.FileInfoPath = (string)node["FileInfoPath"];
        // Uri(string) throws if HttpServer is not an absolute URI; later code resolves remote
        // paths against this base.
        RuntimeSetting.RemoteResourceUri = new Uri(RuntimeSetting.HttpServer);
        // Integer flags: 1 means true, any other value false.
        if (node["IsUseRemoteRes"].AsInt == 1)
        {
            RuntimeSetting.IsUseRemoteRes = true;
        }
        else
        {
            RuntimeSetting.IsUseRemoteRes = false;
        }
        RuntimeSetting.GameVersion = (string)node["GameVersion"];
        RuntimeSetting.IsShowServerList = node["IsShowServerList"].AsInt == 1 ? true : false;
        RuntimeSetting.IsNeedGuideNew = node["IsNeedGuide"].AsInt == 1 ? true : false;
        RuntimeSetting.IsUseMyGateServer = node["IsUseMyGateServer"].AsInt == 1 ? true : false;
        RuntimeSetting.MyGateServerIp = (string)node["MyGateServerIp"];
        RuntimeSetting.MyGateServerPort = node["MyGateServerPort"].AsInt;
        RuntimeSetting.ShowTestBtn = node["ShowTestBtn"].AsInt == 1 ? true : false;
        RuntimeSetting.UCPayNotifyUrlPort = (string)node["UCPayNotifyUrlPort"];
        RuntimeSetting.AnalyticsUrl = (string)node["AnalyticsUrl"];
        GameVersion.Instance.SetGameVersion(RuntimeSetting.GameVersion);

        JsonData jd = JsonMapper.ToObject(runtimeSettingContent_);
        RuntimeSetting.ForceUpdateUrl = jd["ForceUpdateUrl"].ToString();
        // The version passed is the one just stored from the file's GameVersion, so the server
        // check compares against the bundled version.
        yield return StartCoroutine(CheckIsForceUpdateAndShowGift(GameVersion.Instance.GetGameVersion()));
        yield return 0;
    }

    /// <summary>
    /// Downloads the JSON at ForceUpdateUrl, copies GiftEnable into IsShowGift, sets
    /// RuntimeSetting.IsReview when ReviewVersion equals the client version, stores ChkUpdateClient
    /// as VersionCheckData_, then compares the first two dot-separated parts of its lastlVersion
    /// with the client version. A request error only logs and returns, with gift and review flags
    /// untouched.
    /// </summary>
    IEnumerator CheckIsForceUpdateAndShowGift(string clientVersion)
    {
        string url = RuntimeSetting.ForceUpdateUrl;
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.LogError("获取服务器版本号出错, error: " + www.error);
            yield break;
        }

        string jsonStr = www.text.Trim();
        JsonData jd = JsonMapper.ToObject(jsonStr);
        bool isShowGift = (bool)jd["GiftEnable"];
        Instance.IsShowGift = isShowGift;
        //判断是否为审核版本
        string reviewVersion = jd["ReviewVersion"].ToString();
        // IsReview is only ever set to true here, never cleared.
        if (reviewVersion == clientVersion)
        {
            RuntimeSetting.IsReview = true;
        }
        GameVersion.Instance.VersionCheckData_ = JsonMapper.ToObject<VersionCheckData>(jd["ChkUpdateClient"].ToJson());
        // An exact string match ends the check without parsing; otherwise both versions need at
        // least two numeric parts or the conversions below throw.
        if (string.Equals(GameVersion.Instance.VersionCheckData_.lastlVersion, clientVersion))
        {
            yield break;
        }

        // Example: client 1.2.5 against server 1.3.0 has equal majors and minor 2 < 3, so the
        // update box appears; client 1.2.3 against 1.2.4 passes both checks because the third part
        // is never compared.
        string[] clientVersionAry = clientVersion.Split('.');
        string[] serverVersionAry = GameVersion.Instance.VersionCheckData_.lastlVersion.Split('.');

        int clientMainVersion = Convert.ToInt32(clientVersionAry[0].Trim());
        int serverMainVersion = Convert.ToInt32(serverVersionAry[0].Trim());
        if (clientMainVersion < serverMainVersion)
        {
            LoadingPanel.Instance.CheckBox("版本过旧, 请重新下载客户端.", CallDownLoadNewVersionGame);
            // CheckBox is given CallDownLoadNewVersionGame, which opens the download link and
            // quits; this coroutine itself quits after 30 seconds.
            yield return new WaitForSeconds(30);
            Application.Quit();
        }

        int clientMidVersion = Convert.ToInt32(clientVersionAry[1].Trim());
        int serverMidVersion = Convert.ToInt32(serverVersionAry[1].Trim());
        // The minor check applies only when majors match, so client 2.0 against server 1.5 is not
        // forced.
        if (clientMainVersion == serverMainVersion && clientMidVersion < serverMidVersion)
        {
            LoadingPanel.Instance.CheckBox("版本过旧, 请重新下载客户端.", CallDownLoadNewVersionGame);
            yield return new WaitForSeconds(30);
            Application.Quit();
        }
    }

    /// <summary>
    /// Opens the update URL for the ANDR_UC or IOS_APPLE channel; any other channel only logs. The
    /// app quits in every case.
    /// </summary>
    public void CallDownLoadNewVersionGame()
    {
        switch (SDKManager.Instance.SDK)
        {
            case SDKManager.e_SDK.ANDR_UC:
                Application.OpenURL(GameVersion.Instance.VersionCheckData_.UC_URL);
                break;
            case SDKManager.e_SDK.IOS_APPLE:
                Application.OpenURL(GameVersion.Instance.VersionCheckData_.iOSURL);
                break;
            default:
                GameLog.LogError("没找处理该渠道的更新地址, SDK: " + SDKManager.Instance.SDK.ToString());
                break;
        }
        Application.Quit();
    }

    //初始化资源
    IEnumerator InitResourece()
    {
        SetDesc("InitResourece");
        yield return StartCoroutine(InitLocalResInfoXml());
        if (RuntimeSetting.IsUseRemoteRes)
        {
            GameLog.Log("远程下载开启");
            SetDesc("InitResourece 远程下载开启");
            yield return StartCoroutine(InitRemoteResources());
        }
        else
        {
            GameLog.Log("远程下载禁用");
            SetDesc("InitResourece 远程下载禁用");
            yield return StartCoroutine(PrepareResources());
        }
    }

    //初始化本地资源
    IEnumerator InitLocalResInfoXml()
    {
        GameLog.Log("读取本地资源列表");
        SetDesc("读取本地资源列表");
        AssetBundleResources.Instance.LocalResourceList_ = new XmlResourceList();
        // A fileinfo.xml in persistent data, written by a previous DownloadNewResources, takes
        // priority over the one shipped in streaming assets.
        string path = GetWWWPersistentDataPath() + "fileinfo.xml";

        if (!File.Exists(Path.Combine(Application.persistentDataPath, "fileinfo.xml")))
        {
            path = GetWWWStreamingAssetPath() + "fileinfo.xml";
        }

        yield return StartCoroutine(ReadFileinfoByWWW(path, AssetBundleResources.Instance.LocalResourceList_));
    }

    //初始化远程资源
    IEnumerator InitRemoteResources()
    {
        GameLog.Log("准备下载更新资源");
        SetDesc("准备下载更新资源");
        yield return StartCoroutine(GetGameVersion());
        // Downloads run only when GetCompareGameVersionResult returns true for the remote version
        // fetched by GetGameVersion against the current one; otherwise bundles load from existing
        // files.
        if(GameVersion.Instance.GetCompareGameVersionResult(GameVersion.Instance.GetNewGameVersion(), GameVersion.Instance.GetGameVersion()))
        {
            if (CheckPhoneNetWork())
            {
                yield return StartCoroutine(ContinueDownLoad());
            }
            else
            {
                // Off wifi the chain stops here: PrepareResources, and so InitResOver, waits until
                // the dialog calls IgnoreNoWifi.
                LoadingPanel.Instance.CheckBox("当前处于非wifi环境下，是否继续下载更新？", IgnoreNoWifi);
            }
        }
        else //没有新版游戏或新版游戏下载出错均视为0
        {
            yield return StartCoroutine(PrepareResources());
        }
    }

    private bool CheckPhoneNetWork()
    {
        // Only LAN reachability counts as wifi; carrier data returns false.
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// The remote list must be read before DownloadNewResources, which iterates it, and bundles are
    /// prepared last so freshly written persistent files are found.
    /// </summary>
    IEnumerator ContinueDownLoad()
    {
        yield return StartCoroutine(InitRemoteResInfoXml());
        yield return StartCoroutine(DownloadNewResources());
        yield return StartCoroutine(PrepareResources());
    }

    //读取远程资源
    IEnumerator InitRemoteResInfoXml()
    {
        GameLog.Log("读取远程资源列表");
        SetDesc("读取远程资源列表");
        Uri uri = new Uri(RuntimeSetting.RemoteResourceUri, "blokus/fileinfo.xml");
        string path = uri.AbsoluteUri;
        AssetBundleResources.Instance.RemoteResourceList_ = new XmlResourceList();
        yield return StartCoroutine(ReadFileinfoByWWW(path, AssetBundleResources.Instance.RemoteResourceList_));
    }

    //WWW方式读取fileinfo.xml
    IEnumerator ReadFileinfoByWWW(string path, XmlResourceList reslist)
    {
        // Fills reslist from the XML at path; on a request error it only logs, leaving reslist as
        // constructed.
        WWW www = new WWW(path);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.Log(www.error);
            yield break;
        }
        reslist.ReadFromXml(www.text);
    }

    //读取网络上的游戏版本号
    IEnumerator GetGameVersion()
    {
        // Reads the server copy of RuntimeSetting.json to set the new game version, then makes the
        // version stored by UpdateLocalGameVersion, or the bundled one if none is stored, the
        // current version.
        GameLog.Log("获取游戏版本号");
        SetDesc("获取游戏版本号");
        // Built by plain concatenation, unlike the Uri-based paths, so HttpServer needs its
        // trailing slash here.
        string runtimeSettingPath = RuntimeSetting.HttpServer + "blokus/RuntimeSetting.json";//网络上文件
        WWW www = new WWW(runtimeSettingPath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.LogError(www.error);
            yield break;
        }

        SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(www.text);
        GameVersion.Instance.SetNewGameVersion((string)node["GameVersion"]);
        string oldversion = LocalStorage.Instance.LoadRecord("GameVersion", false);
        if (string.IsNullOrEmpty(oldversion))
        {
            oldversion = GameVersion.Instance.GetGameVersion();
        }

        GameVersion.Instance.SetGameVersion(oldversion);
    }



    //下载资源
    IEnumerator DownloadNewResources()
    {
        // Nothing is downloaded when the remote list is missing or empty, and then fileinfo.xml
        // and the stored version are not updated either.
        if (AssetBundleResources.Instance.RemoteResourceList_ == null || AssetBundleResources.Instance.RemoteResourceList_.GetCount() <= 0)
        {
            yield break;
        }

        GameLog.Log("远程资源列表解析...");
        SetDesc("远程资源列表解析");
        CoroutineJoin cj = new CoroutineJoin(this);
        XmlResourceList.Item[] items = AssetBundleResources.Instance.RemoteResourceList_.GetAllItems();
        for (int i = 0; i < items.Length; ++i)
        {
            XmlResourceList.Item newitem = items[i];
            XmlResourceList.Item localItem = AssetBundleResources.Instance.LocalResourceList_.GetItem(newitem.Path);
            // Skipped: entries marked deleted, entries whose MD5 matches the local copy, and any
            // path without SerializeData; an entry absent from the local list is downloaded.
            if (newitem.Deleted)
            {
                continue;
            }
            if (localItem != null && newitem.Md5 == localItem.Md5)
            {
                continue;
            }

            if (!newitem.Path.Contains("SerializeData"))
            {
                continue;
            }
            
            string path = GetAbResPath(newitem.Path, newitem.Name);
            string readPath = new Uri(RuntimeSetting.RemoteResourceUri, "blokus/" + path).AbsoluteUri;
            string writePath = Application.persistentDataPath + "/" + path;
            // Entries whose path resolves outside the persistent data folder, for example through
            // ".." segments, are not written.
            if (!IsInsideFolder(Application.persistentDataPath, writePath))
            {
                GameLog.LogError("Invalid resource path:" + path);
                continue;
            }
            GameLog.Log("从[" + readPath + "]下载新资源[" + newitem.Name + "]到：[" + writePath + "]");
            // Downloads run one at a time; DownloadToLocal writes only on success, so a missing
            // file afterwards is logged and the loop continues.
            yield return StartCoroutine(DownloadToLocal(readPath, writePath));
            if (!File.Exists(writePath))
            {
                GameLog.LogError("Download file failed:" + readPath);
            }
        }

        GameLog.Log("下载最新fileinfo文件");
        SetDesc("下载最新fileinfo文件");
        Uri uriRes = new Uri(RuntimeSetting.RemoteResourceUri, "blokus/fileinfo.xml");
        string filepath = uriRes.AbsoluteUri;
        // The list file and stored version are updated after the loop whether or not each download
        // succeeded.
        yield return StartCoroutine(DownloadToLocal(filepath, Path.Combine(Application.persistentDataPath, "fileinfo.xml")));
        UpdateLocalGameVersion();
    }


    /// <summary>
    /// Resolves both paths and checks a prefix. The base gets exactly one trailing separator, so
    /// /data/app2/x is not taken as inside /data/app; the comparison is ordinal and therefore
    /// case-sensitive.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string filePath)
    {
        string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(filePath);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Maps a list entry to its bundle path: the name SerializeData.txt keeps origpath; otherwise
    /// the last segment is dropped, every Prefabs segment removed and Android/name.assetbundle
    /// appended. Example: jhx/Prefabs/Audio/bgm with name bgm gives
    /// jhx/Audio/Android/bgm.assetbundle.
    /// </summary>
    string GetAbResPath(string origpath, string name)
    {
        if (name == "SerializeData.txt")
        {
            return origpath;
        }
        string[] paths = origpath.Split('/');
        string res = string.Empty;
        for (int j = 0; j < paths.Length - 1; j++)
        {
            if (paths[j] == "Prefabs")
            {
                continue;
            }
            res += paths[j] + "/";
        }
        res += "Android/" + name + ".assetbundle";
        return res;
    }

    //下载到本地
    IEnumerator DownloadToLocal(string remotePath,string localPath)
    {
        // Does nothing for an empty remote path or a failed request; on success it creates the
        // parent folders and overwrites any existing file with the downloaded bytes.
        if (!string.IsNullOrEmpty(remotePath))
        {
            using (WWW www = new WWW(remotePath))
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    GameLog.Log(www.error);
                    yield break;
                }

                sjUtility.CreateDirByFilePath(localPath);
                byte[] writeBytes = www.bytes;
                File.WriteAllBytes(localPath, writeBytes);
            }
        }
    }

    //更新本地版本号
    void UpdateLocalGameVersion()
    {
        GameLog.Log("更新本地版本号:" + GameVersion.Instance.GetNewGameVersion());
        SetDesc("更新本地版本号");
        // GetGameVersion reads this record back on the next start as the current version.
        LocalStorage.Instance.SaveRecord("GameVersion", GameVersion.Instance.GetNewGameVersion(), false);
    }

    IEnumerator PrepareResources()
    {

        // Uses the remote list once it has been assigned, even if its read failed, else the local
        // one. Entries whose path contains Audio load as audio bundles, others containing Effects
        // as effect bundles, the rest are skipped. InitResOver is set at the end even when bundles
        // fail to load.
        XmlResourceList.Item[] items = null;
        if (AssetBundleResources.Instance.RemoteResourceList_ == null)
        {
            items = AssetBundleResources.Instance.LocalResourceList_.GetAllItems();
            GameLog.Log("本地列表加载");
        }
        else
        {
            items = AssetBundleResources.Instance.RemoteResourceList_.GetAllItems();
            GameLog.Log("远程列表加载");
        }
        
        if (items != null)
        {
            GameLog.Log("资源总数：" + items.Length);

            for (int i = 0; i < items.Length; i++)
            {
                SetDesc("加载资源：" + items[i].Name);
                // Audio is tested first, so a path containing both words loads as audio.
                if (items[i].Path.Contains("Audio"))
                {
                    yield return StartCoroutine(PrepareAudios(items[i].Name + ".assetbundle"));
                }
                else if (items[i].Path.Contains("Effects"))
                {
                    yield return StartCoroutine(PrepareEffect(items[i].Name + ".assetbundle"));
                }
            }
        }
        else
        {
            GameLog.LogError("PrepareAbRes: fileinfo is null");
        }

        GameLog.Log("Audio AssetBundle Count:" + AssetBundleResources.Instance.AudioAssets_.Count);
        GameLog.Log("Effects AssetBundle Count:" + AssetBundleResources.Instance.EffectAsset_.Count);
        InitResOver = true;
    }
    IEnumerator PrepareAudios(string resName)
    {
        // Prefers the persistent-data copy over the streaming-assets one and registers the bundle
        // under resName; errors and a duplicate name only end the coroutine, keeping the first
        // bundle.
        string audioPath = GetWWWPath(Application.persistentDataPath) + GetAbPath("Audio") + resName;
        // File.Exists needs the plain file path, while WWW needs the URL form built above.
        if (!File.Exists(Application.persistentDataPath + "/"+ GetAbPath("Audio") + resName))
        {
            audioPath = GetWWWPath(Application.streamingAssetsPath) + GetAbPath("Audio") + resName;
        }

        using (WWW www = new WWW(audioPath))
        {
            if (www != null)
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    yield break;
                }
                AssetBundle audio = www.assetBundle;
                if (!audio)
                {
                    GameLog.Log("Error, Load Audio Failed: " + resName);
                    yield break;
                }
                if (AssetBundleResources.Instance.AudioAssets_.ContainsKey(resName))
                {
                    GameLog.Log("character config list already has key:" + resName);
                    yield break;
                }
                AssetBundleResources.Instance.AudioAssets_.Add(resName, audio);
            }
            else
            {
                yield break;
            }
        }
    }

    IEnumerator PrepareEffect(string resName)
    {
        // Same steps as PrepareAudios for the Effects folder, registering into EffectAsset_.
        string effectPath = GetWWWPath(Application.persistentDataPath) + GetAbPath("Effects") + resName;
        if (!File.Exists(Application.persistentDataPath + "/" + GetAbPath("Effects") + resName))
        {
            effectPath = GetWWWPath(Application.streamingAssetsPath) + GetAbPath("Effects") + resName;
        }

        using (WWW www = new WWW(effectPath))
        {
            if (www != null)
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    yield break;
                }
                AssetBundle effect = www.assetBundle;
                if (!effect)
                {
                    GameLog.Log("Error, Load Effect Define Failed: " + resName);
                    yield break;
                }
                if (AssetBundleResources.Instance.EffectAsset_.ContainsKey(resName))
                {
                    GameLog.Log("character config list already has key:" + resName);
                    yield break;
                }
                AssetBundleResources.Instance.EffectAsset_.Add(resName, effect);
            }
            else
            {
                yield return null;
            }
        }
    }

    //获取www需要的本地路径
    string GetWWWPath(string app)
    {
        // Maps the two known folders to their WWW URL prefixes; any other input returns an empty
        // string.
        if (app == Application.streamingAssetsPath)
        {
            return GetWWWStreamingAssetPath();
        }

        if (app == Application.persistentDataPath)
        {
            return GetWWWPersistentDataPath();

        }

        return string.Empty;
    }
    string GetWWWStreamingAssetPath()
    {
        // On Android Application.dataPath is the package file, and the jar:file form with
        // !/assets/ addresses files stored inside it.
        return "jar:file://" + Application.dataPath + "!/" + "assets/";
    }

    string GetWWWPersistentDataPath()
    {
        return "file:///" + Application.persistentDataPath + "/";
    }

    string GetAbPath(string str)
    {
        // Example: Audio gives jhx/Audio/Android/, the folder that GetAbResPath download paths
        // also end in.
        return "jhx/" + str + "/" + "Android/";
    }

    //游戏运行设置
    private void InitGameSetting()
    {
        // -1 is Unity's SleepTimeout.NeverSleep, keeping the screen on; the frame rate is capped
        // at 45.
        Screen.sleepTimeout = -1;
        Application.targetFrameRate = 45;
    }

    void InitGameGuide()
    {
        GameObject go = new GameObject("UnityGuiConsole");
        DontDestroyOnLoad(go);
        UnityGuiConsole console = go.AddComponent<UnityGuiConsole>();
        console.Visible = true;
    }

    //初始化公告
    IEnumerator InitAnnouncement()
    {
        GameLog.Log("初始化公告");
        SetDesc("初始化公告");
        yield return StartCoroutine(DownloadAnnouncementList());
    }

    //下载公告列表
    IEnumerator DownloadAnnouncementList()
    {
        string data = string.Empty;
        using (WWW www = new WWW(RuntimeSetting.AnnouncementUrl))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                GameLog.Log(www.error);
                // Start-up goes on to the Login scene without notices.
                InitAnnounce = true;
                yield break;
            }
            data = www.text;
        }
        // Decoding happens after the using block has disposed the request, working on the copied
        // text.
        Player.Instance.AnnouncementDataMgr.DecodeAnnouncementList(data);
        InitAnnounce = true;
    }
    IEnumerator InitDataConfig()
    {
        // Prefers jhx/SerializeData.txt in persistent data, where a downloaded copy lands when its
        // list path is jhx/SerializeData.txt, over the bundled one. On a read error it ends
        // without setting InitConfig, so Update never loads Login.
        yield return 0;
        string messFilePath = string.Empty;
        string filePath = GetWWWStreamingAssetPath() + "SerializeData.txt";
        string downloadSerializePath = GetWWWPersistentDataPath() + "jhx/SerializeData.txt";
        if (File.Exists(Path.Combine(Application.persistentDataPath, "jhx/SerializeData.txt")))
        {
            filePath = downloadSerializePath;
        }
            
        GameLog.Log("初始化配置表:" + filePath);
        SetDesc("初始化配置表");
        byte[] resBytes = null;
        WWW www = new WWW(filePath);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.LogError(www.error);
            yield break;
        }

        resBytes = www.bytes;

        messFilePath = GetWWWStreamingAssetPath() + "MessFiles.txt";
        yield return StartCoroutine(MessDataMgr.Instance.ReadLocalTxtFile(messFilePath));
        EnvVariablesMgr.Instance.Init();
        DataConfigMgr.Instance.InitFromContent(resBytes);
        InitConfig = true;
        SetDesc("初始化配置表完成");
    }

    void Update()
    {
        // Polls the flags each frame; the announcement and config coroutines run concurrently, and
        // the scene changes only after both have set their flags.
        if (InitResOver)
        {
            InitResOver = false;
            StartCoroutine(InitAnnouncement());
            StartCoroutine(InitDataConfig());
        }

        if (InitConfig && InitAnnounce)
        {
            InitConfig = false;
            InitAnnounce = false;
            ChangeScene();
        }
    }
    public void ChangeScene()
    {
        Application.LoadLevel("Login");
    }

    void SetDesc(string desc)
    {
    }

    //准备下载
    void IgnoreNoWifi()
    {
        // Dialog callback that resumes the remote download chain skipped off wifi; its
        // PrepareResources step then sets InitResOver.
        StartCoroutine(ContinueDownLoad());
    }
}
