#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace pb
{

    /// <summary>
    /// On the wire only the tag numbers 1 to 6 matter, not the property or contract names, so
    /// reordering properties in source is harmless, but changing a tag makes data already written
    /// with this layout decode into the wrong fields. [Serializable] additionally opts the class
    /// into .NET runtime serialization, separate from the protobuf attributes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryStageLevType")]
  public class StoryStageLevType : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds the default, so an
    /// ID of 0 is still emitted as key byte 08 followed by 00 rather than being omitted.
    /// TwosComplement stores the int as a plain varint: 300 becomes the two bytes AC 02, while any
    /// negative value such as -1 takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _StageLevID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"StageLevID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StageLevID
    {
      get { return _StageLevID; }
      set { _StageLevID = value; }
    }
    private int _StoryID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StoryID
    {
      get { return _StoryID; }
      set { _StoryID = value; }
    }
    private string _StoryName;
    /// <summary>
    /// DataFormat.Default on a string writes a length prefix followed by UTF-8 bytes, so a
    /// three-letter ASCII name costs one key byte, one length byte and three data bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"StoryName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StoryName
    {
      get { return _StoryName; }
      set { _StoryName = value; }
    }
    private int _AppearPostion;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AppearPostion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AppearPostion
    {
      get { return _AppearPostion; }
      set { _AppearPostion = value; }
    }
    private int _BattleStatus;
    /// <summary>
    /// As with every int in these rows, nothing range-checks the value; whatever integer the stream
    /// holds is assigned straight through the setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BattleStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BattleStatus
    {
      get { return _BattleStatus; }
      set { _BattleStatus = value; }
    }
    /// <summary>
    /// Holds fields found in incoming data whose tags this class does not declare; protobuf-net
    /// stores them here so that serializing the object again writes them back instead of dropping
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so this hook is reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the object in the field lazily when createIfMissing is
    /// true; otherwise it can return null, meaning no undeclared data was seen.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Row of the PVE reward table; tags 1 to 8 are all required ints, so every serialized row
  /// carries all eight values even when some are zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PveRewardType")]
  public class PveRewardType : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _PveBattleMode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PveBattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PveBattleMode
    {
      get { return _PveBattleMode; }
      set { _PveBattleMode = value; }
    }
    private int _StartScore;
    /// <summary>
    /// StartScore and EndScore are stored independently; nothing here checks that StartScore is at
    /// most EndScore, so ordering or overlap between rows is left to whatever code reads the list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StartScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StartScore
    {
      get { return _StartScore; }
      set { _StartScore = value; }
    }
    private int _EndScore;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"EndScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EndScore
    {
      get { return _EndScore; }
      set { _EndScore = value; }
    }
    private int _ScoreRewardMoney;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ScoreRewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ScoreRewardMoney
    {
      get { return _ScoreRewardMoney; }
      set { _ScoreRewardMoney = value; }
    }
    private int _ScoreRewardExp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ScoreRewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ScoreRewardExp
    {
      get { return _ScoreRewardExp; }
      set { _ScoreRewardExp = value; }
    }
    private int _WinRewardMoney;
    /// <summary>
    /// The win rewards sit beside the score rewards as separate fields, so one row carries both
    /// pairs and no total is computed here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"WinRewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WinRewardMoney
    {
      get { return _WinRewardMoney; }
      set { _WinRewardMoney = value; }
    }
    private int _WinRewardExp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"WinRewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WinRewardExp
    {
      get { return _WinRewardExp; }
      set { _WinRewardExp = value; }
    }
    /// <summary>
    /// One slot per instance, as in StoryStageLevType, so copying a row through its public
    /// properties alone leaves any undeclared data behind.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Row of a test table for role creation: four int values and a string name, all required and
  /// tagged 1 to 5 in declaration order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Test_CreateRoleType")]
  public class Test_CreateRoleType : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _SexType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SexType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SexType
    {
      get { return _SexType; }
      set { _SexType = value; }
    }
    private int _AtkType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"AtkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AtkType
    {
      get { return _AtkType; }
      set { _AtkType = value; }
    }
    private int _WuXingType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"WuXingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WuXingType
    {
      get { return _WuXingType; }
      set { _WuXingType = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Row of the commodity table with nine required fields, mixing ints (tags 1, 3, 4, 6, 7, 8) and
  /// strings (tags 2, 5, 9).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommodityType")]
  public class CommodityType : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _ItemID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private string _ProductID;
    /// <summary>
    /// ProductID is a string, not an int like ItemID, so it can hold any text and is written
    /// length-prefixed instead of as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ProductID
    {
      get { return _ProductID; }
      set { _ProductID = value; }
    }
    private int _CostType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CostType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostType
    {
      get { return _CostType; }
      set { _CostType = value; }
    }
    private int _Price;
    /// <summary>
    /// Price and Money are separate ints and no relation between them is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Price
    {
      get { return _Price; }
      set { _Price = value; }
    }
    private int _Money;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    private string _ItemIcon;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ItemIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ItemIcon
    {
      get { return _ItemIcon; }
      set { _ItemIcon = value; }
    }
    /// <summary>
    /// Same per-row extension slot as the other row classes; its contents are written back together
    /// with the declared fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }


    /// <summary>
    /// 配置表管理器
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CfgReferenceManager")]
    public class CfgReferenceManager : global::ProtoBuf.IExtensible
    {
    
      /// <summary>
      /// Each table is a get-only list created with the object, so it is never null and
      /// protobuf-net adds decoded rows to the existing list instead of assigning a new one. Each
      /// row becomes one repeated entry under this tag, rows keep their stream order, and
      /// duplicates are kept.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"GameConfigurationManager")]
      public global::System.Collections.Generic.List<GameConfiguration> GameConfigurationManager { get; } = new global::System.Collections.Generic.List<GameConfiguration>();
    
      /// <summary>
      /// Because the lists are only ever appended to, merging data into a manager that already
      /// holds rows leaves old and new rows side by side; a clean reload needs a fresh instance.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, Name=@"TaskAchievementTypeManager")]
      public global::System.Collections.Generic.List<TaskAchievementType> TaskAchievementTypeManager { get; } = new global::System.Collections.Generic.List<TaskAchievementType>();
    
      /// <summary>
      /// A table with no rows writes nothing, so reading an empty stream yields a manager whose 28
      /// lists are all empty rather than an error.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, Name=@"TaskDailyTypeManager")]
      public global::System.Collections.Generic.List<TaskDailyType> TaskDailyTypeManager { get; } = new global::System.Collections.Generic.List<TaskDailyType>();
    
      [global::ProtoBuf.ProtoMember(4, Name=@"StoryDialogueTypeManager")]
      public global::System.Collections.Generic.List<StoryDialogueType> StoryDialogueTypeManager { get; } = new global::System.Collections.Generic.List<StoryDialogueType>();
    
      [global::ProtoBuf.ProtoMember(5, Name=@"MailTypeManager")]
      public global::System.Collections.Generic.List<MailType> MailTypeManager { get; } = new global::System.Collections.Generic.List<MailType>();
    
      [global::ProtoBuf.ProtoMember(6, Name=@"GuideRuleTypeManager")]
      public global::System.Collections.Generic.List<GuideRuleType> GuideRuleTypeManager { get; } = new global::System.Collections.Generic.List<GuideRuleType>();
    
      [global::ProtoBuf.ProtoMember(7, Name=@"PvpRankNpcTypeManager")]
      public global::System.Collections.Generic.List<PvpRankNpcType> PvpRankNpcTypeManager { get; } = new global::System.Collections.Generic.List<PvpRankNpcType>();
    
      [global::ProtoBuf.ProtoMember(8, Name=@"GrowPlayerLevManager")]
      public global::System.Collections.Generic.List<GrowPlayerLev> GrowPlayerLevManager { get; } = new global::System.Collections.Generic.List<GrowPlayerLev>();
    
      /// <summary>
      /// No index by ID is built; finding a row means scanning the list, and two rows sharing an ID
      /// both remain in it.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9, Name=@"ItemTypeManager")]
      public global::System.Collections.Generic.List<ItemType> ItemTypeManager { get; } = new global::System.Collections.Generic.List<ItemType>();
    
      [global::ProtoBuf.ProtoMember(10, Name=@"PvpRewardTypeManager")]
      public global::System.Collections.Generic.List<PvpRewardType> PvpRewardTypeManager { get; } = new global::System.Collections.Generic.List<PvpRewardType>();
    
      [global::ProtoBuf.ProtoMember(11, Name=@"ExchangeGiftsTypeManager")]
      public global::System.Collections.Generic.List<ExchangeGiftsType> ExchangeGiftsTypeManager { get; } = new global::System.Collections.Generic.List<ExchangeGiftsType>();
    
      [global::ProtoBuf.ProtoMember(12, Name=@"PvpRankRewardTypeManager")]
      public global::System.Collections.Generic.List<PvpRankRewardType> PvpRankRewardTypeManager { get; } = new global::System.Collections.Generic.List<PvpRankRewardType>();
    
      [global::ProtoBuf.ProtoMember(13, Name=@"Test_LoginManager")]
      public global::System.Collections.Generic.List<Test_Login> Test_LoginManager { get; } = new global::System.Collections.Generic.List<Test_Login>();
    
      [global::ProtoBuf.ProtoMember(14, Name=@"PvpActivityRewardTypeManager")]
      public global::System.Collections.Generic.List<PvpActivityRewardType> PvpActivityRewardTypeManager { get; } = new global::System.Collections.Generic.List<PvpActivityRewardType>();
    
      [global::ProtoBuf.ProtoMember(15, Name=@"PveStageTypeManager")]
      public global::System.Collections.Generic.List<PveStageType> PveStageTypeManager { get; } = new global::System.Collections.Generic.List<PveStageType>();
    
      [global::ProtoBuf.ProtoMember(16, Name=@"RoleTypeManager")]
      public global::System.Collections.Generic.List<RoleType> RoleTypeManager { get; } = new global::System.Collections.Generic.List<RoleType>();
    
      [global::ProtoBuf.ProtoMember(17, Name=@"PvpBattleTypeManager")]
      public global::System.Collections.Generic.List<PvpBattleType> PvpBattleTypeManager { get; } = new global::System.Collections.Generic.List<PvpBattleType>();
    
      [global::ProtoBuf.ProtoMember(18, Name=@"SignInRewardManager")]
      public global::System.Collections.Generic.List<SignInReward> SignInRewardManager { get; } = new global::System.Collections.Generic.List<SignInReward>();
    
      [global::ProtoBuf.ProtoMember(19, Name=@"GuideTypeManager")]
      public global::System.Collections.Generic.List<GuideType> GuideTypeManager { get; } = new global::System.Collections.Generic.List<GuideType>();
    
      [global::ProtoBuf.ProtoMember(20, Name=@"PveSimTypeManager")]
      public global::System.Collections.Generic.List<PveSimType> PveSimTypeManager { get; } = new global::System.Collections.Generic.List<PveSimType>();
    
      [global::ProtoBuf.ProtoMember(21, Name=@"NpcPlayerTypeManager")]
      public global::System.Collections.Generic.List<NpcPlayerType> NpcPlayerTypeManager { get; } = new global::System.Collections.Generic.List<NpcPlayerType>();
    
      [global::ProtoBuf.ProtoMember(22, Name=@"GuideManager")]
      public global::System.Collections.Generic.List<Guide> GuideManager { get; } = new global::System.Collections.Generic.List<Guide>();
    
      [global::ProtoBuf.ProtoMember(23, Name=@"GuideRewardTypeManager")]
      public global::System.Collections.Generic.List<GuideRewardType> GuideRewardTypeManager { get; } = new global::System.Collections.Generic.List<GuideRewardType>();
    
      [global::ProtoBuf.ProtoMember(24, Name=@"ExpressionTypeManager")]
      public global::System.Collections.Generic.List<ExpressionType> ExpressionTypeManager { get; } = new global::System.Collections.Generic.List<ExpressionType>();
    
      /// <summary>
      /// Since StoryStageLevType marks every field required, each entry of this repeated field is a
      /// nested message with all six values present.
      /// </summary>
      [global::ProtoBuf.ProtoMember(25, Name=@"StoryStageLevTypeManager")]
      public global::System.Collections.Generic.List<StoryStageLevType> StoryStageLevTypeManager { get; } = new global::System.Collections.Generic.List<StoryStageLevType>();
    
      [global::ProtoBuf.ProtoMember(26, Name=@"PveRewardTypeManager")]
      public global::System.Collections.Generic.List<PveRewardType> PveRewardTypeManager { get; } = new global::System.Collections.Generic.List<PveRewardType>();
    
      [global::ProtoBuf.ProtoMember(27, Name=@"Test_CreateRoleTypeManager")]
      public global::System.Collections.Generic.List<Test_CreateRoleType> Test_CreateRoleTypeManager { get; } = new global::System.Collections.Generic.List<Test_CreateRoleType>();
    
      /// <summary>
      /// Highest tag in use; a new table needs a number not already taken, so that data written
      /// before it existed still reads with that list simply left empty.
      /// </summary>
      [global::ProtoBuf.ProtoMember(28, Name=@"CommodityTypeManager")]
      public global::System.Collections.Generic.List<CommodityType> CommodityTypeManager { get; } = new global::System.Collections.Generic.List<CommodityType>();
    /// <summary>
    /// Keeps tags this class does not declare, for example a table number it has no property for,
    /// so the manager can be re-serialized without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same lazy creation as in the row classes: the slot is created only when the serializer asks
    /// with createIfMissing set.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
