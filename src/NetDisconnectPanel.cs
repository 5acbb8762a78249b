/*
 * Offers two ways out after a lost connection: logging in again, or reconnecting to the default
 * server. OnAwake stores the static Instance and wires both buttons. Reconnect drops the current
 * game-server link and looks up the default server. If one exists, it connects with a callback
 * that sends a reconnect message only for a logged-in player, then swaps this panel for the
 * NetConnectPanel spinner. With no server it takes the re-login path.
 */
using System.Collections;
using UnityEngine;
public class NetDisconnectPanel : UIPanelBehaviour
{    
    //中间锚点
    private GameObject CenterAnchor_ = null;
    //button
    private GameObject Btn_ReLogin = null;
    private GameObject Btn_Reconnect = null;
    private static NetConnectCallback NetConnectCallback_;
    private UIPanel Panel_ = null;
    public static NetDisconnectPanel Instance = null;
	//------------------------------------------------------------
	protected override void OnAwake()
	{
        // Static reference set on each wake, so it points at the most recently awoken panel.
        Instance = this;

	    CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Btn_ReLogin = CenterAnchor_.transform.FindChild("Background/Btn_ReLogin").gameObject;
        Btn_Reconnect = CenterAnchor_.transform.FindChild("Background/Btn_Reconnect").gameObject;
        Panel_ = GetComponent<UIPanel>();

        UIEventListener.Get(Btn_ReLogin).onClick = OnClickBtnReLogin;
        UIEventListener.Get(Btn_Reconnect).onClick = OnClickBtnReConnect;
	}
	//------------------------------------------------------------
	protected override void OnUpdate()
    {
	}
	//------------------------------------------------------------
	protected override IEnumerator OnStart()
	{
        yield break;
	}
	//------------------------------------------------------------
	protected override void OnBeginDestroy()
	{
	}
	//------------------------------------------------------------
	protected override void OnShow(params object[] args)
	{
	}
	//------------------------------------------------------------
	protected override void OnReShow()
	{
	}
	//------------------------------------------------------------
	protected override void OnClose()
	{
	}
	//------------------------------------------------------------
	protected override void OnRegEvent()
	{
	}
	//------------------------------------------------------------
	protected override void OnUnregEvent() 
	{
	}
    //------------------------------------------------------------
    private void OnClickBtnReLogin(GameObject go)
    {
        GameLogic.Instance.OnReLoginAtCurrentUI();
        UIManager.OnCloseWindow<NetDisconnectPanel>();
    }
    private void OnClickBtnReConnect(GameObject go)
    {
        // Disconnects first so the new connection does not sit beside an old one.
        GameLogic.Instance.DisconnectGameServer();

        var serverInfo = LoginManager.Instance.GetDefaultServer();
        if (serverInfo != null)
        {
            // Cleared before connecting so the success state is set again only by this new
            // attempt.
            LoginManager.Instance.HasProcConnnectGameServerSuccess = false;
            // The callback runs after the connection is made; without a logged-in session nothing
            // is sent.
            GameLogic.Instance.ConnectGameServer(serverInfo.Addr, serverInfo.Port, () =>
            {
                //发送重连消息
                if (LoginManager.Instance.IsLogined)
                {
                    LoginManager.Instance.SendReconnectGSMsg();
                }
            });
            UIManager.OnCloseWindow<NetDisconnectPanel>();
            // NetConnectPanel times out after ten seconds and reopens this panel, so a failed
            // reconnect brings the player back here.
            UIManager.OnShowWindow<NetConnectPanel>(UIWindowShowMode.DoNothing_SecondWindow);
        }
        else
        {
            // With no default server to connect to, this falls back to the same action as the
            // re-login button.
            GameLogic.Instance.OnReLoginAtCurrentUI();
            UIManager.OnCloseWindow<NetDisconnectPanel>();
        }
    }    

    public void SetDepth(int depth)
    {
        // Changes only the UIPanel depth and relies on OnAwake having found Panel_.
        Panel_.depth = depth;
    }
}
