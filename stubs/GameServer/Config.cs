// Stand-in for the publisher's servers: the game's own config tables, read from its
// SerializeData.txt with the game's pb classes, and the server clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using pb;

namespace GameServer
{
    public static class Config
    {
        public static CfgReferenceManager Tables = new CfgReferenceManager();
        /// <summary>The GameVersion of the game's RuntimeSetting.json.</summary>
        public static string GameVersion = "1.0.0";
        public static string Dir;

        public static void Load(string dir)
        {
            Dir = dir;
            string data = Path.Combine(dir, "SerializeData.txt");
            if (File.Exists(data))
            {
                using (FileStream file = File.OpenRead(data))
                    Tables = ProtoBuf.Serializer.Deserialize<CfgReferenceManager>(file);
            }
            else
            {
                Console.WriteLine("[server] {0} not found: the config tables are empty", data);
            }
            string setting = Path.Combine(dir, "RuntimeSetting.json");
            if (File.Exists(setting))
            {
                JsonData json = JsonMapper.ToObject(File.ReadAllText(setting));
                if (json.ContainsKey("GameVersion"))
                    GameVersion = json["GameVersion"].ToString();
            }
        }

        public static GameConfiguration Game
        {
            get { return Tables.GameConfigurationManager.Count > 0 ? Tables.GameConfigurationManager[0] : new GameConfiguration(); }
        }

        public static ItemType Item(int id) { return Tables.ItemTypeManager.Find(x => x.ID == id); }
        public static MailType Mail(int id) { return Tables.MailTypeManager.Find(x => x.TypeID == id); }
        public static CommodityType Commodity(int id) { return Tables.CommodityTypeManager.Find(x => x.ID == id); }
        public static GrowPlayerLev Grow(int lev) { return Tables.GrowPlayerLevManager.Find(x => x.Lev == lev); }
        public static int MaxLev { get { return Tables.GrowPlayerLevManager.Count > 0 ? Tables.GrowPlayerLevManager.Max(x => x.Lev) : 1; } }

        /// <summary>
        /// The count a task needs, read as the client reads it: the first number of Param3, else
        /// Param2, else Param1 (e.g. "[{5}]"); at least 1.
        /// </summary>
        public static int TaskTarget(params string[] paramList)
        {
            for (int i = paramList.Length - 1; i >= 0; --i)
            {
                string[] numbers = (paramList[i] ?? string.Empty).Split(new[] { '}', ',', '{', ' ', '[', ']', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                if (numbers.Length > 0)
                    return Math.Max(1, Convert.ToInt32(numbers[0]));
            }
            return 1;
        }
    }

    public static class Clock
    {
        /// <summary>Seconds added to the real time; the admin command newday moves it a day on.</summary>
        public static long Offset;

        /// <summary>Seconds since 1970 (UTC), the game's tick.</summary>
        public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + Offset; } }

        /// <summary>The game day (UTC+8) as the number yyyyMMdd, the form of LastSigninDate.</summary>
        public static int Today { get { return int.Parse(DateTimeOffset.FromUnixTimeSeconds(Now + 8 * 3600).ToString("yyyyMMdd")); } }

        /// <summary>The tick at which the current game day (UTC+8) began.</summary>
        public static long DayStart { get { return Now - (Now + 8 * 3600) % 86400; } }
    }
}
