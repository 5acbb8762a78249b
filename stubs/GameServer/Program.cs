// Stand-in for the publisher's servers: the HTTP server, the gate and the game server of the game,
// on 127.0.0.1 only. It lets the game's code run; it is not a rebuilt server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// The stand-in's settings: settings.json beside the program, each value overridable by an
    /// environment variable GAMESERVER_&lt;NAME&gt; (e.g. GAMESERVER_GAMEPORT=18191) or by Set.
    /// </summary>
    public static class Settings
    {
        static readonly Dictionary<string, string> Values_ = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Load()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "settings.json");
            if (File.Exists(path))
            {
                JsonData json = JsonMapper.ToObject(File.ReadAllText(path));
                foreach (string key in json.Keys)
                {
                    if (!Values_.ContainsKey(key))
                        Values_[key] = json[key].ToString();
                }
            }
        }

        public static void Set(string name, string value)
        {
            Values_[name] = value;
        }

        public static string Get(string name)
        {
            string env = Environment.GetEnvironmentVariable("GAMESERVER_" + name.ToUpperInvariant());
            if (!string.IsNullOrEmpty(env))
                return env;
            string value;
            return Values_.TryGetValue(name, out value) ? value : string.Empty;
        }

        public static int GetInt(string name)
        {
            int value;
            return int.TryParse(Get(name), out value) ? value : 0;
        }

        /// <summary>
        /// The game's StreamingAssets folder (RuntimeSetting.json, fileinfo.xml, SerializeData.txt):
        /// the DataDir setting, else StreamingAssets beside the program, else src/StreamingAssets
        /// found upwards from it.
        /// </summary>
        public static string DataDir()
        {
            if (Get("DataDir") != string.Empty)
                return Get("DataDir");
            string local = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            if (File.Exists(Path.Combine(local, "SerializeData.txt")))
                return local;
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string src = Path.Combine(dir.FullName, "src", "StreamingAssets");
                if (Directory.Exists(src))
                    return src;
            }
            return local;
        }
    }

    /// <summary>
    /// Starts and stops the listeners. Stop keeps the accounts, so a restarted server in the same
    /// process takes reconnects as the real one would.
    /// </summary>
    public static class StandInServer
    {
        static readonly List<Listener> Listeners_ = new List<Listener>();
        static HttpService Http_;

        public static void Start()
        {
            lock (World.Lock)
            {
                if (Http_ != null)
                    return;
                Settings.Load();
                if (World.Accounts.Count == 0)
                {
                    Config.Load(Settings.DataDir());
                    World.LoadSeed(Path.Combine(AppContext.BaseDirectory, Settings.Get("SeedFile")));
                }
                Http_ = new HttpService(Settings.GetInt("HttpPort"));
                Listeners_.Add(new Listener("gate", Settings.GetInt("GatePort"), Gate.Dispatch));
                Listeners_.Add(new Listener("game", Settings.GetInt("GamePort"), Game.Dispatch));
                Listeners_.Add(new Listener("log", Settings.GetInt("LogPort"), null));
                Console.WriteLine("[server] http {0}, gate {1}, game {2}, log {3} on 127.0.0.1",
                    Settings.GetInt("HttpPort"), Settings.GetInt("GatePort"), Settings.GetInt("GamePort"), Settings.GetInt("LogPort"));
            }
        }

        public static void Stop()
        {
            lock (World.Lock)
            {
                if (Http_ == null)
                    return;
                Http_.Stop();
                Http_ = null;
                foreach (Listener listener in Listeners_)
                    listener.Stop();
                Listeners_.Clear();
            }
        }

        static void Main()
        {
            Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
