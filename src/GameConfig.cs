/// <summary>
/// Serves game-wide settings, such as timeouts, unlock levels and guide options, from one
/// configuration record. InitGameConfig must run before any getter, because every getter reads the
/// stored record. The static Instance lets all callers share that record.
/// </summary>
public class GameConfig
{
	/// <summary>
	/// Holds the record assigned by InitGameConfig; every getter reads this field.
	/// </summary>
	pb.GameConfiguration typeRef_;

	public GameConfig()
	{

	}

	public static GameConfig Instance = new GameConfig();

	public void InitGameConfig()
	{
		// Record id 1 is the only one this class queries.
		typeRef_ = DataConfigMgr.Instance.QueryGameConfiguration(1);
	}

	public int GetOfflineTimeOut()
	{
		return typeRef_.OfflineTimeOut;
	}

	public int GetMatchPlayerTimeOut()
	{
		return typeRef_.MatchTimeOut;
	}

	public int GetAttackCountdown()
	{
		return typeRef_.AttackCountDown;
	}

	public int GetPvpPrimaryOpenLev()
	{
		return typeRef_.PvpPrimaryOpenLev;
	}

	public int GetPvpSeniorOpenLev()
	{
		return typeRef_.PvpSeniorOpenLev;
	}

	public int GetTaskOpenLev()
	{
		return typeRef_.TaskOpenLev;
	}

	public int GetShopOpenLev()
	{
		return typeRef_.ShopOpenLev;
	}

	public int GetPveStageOpenLev()
	{
		return typeRef_.PveStageOpenLev;
	}

	public int GetAutoGuideInterval()
	{
		return typeRef_.AutoGuideInterval;
	}

	public bool IsOpenAutoGuide()
	{
		// Only the stored value 1 counts as enabled, so 0 and every other number give false.
		return 1 == typeRef_.IsOpenAutoGuide;
	}

	public int GetStoryAutoPlayInterval()
	{
		return typeRef_.StoryAutoPlayInterval;
	}

	public e_Faction GetGuideBattleRivalFaction()
	{
		// Turns the stored integer into an e_Faction by a direct cast.
		return (e_Faction)typeRef_.GuideRivalFation;
	}

	public int GetFriendLimit()
	{
		return typeRef_.FriendLimit;
	}

	public int GetMaxSigninDays()
	{
		return typeRef_.MaxSigninDays;
	}

	public int GetPveMiddleOpenLev()
	{
		return typeRef_.PveMiddleOpenLev;
	}

	public int GetPveHardOpenLev()
	{
		return typeRef_.PveHardOpenLev;
	}

}
