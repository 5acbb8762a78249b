// Stand-in for the publisher's servers: the HTTP side (version check, gate address, announcements,
// remote resources under blokus/, analytics and log uploads) and a few admin commands that make
// the server push what a real one would push on its own.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;
using pb;

namespace GameServer
{
    public class HttpService
    {
        readonly HttpListener Listener_ = new HttpListener();

        public HttpService(int port)
        {
            Listener_.Prefixes.Add("http://127.0.0.1:" + port + "/");
            Listener_.Start();
            Thread thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = Listener_.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(context));
                    }
                }
                catch (Exception)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            Listener_.Close();
        }

        static void Handle(HttpListenerContext context)
        {
            try
            {
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                byte[] answer;
                lock (World.Lock)
                    answer = Answer(context.Request, body.ToArray());
                context.Response.StatusCode = answer != null ? 200 : 404;
                if (answer != null)
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("[http] error: {0}", e.Message);
            }
        }

        static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>The answer to a request, or null for 404.</summary>
        static byte[] Answer(HttpListenerRequest request, byte[] body)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            string lower = path.ToLowerInvariant();
            Console.WriteLine("[http] {0} /{1}", request.HttpMethod, path);
            if (lower == "version")
            {
                JsonData check = new JsonData();
                check["lastlVersion"] = Settings.Get("ClientVersion") != string.Empty ? Settings.Get("ClientVersion") : Config.GameVersion;
                check["iOSURL"] = Settings.Get("DownloadUrl");
                check["UC_URL"] = Settings.Get("DownloadUrl");
                JsonData json = new JsonData();
                json["GiftEnable"] = Settings.Get("GiftEnable") != "false";
                json["ReviewVersion"] = Settings.Get("ReviewVersion");
                json["ChkUpdateClient"] = check;
                return Text(json.ToJson());
            }
            if (lower == "serverlist")
                return Text("{\"gateserver\":{\"addr\":\"127.0.0.1\",\"port\":" + Settings.GetInt("GatePort") + "}}");
            if (lower == "announcement")
                return Text(World.Announcements);
            if (lower.StartsWith("blokus/"))
                return Remote(lower.Substring("blokus/".Length));
            if (lower.StartsWith("admin/"))
                return Text(Admin(lower.Substring("admin/".Length), request.QueryString));
            if (request.HttpMethod != "POST")
                return null;
            if (lower == "logupload")
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "uploads");
                Directory.CreateDirectory(dir);
                string file = Path.Combine(dir, Clock.Now + "_" + body.Length + ".log");
                File.WriteAllBytes(file, body);
                Console.WriteLine("[http] log upload of {0} bytes saved to {1}", body.Length, file);
            }
            else
            {
                Console.WriteLine("[http] {0}: {1}", path, Encoding.UTF8.GetString(body));
                if (lower == "analytics")
                    World.AnalyticsEvents.Add(Encoding.UTF8.GetString(body));
            }
            return Text("ok");
        }

        /// <summary>
        /// The remote resources. RuntimeSetting.json carries the published resource version (the
        /// ResourceVersion setting, else the game's own, so nothing is newer); fileinfo.xml is the
        /// game's list plus, when a version is published, the entry of jhx/SerializeData.txt with
        /// the MD5 of the published file (SerializeData.txt of the PublishDir setting, else the
        /// game's own).
        /// </summary>
        static byte[] Remote(string path)
        {
            string published = Path.Combine(Settings.Get("PublishDir") != string.Empty ? Settings.Get("PublishDir") : Config.Dir, "SerializeData.txt");
            bool isPublished = Settings.Get("ResourceVersion") != string.Empty;
            if (path == "runtimesetting.json")
            {
                JsonData json = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Config.Dir, "RuntimeSetting.json")));
                json["GameVersion"] = isPublished ? Settings.Get("ResourceVersion") : Config.GameVersion;
                return Text(json.ToJson());
            }
            if (path == "fileinfo.xml")
            {
                string list = File.ReadAllText(Path.Combine(Config.Dir, "fileinfo.xml"));
                if (isPublished && File.Exists(published))
                {
                    string md5 = Convert.ToHexString(MD5.HashData(File.ReadAllBytes(published))).ToLowerInvariant();
                    list = list.Replace("</files>", "  <file name=\"SerializeData.txt\" path=\"jhx/SerializeData.txt\" md5=\"" + md5 + "\"/>\n</files>");
                }
                return Text(list);
            }
            if (path == "jhx/serializedata.txt" && isPublished && File.Exists(published))
                return File.ReadAllBytes(published);
            return null;
        }

        /// <summary>
        /// /admin/COMMAND?account=ACCOUNT (session id, UC account, role name or role id): kickoff (&amp;reason=..&amp;interval=SECONDS),
        /// requestlog (asks the client for its log of today), mail (&amp;type=ROW of the mail table),
        /// newday (moves the server clock a day on, for every account).
        /// </summary>
        static string Admin(string command, NameValueCollection query)
        {
            if (command == "newday")
            {
                Clock.Offset += 86400;
                foreach (Account online in World.Accounts.Where(a => a.Online))
                    Game.CheckDay(online, true);
                return "ok";
            }
            string name = query["account"] ?? string.Empty;
            Account account = World.BySid(name) ?? World.BySid("sid-" + name) ?? World.ByName(name) ?? World.ByOID(name);
            if (account == null)
                return "no such account";
            switch (command)
            {
                case "kickoff":
                    account.Send(MsgDef.GS2CKickOff, new GS2CKickOff { Reason = query["reason"] ?? "Kicked off by the server", ReconnectInterval = int.TryParse(query["interval"], out int interval) ? interval : 5 });
                    return "ok";
                case "requestlog":
                    DateTime now = DateTimeOffset.FromUnixTimeSeconds(Clock.Now).LocalDateTime;
                    account.Send(MsgDef.GS2CRequestLogFile, new GS2CRequestLogFile
                    {
                        PlayerName = account.Name, StartLogTime = now.Date.ToString("yyyy-MM-dd HH:mm:ss"), EndLogTime = now.ToString("yyyy-MM-dd HH:mm:ss"),
                        DestAddr = "http://127.0.0.1:" + Settings.GetInt("HttpPort") + "/logupload"
                    });
                    return "ok";
                case "mail":
                    MailType type = Config.Mail(int.TryParse(query["type"], out int id) ? id : 0);
                    if (type == null)
                        return "no such mail type";
                    MailBaseInfo mail = World.NewMail(account, type);
                    account.Mails.Insert(0, mail);
                    account.Send(MsgDef.GS2CNewMail, new GS2CNewMail { MailInfo = mail });
                    return "ok";
            }
            return "unknown command";
        }
    }
}
