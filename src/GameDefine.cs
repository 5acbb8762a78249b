/*
 * Defines shared game constants. INVALID holds sentinel values. GameDefine holds string keys,
 * battle, chat, timing and team numbers, platform identifiers and nested asset file extensions.
 * Members marked const are compiled into each caller. The static fields are read at runtime and
 * can be reassigned by any code; the three ResetMaxTimes fields have no initializer and stay 0
 * until something sets them.
 */
using UnityEngine;

/// <summary>
/// INVALID VALUE
/// </summary>
public class INVALID
{
    /// <summary>
    /// These sentinels are mutable statics, so a change anywhere affects every reader.
    /// </summary>
    public static string STRING = "0";
    public static int INT = 0;
    public static int FormationPosition = 0;
    public static int FormationIndex = 0;
}

public class GameDefine
{
    public const string LoginUDID = "UDID";
    public const string LoginAccountName = "AccountName";
    public const string LoginPassword = "Password";
    public const string LoginLastLoginSID = "LastLoginSID";
    public const string OpenChapterID = "OpenChapterID";//打开最后章节
    public const string CurChapterID = "CurChapterID";//当前章节
    public const string CurStageID = "CurStageID";//跳转关卡
    /// <summary>
    /// Start at -99999 and, being non-readonly statics, can be overwritten at runtime.
    /// </summary>
    public static int LastChapterId = -99999;
    public static int LastStageId = -99999;
    public const string StandTimeSpanStr = "1970/1/1 08:00:00";
    public const float ActorMinDistance = 1.0f; // Actor最小间隔
    /// <summary>
    /// static readonly rather than const, so callers read the value at runtime instead of compiling
    /// it in.
    /// </summary>
    public static readonly int FORMATION_POS_MAX = 6;
    public const int MaxBattleHeroCount = 4;
    public static int SKILLACT_HEW = 1;//砍
    public static int SKILLACT_STAB = 2;//刺
    public static int SKILLACT_RANGE = 3;//AOE
    public const int CHAT_WORLD_OPENLEV = 10;
    public const int CHAT_RECORD_MAX = 120;
    public const int CHAT_HORN_ITEMID = 147;
    /// <summary>
    /// Outcome codes 1, -1 and 0 are distinct, so a win, a loss and a pending result can each be
    /// told apart.
    /// </summary>
    public const int BATTLE_CHALLENGER_WIN = 1;
    public const int BATTLE_CHALLENGER_LOSE = -1;
    public const int BATTLE_WAIT_RESULT = 0;
    public const int BTN_CLICK_SPACE = 2;
    public const int ROLL_BASE_TIME = 4;
    public const float ROLL_PER_TIME = 0.2f;
    public const int ROLL_MAX_COUNT = 10;
    public const int TEXT_MAX_COUNT = 10;
    public const float TEXT_SPACE_TIME = 0.5f;
    public static int ResetMaxTimesPveMijing;
    public static int ResetMaxTimesPveJuqing;
    public static int ResetMaxTimesQuickPve;

    /// <summary>
    /// PVEMONSTER and BLUE_TEAM share the value 1, so the number alone does not tell which meaning
    /// it carries.
    /// </summary>
    public const int PVEMONSTER = 1;
    public const int BLUE_TEAM = 1;
    public const int RED_TEAM = 2;

    public const int BATTLE_INTERVAL_MS = 6000;
    public const int USESKILL_INTERVAL_MS = 300;

    public const int MAX_BULLET_DIST = 375;

	/// <summary>
	/// A non-const static, so it can be changed at runtime, unlike the const values around it.
	/// </summary>
	public static int   MAX_BATTLEROUND = 20;
		
	public const string MoneyIconName = "iconMoney";
	public const string ExpIconName   = "iconExp";
	
	public const int HeartTickSecs = 3;
	
	public const float SKILL_INTERNAL_SECS = 0.6f;

    public const int UNKNOW_PLATFROM = 0;
    public const int UNKNOW_PLATFROM_NAME = 0;
    public const int UC_ANDROID = 1;
    public const string UC_ANDROID_NAME = "uc_android";
    public const int IOS_APPSTORE = 2;
    public const string IOS_APPSTORE_NAME = "apple_AppStore";

    /// <summary>
    /// 瓶子物品ID
    /// </summary>
    public static readonly int SOLIDFOODBAGID = 154;

    /// <summary>
    /// Has an empty body, so calling it changes nothing.
    /// </summary>
    public  static void Init()
    {
    }

    public class AssetExt
    {
        public const string CharacterExt = ".ab";
        public const string AudioExt = ".audio";
        public const string EffectExt = ".eff";
        public const string LightmapExt = ".lm";
        public const string UIPrefabExt = ".ui";
    }
}
