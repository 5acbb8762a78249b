// Stand-in for the publisher's servers: the gate, which signs accounts in, lists the game server
// and hands the signed-in account over to it.
using System;
using System.Linq;
using pb;

namespace GameServer
{
    public static class Gate
    {
        const int ServerID = 1;
        static readonly Handlers Handlers_ = new Handlers();

        static Gate()
        {
            Handlers_.On<C2GASLogin>(MsgDef.C2GASLogin, Login);
            Handlers_.On<C2GASRegisterAccount>(MsgDef.C2GASRegisterAccount, Register);
            Handlers_.On<C2GASLoginGameServer>(MsgDef.C2GASLoginGameServer, LoginGameServer);
        }

        public static void Dispatch(Session session, int id, byte[] body)
        {
            if (body != null)
                Handlers_.Dispatch(session, id, body);
        }

        /// <summary>
        /// True when version is older, in its first two parts, than the client version the
        /// server publishes (the ClientVersion setting, else the game's own).
        /// </summary>
        public static bool IsOutdated(string version)
        {
            string latest = Settings.Get("ClientVersion") != string.Empty ? Settings.Get("ClientVersion") : Config.GameVersion;
            int[] mine = (version ?? "0").Split('.').Select(p => int.TryParse(p, out int n) ? n : 0).Concat(new[] { 0, 0 }).ToArray();
            int[] newest = latest.Split('.').Select(p => int.TryParse(p, out int n) ? n : 0).Concat(new[] { 0, 0 }).ToArray();
            return mine[0] < newest[0] || (mine[0] == newest[0] && mine[1] < newest[1]);
        }

        /// <summary>
        /// The UC channel signs in by the SDK's session id: an unknown one makes a new account.
        /// Other channels sign in by account name and password, or as a guest by device id. The
        /// server list goes first, then the result with the OID and the key for the game server.
        /// </summary>
        static void Login(Session session, C2GASLogin msg)
        {
            GAS2CLoginRet ret = new GAS2CLoginRet { Ret = GAS2CLoginRet.ResultInfo.LOGIN_SUCCESS };
            Account account = null;
            if (IsOutdated(msg.Version))
                ret.Ret = GAS2CLoginRet.ResultInfo.LOGIN_VersionMismatch;
            else if (msg.Platform == PlatformType.UC)
            {
                if (string.IsNullOrEmpty(msg.PlatformSID))
                    ret.Ret = GAS2CLoginRet.ResultInfo.LOGIN_UC_FAIL;
                else
                    account = World.BySid(msg.PlatformSID) ?? World.NewAccount(msg.PlatformSID);
            }
            else if (string.IsNullOrEmpty(msg.AccountName))
                account = World.BySid("guest:" + msg.UDID) ?? World.NewAccount("guest:" + msg.UDID);
            else
            {
                account = World.Accounts.Find(a => a.LoginName == msg.AccountName);
                if (account == null)
                    ret.Ret = GAS2CLoginRet.ResultInfo.LOGIN_AccountNotExist;
                else if (account.Password != msg.Password)
                    ret.Ret = GAS2CLoginRet.ResultInfo.LOGIN_PWD_ERR;
            }
            if (ret.Ret == GAS2CLoginRet.ResultInfo.LOGIN_SUCCESS)
            {
                session.Account = account;
                account.Key = Guid.NewGuid().ToString("N");
                ret.OID = account.OID;
                ret.Key = account.Key;
                ret.CurAllocateServerID = ServerID;
                GAS2CServerList list = new GAS2CServerList();
                list.ServerList.Add(new GAS2CServerList.ServerInfo
                {
                    ID = ServerID, IP = "127.0.0.1", Port = Settings.GetInt("GamePort"), Name = "Stand-in server", Status = GAS2CServerList.STATUS.IDLE
                });
                session.Send(MsgDef.GAS2CServerList, list);
            }
            session.Send(MsgDef.GAS2CLoginRet, ret);
        }

        /// <summary>Registers an account name, or binds the device's guest account to one.</summary>
        static void Register(Session session, C2GASRegisterAccount msg)
        {
            GAS2CRegisterAccountRet ret = new GAS2CRegisterAccountRet { Ret = GAS2CRegisterAccountRet.RegisterRet.REG_SUCCESS };
            Account guest = World.BySid("guest:" + msg.UDID);
            if (string.IsNullOrEmpty(msg.AccountName) || string.IsNullOrEmpty(msg.Password) || (msg.IsBindAcount && guest == null))
                ret.Ret = GAS2CRegisterAccountRet.RegisterRet.FAIL_ERR;
            else if (World.Accounts.Any(a => a.LoginName == msg.AccountName))
                ret.Ret = GAS2CRegisterAccountRet.RegisterRet.ALREADY_EXISTS;
            else
            {
                Account account = msg.IsBindAcount ? guest : World.NewAccount("account:" + msg.AccountName);
                account.LoginName = msg.AccountName;
                account.Password = msg.Password;
                if (msg.IsBindAcount)
                    ret.Ret = GAS2CRegisterAccountRet.RegisterRet.BIND_SUCCESS;
            }
            session.Send(MsgDef.GAS2CRegisterAccountRet, ret);
        }

        /// <summary>
        /// Hands the account over to the game server: its address, the key stays the one of the
        /// gate sign-in, and a new account is told to create its role first.
        /// </summary>
        static void LoginGameServer(Session session, C2GASLoginGameServer msg)
        {
            Account account = World.ByOID(msg.OID);
            bool ok = account != null && account.Key == msg.Key && msg.ServerID == ServerID;
            session.Send(MsgDef.GAS2CLoginGameServerRet, new GAS2CLoginGameServerRet
            {
                IsSuccess = ok, ServerIP = "127.0.0.1", ServerPort = Settings.GetInt("GamePort"), IsNeedCreateRole = ok && account.Name == null
            });
        }
    }
}
