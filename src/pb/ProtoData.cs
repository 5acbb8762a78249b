/*
 * Declares protobuf-net message contracts and client-side wrappers around PVE stage and PVP battle
 * configuration records. Each contract class maps its properties to fixed wire field numbers
 * through ProtoMember tags, and keeps any unrecognised fields in a lazily created extension
 * object. PassConditionParam turns a bracketed, pipe-separated number string into one flat list of
 * ints. PveStageData wraps a pb.PveStageType, fetches its editor data from MessDataMgr and parses
 * its two pass parameters once, at construction. PveStageDataManager and PvpBattleDataManager are
 * static-instance registries that drop entries with duplicate IDs, answer lookups by linear scan
 * and decide stage unlocking from the stage with the previous ID.
 */
using System;
using System.Collections.Generic;

namespace pb {
  #region Messages

  /// <summary>
  /// Reply message with a return code and the OID of the request. Both fields are marked
  /// IsRequired, so protobuf-net writes them even when they hold their default values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2GSBattleWithFriendRequestRet")]
  public class C2GSBattleWithFriendRequestRet : global::ProtoBuf.IExtensible
  {
    public C2GSBattleWithFriendRequestRet() {}
    
    private C2GSBattleWithFriendRequestRet.RequestRetCode _RetCode;
    /// <summary>
    /// Set this before serializing. A new instance holds 0, which is not one of the declared
    /// RequestRetCode values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public C2GSBattleWithFriendRequestRet.RequestRetCode RetCode
    {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    private string _RequestOID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RequestOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RequestOID
    {
      get { return _RequestOID; }
      set { _RequestOID = value; }
    }
    /// <summary>
    /// Holds fields that the receiver could not map to a ProtoMember. Extensible.GetExtensionObject
    /// creates this object only when createIfMissing is true, so messages with no unknown fields
    /// never allocate it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// The enum values are the numbers written on the wire. Renumbering a member breaks
    /// compatibility with any peer that still uses the old values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestRetCode")]
    public enum RequestRetCode {
      [global::ProtoBuf.ProtoEnum(Name = @"AgreeBattle", Value = 1)]
      AgreeBattle = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"RefuseBattle", Value = 2)]
      RefuseBattle = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"BusyInBattle", Value = 3)]
      BusyInBattle = 3
    }
  
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CAddFriendPlayerBaseInfo")]
  public class GS2CAddFriendPlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public GS2CAddFriendPlayerBaseInfo() {}
    
    /// <summary>
    /// The list is readonly and has no setter. Deserialization appends decoded entries to this
    /// existing instance, so callers add to it or clear it rather than replace it. An empty list
    /// writes nothing to the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::pb.FriendPlayerBaseInfo> _InfoList = new global::System.Collections.Generic.List<global::pb.FriendPlayerBaseInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"InfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::pb.FriendPlayerBaseInfo> InfoList
    {
      get { return _InfoList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CAddRequestSelfPlayerBaseInfo")]
  public class GS2CAddRequestSelfPlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public GS2CAddRequestSelfPlayerBaseInfo() {}
    
    private readonly global::System.Collections.Generic.List<global::pb.RequestSelfPlayerBaseInfo> _InfoList = new global::System.Collections.Generic.List<global::pb.RequestSelfPlayerBaseInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"InfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::pb.RequestSelfPlayerBaseInfo> InfoList
    {
      get { return _InfoList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CRemoveFriendPlayerBaseInfo")]
  public class GS2CRemoveFriendPlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public GS2CRemoveFriendPlayerBaseInfo() {}
    
    /// <summary>
    /// Repeated string field. Each OID becomes its own field-1 entry on the wire, and the order of
    /// the list is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _OIDList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"OIDList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> OIDList
    {
      get { return _OIDList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CRemoveRequestSelfPlayerBaseInfo")]
  public class GS2CRemoveRequestSelfPlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public GS2CRemoveRequestSelfPlayerBaseInfo() {}
    
    private readonly global::System.Collections.Generic.List<string> _OIDList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"OIDList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> OIDList
    {
      get { return _OIDList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four required fields that together describe one order, including its amount and payment
  /// method.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2GSVerifyUCOrderInfo")]
  public class C2GSVerifyUCOrderInfo : global::ProtoBuf.IExtensible
  {
    public C2GSVerifyUCOrderInfo() {}
    
    private string _OrderID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OrderID
    {
      get { return _OrderID; }
      set { _OrderID = value; }
    }
    private float _OrderAmount;
    /// <summary>
    /// FixedSize makes the float a 4-byte little-endian value instead of a varint. Both sides must
    /// use the same DataFormat for the field to decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OrderAmount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float OrderAmount
    {
      get { return _OrderAmount; }
      set { _OrderAmount = value; }
    }
    private int _PayWayID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PayWayID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PayWayID
    {
      get { return _PayWayID; }
      set { _PayWayID = value; }
    }
    private string _PayWayName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"PayWayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PayWayName
    {
      get { return _PayWayName; }
      set { _PayWayName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CResetSigninInfo")]
  public class GS2CResetSigninInfo : global::ProtoBuf.IExtensible
  {
    public GS2CResetSigninInfo() {}
    
    /// <summary>
    /// TwosComplement uses plain varint encoding for this long. A negative value therefore takes
    /// the full 10 bytes on the wire.
    /// </summary>
    private long _CurTick;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CurTick
    {
      get { return _CurTick; }
      set { _CurTick = value; }
    }
    private int _CurSigninDays;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CurSigninDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurSigninDays
    {
      get { return _CurSigninDays; }
      set { _CurSigninDays = value; }
    }
    private long _LastSigninDate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LastSigninDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LastSigninDate
    {
      get { return _LastSigninDate; }
      set { _LastSigninDate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2CRewardInfo")]
  public class GS2CRewardInfo : global::ProtoBuf.IExtensible
  {
    public GS2CRewardInfo() {}
    
    private GS2CRewardInfo.RewardType _Type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GS2CRewardInfo.RewardType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// Optional field whose DefaultValue is 0. protobuf-net skips writing it when it equals 0, and
    /// the receiver reads 0 whether it was sent as 0 or left out.
    /// </summary>
    private int _Money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    private int _Exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }
    /// <summary>
    /// Repeated item entries with the same append-on-decode behaviour as the other readonly lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::pb.ItemSimpleInfo> _ItemList = new global::System.Collections.Generic.List<global::pb.ItemSimpleInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::pb.ItemSimpleInfo> ItemList
    {
      get { return _ItemList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Only one reward type is declared. A Type value of 0, or any other undeclared number, has no
    /// named member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RewardType")]
    public enum RewardType {
      [global::ProtoBuf.ProtoEnum(Name = @"ExchangeGifts", Value = 1)]
      ExchangeGifts = 1
    }
  
  }

  /// <summary>
  /// Carries no fields. Only the type of the message conveys the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GS2RSRequestPvpAllRankList")]
  public class GS2RSRequestPvpAllRankList : global::ProtoBuf.IExtensible
  {
    public GS2RSRequestPvpAllRankList() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RS2GSRequestPvpAllRankListRet")]
  public class RS2GSRequestPvpAllRankListRet : global::ProtoBuf.IExtensible
  {
    public RS2GSRequestPvpAllRankListRet() {}
    
    private global::pb.PvpBattleMode _BattleMode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::pb.PvpBattleMode BattleMode
    {
      get { return _BattleMode; }
      set { _BattleMode = value; }
    }
    /// <summary>
    /// Each RankInfo is encoded as a nested length-delimited message under field 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::pb.RS2GSRequestPvpAllRankListRet.RankInfo> _RankList = new global::System.Collections.Generic.List<global::pb.RS2GSRequestPvpAllRankListRet.RankInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"RankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::pb.RS2GSRequestPvpAllRankListRet.RankInfo> RankList
    {
      get { return _RankList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// One row of the rank list. All three fields are required, so each is written even when empty
    /// or 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankInfo")]
    public class RankInfo : global::ProtoBuf.IExtensible
    {
      public RankInfo() {}
      
      private string _PlayerOID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string PlayerOID
      {
        get { return _PlayerOID; }
        set { _PlayerOID = value; }
      }
      private string _PlayerName;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string PlayerName
      {
        get { return _PlayerName; }
        set { _PlayerName = value; }
      }
      private int _CurRank;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int CurRank
      {
        get { return _CurRank; }
        set { _CurRank = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }

  #endregion

}

public class PassConditionParam
{
    #region 初始化数值

    /// <summary>
    /// Refilled by every call to Init. The same instance is handed out by GetDataList.
    /// </summary>
    private List<int> DataList_ = new List<int>();
    public PassConditionParam()
    {
        
    }
    /// <summary>
    /// 初始化字符串：格式如 {10000,2222}|(333,444,555)|[1,2,3]
    /// </summary>
    public void Init(string str)
    {
        // Clearing first means a second call to Init replaces the earlier values instead of
        // appending to them.
        DataList_.Clear();
        // Brackets of all three kinds, pipes, commas and spaces are separators. Any other character is
        // left inside a token and goes to Convert.ToInt32.
        char[] a = new char[] {'}', ',', '{', ' ', '[', ']', '(', ')', '|'};
        // Adjacent separators produce empty strings. For example
        // "{10000,2222}|(333,444,555)|[1,2,3]" splits into tokens with blanks around "}|(", and
        // the loop skips those blanks. The result is [10000,2222,333,444,555,1,2,3]. The grouping
        // by brackets is lost, and only the flat order remains. A null str throws at Split.
        string[] bfstr = str.Split(a);

        for (int i = 0; i < bfstr.Length; i++)
        {
            if (bfstr[i].Length == 0) continue; //排除空字符串
            // Convert.ToInt32 accepts an optional sign, so "-5" gives -5. A non-numeric token such
            // as "1a" throws FormatException. A value outside the int range throws
            // OverflowException. Numbers added before the failure stay in the list.
            DataList_.Add(Convert.ToInt32(bfstr[i]));
        }
    }

    public List<int> GetDataList()
    {
        // Returns the live list, not a copy. Changes the caller makes show up in this object, and
        // the next Init wipes them.
        return DataList_;
    }


    #endregion
}

/// <summary>
/// Client-side view of one PVE stage. Most getters read straight through to the referenced config
/// record, and the only state that changes is the passed flag.
/// </summary>
public class PveStageData
{
    //协议配置数据引用
    private pb.PveStageType TypeRef_;
    //编辑器数据
    private pb.BlokusEditorFile EditorData_;
    //已通过标记    
    private bool HasPassed_;
    //参数1
    private PassConditionParam Param1_ = new PassConditionParam();
    //参数2
    private PassConditionParam Param2_ = new PassConditionParam(); 
    /// <summary>
    /// pbData must not be null, because every later call dereferences it. The editor data lookup
    /// may come back null, and the list getters below handle that case.
    /// </summary>
    public PveStageData(pb.PveStageType pbData)
    {
        TypeRef_ = pbData;

        EditorData_ = MessDataMgr.Instance.GetEditorData(pbData.ContentName);
        // Both pass parameter strings are parsed here, once. A malformed string makes the
        // constructor itself throw.
        Param1_.Init(TypeRef_.PassParam1);
        Param2_.Init(TypeRef_.PassParam2);
    }

    #region 数值

    public string GetName()
    {
        return TypeRef_.Name;
    }

    public string GetDesc()
    {
        return TypeRef_.Des;
    }

    public int GetID()
    {
        return TypeRef_.ID;
    }

    public e_Camp GetStartCamp()
    {
        // These casts are unchecked. A config integer with no matching e_Camp member passes
        // through as an unnamed enum value instead of failing.
        return (e_Camp)TypeRef_.StartCamp;
    }

    public e_Faction GetRedCampFaction()
    {
        return (e_Faction)TypeRef_.RedCampFaction;
    }
    public e_Faction GetBlueCampFaction()
    {
        return (e_Faction)TypeRef_.BlueCampFaction;
    }

    public e_Difficulty GetDifficulty()
    {
        return (e_Difficulty)TypeRef_.Difficulty;
    }

    /// <summary>
    /// When editor data exists, this returns its live list. Otherwise it returns a new empty list
    /// on each call, so anything added to that list is lost.
    /// </summary>
    public List<pb.BlokusEditorData> GetEditorDataList()
    {
        if (EditorData_ != null)
        {
            return EditorData_.Data;
        }

        return new List<pb.BlokusEditorData>();
    }

    /// <summary>
    /// Same null fallback as GetEditorDataList, applied to the initial shape data.
    /// </summary>
    public List<pb.BlokusEditorData> GetInitialShapeDataList()
    {
        if (EditorData_ != null)
        {
            return EditorData_.InitialShapeDataList;
        }

        return new List<pb.BlokusEditorData>();
    }

    /// <summary>
    /// Same null fallback, applied to the freeze block list.
    /// </summary>
    public List<pb.LimitedBlockData> GetLimitDataList()
    {
        if (EditorData_ != null)
        {
            return EditorData_.FreezeBlockList;
        }

        return new List<pb.LimitedBlockData>();
    }

    public e_PassCondition GetPassCondition()
    {
        return (e_PassCondition)TypeRef_.PassCondition;
    }

    public string GetPassDesc()
    {
        return TypeRef_.PassDes;
    }

    /// <summary>
    /// Returns the shared parsed object. Calling Init on it would change the parameters this stage
    /// reports.
    /// </summary>
    public PassConditionParam GetParam1()
    {
        return Param1_;
    }

    public PassConditionParam GetParam2()
    {
        return Param2_;
    }

    public int GetRewardMoney()
    {
        return TypeRef_.RewardMoney;
    }

    public int GetRewardExp()
    {
        return TypeRef_.RewardExp;
    }

    public string GetPic()
    {
        return TypeRef_.Pic;
    }

    /// <summary>
    /// This is the only way HasPassed_ changes. It starts false for each new instance.
    /// </summary>
    public void SetPassedFalg(bool bFlag)
    {
        HasPassed_ = bFlag;
    }

    public bool HasPassed()
    {
        return HasPassed_;
    }

    public string GetNpcName()
    {
        return TypeRef_.NpcName;
    }

    public int GetNpcLev()
    {
        return TypeRef_.NpcLev;
    }

    public string GetNpcHeadIcon()
    {
        return TypeRef_.NpcHeadIcon;
    }
    #endregion
}

/// <summary>
/// Registry of PVE stages, kept unique by ID. Stages are expected to be ordered by consecutive IDs,
/// because IsCanPass locates a stage's predecessor by subtracting 1 from its ID.
/// </summary>
public class PveStageDataManager
{
    private List<PveStageData> DataList_ = new List<PveStageData>();
    public PveStageDataManager()
    {
        
    }
    /// <summary>
    /// Public, non-readonly static field created when the type is initialised. The constructor is
    /// also public, so separate instances with their own lists can exist.
    /// </summary>
    public static PveStageDataManager Instance = new PveStageDataManager();

    /// <summary>
    /// Linear duplicate check by ID, so each Add costs O(n). The first stage added with a given ID
    /// is kept, and later ones with the same ID are dropped silently. A null argument throws at
    /// GetID.
    /// </summary>
    public void Add(PveStageData data)
    {
        bool bExist = false;

        for (int i = 0; i < DataList_.Count; ++i)
        {
            PveStageData d = DataList_[i];
            if (d.GetID() == data.GetID())
            {
                bExist = true;
                break;
            }
        }

        if (bExist == false)
        {
            DataList_.Add(data);    
        }
    }

    /// <summary>
    /// Returns the live list. Callers that modify it bypass the ID deduplication in Add.
    /// </summary>
    public List<PveStageData> GetDataList()
    {
        return DataList_;
    }

    /// <summary>
    /// Returns the first stage with a matching ID, or null when none matches.
    /// </summary>
    public PveStageData QueryPveStageData(int stageID)
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            PveStageData d = DataList_[i];
            if (d.GetID() == stageID)
            {
                return d;
            }
        }

        return null;
    }

    /// <summary>
    /// An already passed stage returns false. Otherwise the stage with ID minus 1 decides. Example:
    /// for stage 5, if stage 4 is not registered, as for the first stage, the result is true; if
    /// stage 4 has passed, true; otherwise false.
    /// </summary>
    public bool IsCanPass(PveStageData curPveStageData)
    {
        if (curPveStageData.HasPassed())
        {
            return false;
        }

        PveStageData PreData = QueryPveStageData(curPveStageData.GetID() -1);
        if (PreData == null)  
        {
            return true;
        }

        if (PreData.HasPassed())
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 记忆的前置是否已通关
    /// </summary>
    public bool IsStagePassed(int stageID)
    {
        // An unregistered ID counts as passed, which matches the missing-predecessor case in
        // IsCanPass.
        PveStageData PreData = QueryPveStageData(stageID);
        if (PreData == null)
        {
            return true;
        }

        if (PreData.HasPassed())
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// After clearing, lookups return null, and Add accepts stages with the same IDs again.
    /// </summary>
    public void ClearAllData()
    {
        DataList_.Clear();
    }
}
/// <summary>
/// Thin wrapper over one pb.PvpBattleType record. It holds no state of its own.
/// </summary>
public class PvpBattleData
{
    //协议配置数据引用
    private pb.PvpBattleType TypeRef_;
    public PvpBattleData(pb.PvpBattleType pbData)
    {
        TypeRef_ = pbData;
    }

    #region 数值


    public int GetTypeID()
    {
        return TypeRef_.ID;
    }

    public string GetName()
    {
        return TypeRef_.BattleModeName;
    }

    public int GetCostMoney()
    {
        return TypeRef_.CostMoney;
    }

    public pb.PvpBattleMode GetPvpBattleMode()
    {
        // Unchecked cast of the config integer into pb.PvpBattleMode.
        return (pb.PvpBattleMode) TypeRef_.BattleModeType;
    }


    #endregion
}

/// <summary>
/// Registry of PVP battle types. It drops duplicates by type ID but is searched by battle mode.
/// </summary>
public class PvpBattleDataManager
{
    private List<PvpBattleData> DataList_ = new List<PvpBattleData>();
    public PvpBattleDataManager()
    {
        
    }
    /// <summary>
    /// Public, non-readonly static instance. The public constructor still allows other instances.
    /// </summary>
    public static PvpBattleDataManager Instance = new PvpBattleDataManager();

    /// <summary>
    /// Deduplicates on GetTypeID, not on battle mode. Two entries with different IDs but the same
    /// mode can therefore both be stored.
    /// </summary>
    public void Add(PvpBattleData data)
    {
        bool bExist = false;

        for (int i = 0; i < DataList_.Count; ++i)
        {
            PvpBattleData d = DataList_[i];
            if (d.GetTypeID() == data.GetTypeID())
            {
                bExist = true;
                break;
            }
        }

        if (bExist == false)
        {
            DataList_.Add(data);
        }
    }

    public List<PvpBattleData> GetDataList()
    {
        return DataList_;
    }

    /// <summary>
    /// Returns the first entry whose mode matches, in the order entries were added, or null when
    /// none matches. If several entries share a mode, only the earliest one can be found here.
    /// </summary>
    public PvpBattleData QueryPvpBattleData(pb.PvpBattleMode battleMode )
    {
        for (int i = 0; i < DataList_.Count; ++i)
        {
            PvpBattleData d = DataList_[i];
            if (d.GetPvpBattleMode() == battleMode)
            {
                return d;
            }
        }

        return null;
    }
};
