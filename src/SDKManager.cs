/// <summary>
/// Picks a platform SDK path and starts it through one shared instance: InitSDK switches on SDK,
/// configuring UCGameSdk from UCConfig for ANDR_UC and otherwise calling
/// AppInitializer.Instance.InitGame.
/// </summary>
public class SDKManager
{
	public static readonly SDKManager Instance = new SDKManager();
	
	public SDKManager.e_SDK SDK
	{
		get
		{
			SDKManager.e_SDK result = SDKManager.e_SDK.ANDR_SJ;
			// This overwrites the line above, so SDK always returns ANDR_UC.
			result = SDKManager.e_SDK.ANDR_UC;
			return result;
		}
	}
	
	public void InitSDK()
	{
		switch (this.SDK)
		{
		case SDKManager.e_SDK.ANDR_UC:
			this.InitUCSdk();
			break;

		case SDKManager.e_SDK.ANDR_SJ:
			AppInitializer.Instance.InitGame();
			break;

		case SDKManager.e_SDK.IOS_APPLE:
			AppInitializer.Instance.InitGame();
			break;

		default:
			AppInitializer.Instance.InitGame();
			break;
		}
	}

	public void InitUCSdk()
	{
		UCGameSdk.setLogLevel(UCConfig.logLevel);
		UCGameSdk.setOrientation(UCConfig.orientation);
		UCGameSdk.setLoginUISwitch(UCConfig.loginUISwitch);
		UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.cpid, UCConfig.gameid, UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory, UCConfig.enableLogout);
	}
	
	/// <summary>
	/// WIN_SJ has no case in InitSDK and falls to default.
	/// </summary>
	public enum e_SDK
	{
		WIN_SJ,
		ANDR_SJ,
		ANDR_UC,
		IOS_APPLE
	}
}
