/*
 * Defines ten plain record classes that protobuf-net maps to protobuf messages, so table rows can
 * be written to and read from the protobuf binary format. Each class pairs private backing fields
 * with public get/set properties, and the serializer reaches the data through the properties
 * tagged with ProtoMember. The numeric tag, not the property name, identifies a field in the
 * binary stream. Every member is marked required; int members use varint encoding and string
 * members use length-prefixed text. The classes share no state and need no call order beyond
 * setting properties before serializing.
 */
using System;

namespace pb
{
    /// <summary>
    /// Protobuf contract for a PVE stage row. The Name given here is the message name used in
    /// schema form, while the binary stream carries only tag numbers. Renaming the class or a
    /// property therefore keeps existing data readable, but changing a tag number breaks it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PveStageType")]
    [global::System.Serializable]
    public class PveStageType : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Backing field for tag 1. The setter below stores any int as given, including 0 and
    /// negatives, without checks, and a new instance starts at 0 because the class declares no
    /// constructor.
    /// </summary>
    private int _ID;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. For example, 5 takes one byte, but -1 is
    /// sign-extended to 64 bits and takes ten bytes. IsRequired makes the serializer emit the field
    /// even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Name;
    /// <summary>
    /// DataFormat.Default for a string writes a length prefix followed by UTF-8 bytes. The key byte
    /// for tag 2 with that wire type is (2 &lt;&lt; 3) | 2 = 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private string _NpcName;
    /// <summary>
    /// NpcName is tag 3 here. PveSimType has a member of the same name at tag 5, so the two
    /// messages do not share a layout even where the names match.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NpcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcName
    {
      get { return _NpcName; }
      set { _NpcName = value; }
    }

    private string _NpcHeadIcon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NpcHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcHeadIcon
    {
      get { return _NpcHeadIcon; }
      set { _NpcHeadIcon = value; }
    }

    private int _NpcLev;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NpcLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NpcLev
    {
      get { return _NpcLev; }
      set { _NpcLev = value; }
    }

    private string _Pic;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Pic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Pic
    {
      get { return _Pic; }
      set { _Pic = value; }
    }

    private int _Difficulty;
    /// <summary>
    /// Plain int with no range check. Difficulty values outside whatever set the callers expect are
    /// stored and encoded unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Difficulty
    {
      get { return _Difficulty; }
      set { _Difficulty = value; }
    }

    private string _Des;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }

    private int _PreviousStageID;
    /// <summary>
    /// Holds only an int. Nothing in this class checks that it matches another row's ID, or that it
    /// differs from this row's own ID.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"PreviousStageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PreviousStageID
    {
      get { return _PreviousStageID; }
      set { _PreviousStageID = value; }
    }

    private int _RedCampFaction;
    /// <summary>
    /// RedCampFaction and BlueCampFaction are independent ints. Nothing here stops them from
    /// holding the same value or checks them against StartCamp.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RedCampFaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RedCampFaction
    {
      get { return _RedCampFaction; }
      set { _RedCampFaction = value; }
    }

    private int _BlueCampFaction;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"BlueCampFaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BlueCampFaction
    {
      get { return _BlueCampFaction; }
      set { _BlueCampFaction = value; }
    }

    private int _StartCamp;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"StartCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StartCamp
    {
      get { return _StartCamp; }
      set { _StartCamp = value; }
    }

    private string _ContentName;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"ContentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ContentName
    {
      get { return _ContentName; }
      set { _ContentName = value; }
    }

    private int _PassCondition;
    /// <summary>
    /// The condition is a single int, and its parameters are the two string fields that follow.
    /// This class does not relate them to each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"PassCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PassCondition
    {
      get { return _PassCondition; }
      set { _PassCondition = value; }
    }

    private string _PassParam1;
    /// <summary>
    /// Kept as a string, so any list or number it holds is neither split nor parsed here. The
    /// serializer writes it as text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"PassParam1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PassParam1
    {
      get { return _PassParam1; }
      set { _PassParam1 = value; }
    }

    private string _PassParam2;
    /// <summary>
    /// Tag 16 is the first tag in this class whose key needs two bytes. (16 &lt;&lt; 3) | 2 = 130,
    /// which is written as the varint 0x82 0x01, while tags 1 to 15 fit in one key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"PassParam2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PassParam2
    {
      get { return _PassParam2; }
      set { _PassParam2 = value; }
    }

    private string _PassDes;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"PassDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PassDes
    {
      get { return _PassDes; }
      set { _PassDes = value; }
    }

    private int _RewardMoney;
    /// <summary>
    /// RewardMoney and RewardExp are tags 18 and 19 here. GuideType and GuideRewardType use the
    /// same names at other tags, so these fields line up only by name, not in the binary stream.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney
    {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }

    private int _RewardExp;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardExp
    {
      get { return _RewardExp; }
      set { _RewardExp = value; }
    }

    /// <summary>
    /// Holds fields read from the stream whose tags this class does not declare, so they are kept
    /// when the object is written again. It remains null until the library requests it with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, reachable only through the interface. The field is
    /// passed by ref so that Extensible.GetExtensionObject can create the store on first need and
    /// save it back into this instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Three-field contract. As in the other classes there is no constructor, so a new instance has
    /// ID 0, Faction 0 and a null HeadIcon until the properties are set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleType")]
    [global::System.Serializable]
    public class RoleType : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _HeadIcon;
    /// <summary>
    /// Tag 2 with length-delimited encoding. HeadIcon is treated as text only, and nothing here
    /// loads or checks the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string HeadIcon
    {
      get { return _HeadIcon; }
      set { _HeadIcon = value; }
    }

    private int _Faction;
    /// <summary>
    /// Faction is an unchecked int at tag 3. Under TwosComplement, values 0 to 127 encode in one
    /// byte after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Faction
    {
      get { return _Faction; }
      set { _Faction = value; }
    }

    /// <summary>
    /// Per-instance store for unknown fields. It is used the same way as in PveStageType.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract for a PVP battle mode row with four required members at tags 1 to 4. Every key
    /// therefore fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PvpBattleType")]
    [global::System.Serializable]
    public class PvpBattleType : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _BattleModeType;
    /// <summary>
    /// BattleModeType is an int and BattleModeName is separate text. Nothing here keeps the two in
    /// agreement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BattleModeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BattleModeType
    {
      get { return _BattleModeType; }
      set { _BattleModeType = value; }
    }

    private string _BattleModeName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BattleModeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BattleModeName
    {
      get { return _BattleModeName; }
      set { _BattleModeName = value; }
    }

    private int _CostMoney;
    /// <summary>
    /// Unchecked cost value. A negative amount is accepted and, under TwosComplement, is encoded in
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CostMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostMoney
    {
      get { return _CostMoney; }
      set { _CostMoney = value; }
    }

    /// <summary>
    /// Unknown-field store, created lazily through the interface method below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract for a sign-in reward row. Its key member is spelled Id, both as the property and as
    /// the contract name, not ID as in the other classes, so code that reads these records by name
    /// must use this spelling.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignInReward")]
    [global::System.Serializable]
    public class SignInReward : global::ProtoBuf.IExtensible
  {
    
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private int _Month;
    /// <summary>
    /// Month and Days are plain ints with no calendar check. A Month of 13 or a Days of 0 is stored
    /// and serialized as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Month
    {
      get { return _Month; }
      set { _Month = value; }
    }

    private int _Days;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Days
    {
      get { return _Days; }
      set { _Days = value; }
    }

    private int _Money;
    /// <summary>
    /// Money, ItemTypeID and ItemCount are independent. Nothing requires an item count when an item
    /// type is set, or the reverse.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Money
    {
      get { return _Money; }
      set { _Money = value; }
    }

    private int _ItemTypeID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemTypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemTypeID
    {
      get { return _ItemTypeID; }
      set { _ItemTypeID = value; }
    }

    private int _ItemCount;
    /// <summary>
    /// Count is unchecked. With TwosComplement encoding, 300 takes two bytes (0xAC 0x02) after the
    /// key byte 0x30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemCount
    {
      get { return _ItemCount; }
      set { _ItemCount = value; }
    }

    /// <summary>
    /// Unknown-field store for this record, filled only when the library asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract for a guide definition with eleven required members. It mixes descriptive text, a
    /// repeat limit, three story references and two reward amounts.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GuideType")]
    [global::System.Serializable]
    public class GuideType : global::ProtoBuf.IExtensible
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
    /// <summary>
    /// The member named Type is an int at tag 3. Its name matches the contract Name string, so it
    /// also appears that way in schema form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    private string _Desc;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }

    private string _StageName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"StageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StageName
    {
      get { return _StageName; }
      set { _StageName = value; }
    }

    private int _MaxGuideTimes;
    /// <summary>
    /// Only an int is stored. This class neither counts uses nor enforces the limit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MaxGuideTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxGuideTimes
    {
      get { return _MaxGuideTimes; }
      set { _MaxGuideTimes = value; }
    }

    private int _BeginStoryID;
    /// <summary>
    /// Three separate story ID ints at tags 7, 8 and 9. Each is stored on its own, and the class
    /// does not resolve any of them to another record.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BeginStoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BeginStoryID
    {
      get { return _BeginStoryID; }
      set { _BeginStoryID = value; }
    }

    private int _OpenUIStoryID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"OpenUIStoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OpenUIStoryID
    {
      get { return _OpenUIStoryID; }
      set { _OpenUIStoryID = value; }
    }

    private int _EndStoryID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"EndStoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EndStoryID
    {
      get { return _EndStoryID; }
      set { _EndStoryID = value; }
    }

    private int _RewardMoney;
    /// <summary>
    /// Tags 10 and 11 here. PveStageType uses tags 18 and 19 for members of the same names.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney
    {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }

    private int _RewardExp;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardExp
    {
      get { return _RewardExp; }
      set { _RewardExp = value; }
    }

    /// <summary>
    /// Unknown-field store, as in the other contracts.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Shares member names with PveStageType but not their tags. Here Difficulty is tag 3,
    /// NpcHeadIcon tag 4 and NpcName tag 5, while PveStageType uses tags 7, 4 and 3 for them. Bytes
    /// of one type therefore cannot be read as the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PveSimType")]
    [global::System.Serializable]
    public class PveSimType : global::ProtoBuf.IExtensible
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

    private int _Difficulty;
    /// <summary>
    /// Unchecked int. The same name in PveStageType sits at tag 7, not 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Difficulty
    {
      get { return _Difficulty; }
      set { _Difficulty = value; }
    }

    private string _NpcHeadIcon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NpcHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcHeadIcon
    {
      get { return _NpcHeadIcon; }
      set { _NpcHeadIcon = value; }
    }

    private string _NpcName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NpcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcName
    {
      get { return _NpcName; }
      set { _NpcName = value; }
    }

    private int _NpcLev;
    /// <summary>
    /// NpcLev is tag 6 here and tag 5 in PveStageType.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"NpcLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NpcLev
    {
      get { return _NpcLev; }
      set { _NpcLev = value; }
    }

    /// <summary>
    /// Unknown-field store, created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract for an NPC player row. It holds two name parts, a head icon and several tuning
    /// ints, all required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NpcPlayerType")]
    [global::System.Serializable]
    public class NpcPlayerType : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _FirstName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FirstName
    {
      get { return _FirstName; }
      set { _FirstName = value; }
    }

    private string _LastName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LastName
    {
      get { return _LastName; }
      set { _LastName = value; }
    }

    private int _IsEnglish;
    /// <summary>
    /// IsEnglish is an int, not a bool. The stream can carry any int value, and nothing here limits
    /// it to 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsEnglish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsEnglish
    {
      get { return _IsEnglish; }
      set { _IsEnglish = value; }
    }

    private string _HeadIcon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string HeadIcon
    {
      get { return _HeadIcon; }
      set { _HeadIcon = value; }
    }

    private int _Lev;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Lev
    {
      get { return _Lev; }
      set { _Lev = value; }
    }

    private int _Faction;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Faction
    {
      get { return _Faction; }
      set { _Faction = value; }
    }

    private int _ThinkSecs;
    /// <summary>
    /// ThinkSecs and ThinkRange are two separate ints. This class does not combine them or check
    /// that either is positive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ThinkSecs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ThinkSecs
    {
      get { return _ThinkSecs; }
      set { _ThinkSecs = value; }
    }

    private int _ThinkRange;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ThinkRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ThinkRange
    {
      get { return _ThinkRange; }
      set { _ThinkRange = value; }
    }

    private int _EsayPercent;
    /// <summary>
    /// The three percent members are independent ints. Nothing here makes them sum to 100 or keeps
    /// each between 0 and 100. The member name is spelled EsayPercent, and that spelling is also
    /// its contract name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"EsayPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EsayPercent
    {
      get { return _EsayPercent; }
      set { _EsayPercent = value; }
    }

    private int _MiddlePercent;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"MiddlePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MiddlePercent
    {
      get { return _MiddlePercent; }
      set { _MiddlePercent = value; }
    }

    private int _HardPercent;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"HardPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HardPercent
    {
      get { return _HardPercent; }
      set { _HardPercent = value; }
    }

    /// <summary>
    /// Unknown-field store for this record.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract for one guide step, with eighteen required members. Its GuideID holds an int, and
    /// this class does not look it up or check it against other records.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Guide")]
    [global::System.Serializable]
    public class Guide : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Remark;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Remark
    {
      get { return _Remark; }
      set { _Remark = value; }
    }

    private int _GuideID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideID
    {
      get { return _GuideID; }
      set { _GuideID = value; }
    }

    private int _UIType;
    /// <summary>
    /// UIType, ArrowDirection and TargetComponentID are unchecked ints. Their meanings are not
    /// defined in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"UIType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UIType
    {
      get { return _UIType; }
      set { _UIType = value; }
    }

    private int _GuideOpenLev;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"GuideOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideOpenLev
    {
      get { return _GuideOpenLev; }
      set { _GuideOpenLev = value; }
    }

    private int _GuideStoryID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"GuideStoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideStoryID
    {
      get { return _GuideStoryID; }
      set { _GuideStoryID = value; }
    }

    private int _ArrowDirection;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ArrowDirection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ArrowDirection
    {
      get { return _ArrowDirection; }
      set { _ArrowDirection = value; }
    }

    private int _TargetComponentID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"TargetComponentID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetComponentID
    {
      get { return _TargetComponentID; }
      set { _TargetComponentID = value; }
    }

    private string _Desc;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }

    private string _WaitingTime;
    /// <summary>
    /// WaitingTime is stored as text rather than a number, so no numeric conversion or range check
    /// applies here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"WaitingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string WaitingTime
    {
      get { return _WaitingTime; }
      set { _WaitingTime = value; }
    }

    private int _NeedBattleGuide;
    /// <summary>
    /// Flag-like int. Any value is kept, not just 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"NeedBattleGuide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedBattleGuide
    {
      get { return _NeedBattleGuide; }
      set { _NeedBattleGuide = value; }
    }

    private string _BoardIDList;
    /// <summary>
    /// BoardIDList and BlockCoordination are each a single string. Any list or coordinate form they
    /// hold is not split or parsed in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"BoardIDList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BoardIDList
    {
      get { return _BoardIDList; }
      set { _BoardIDList = value; }
    }

    private string _BlockCoordination;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"BlockCoordination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BlockCoordination
    {
      get { return _BlockCoordination; }
      set { _BlockCoordination = value; }
    }

    private int _Camp;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Camp
    {
      get { return _Camp; }
      set { _Camp = value; }
    }

    private int _BoardRotateAngle;
    /// <summary>
    /// Plain int angle with no normalization. For example, 450 stays 450 rather than becoming 90.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"BoardRotateAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BoardRotateAngle
    {
      get { return _BoardRotateAngle; }
      set { _BoardRotateAngle = value; }
    }

    private int _UseItemRound;
    /// <summary>
    /// UseItemRound and UseItemID are independent ints. Nothing requires one when the other is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"UseItemRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseItemRound
    {
      get { return _UseItemRound; }
      set { _UseItemRound = value; }
    }

    private int _UseItemID;
    /// <summary>
    /// Tag 17 needs a two-byte key: (17 &lt;&lt; 3) | 0 = 136, which is written as 0x88 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"UseItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseItemID
    {
      get { return _UseItemID; }
      set { _UseItemID = value; }
    }

    private int _IsPauseBattle;
    /// <summary>
    /// Flag-like int at tag 18, also with a two-byte key. The setter accepts any value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"IsPauseBattle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsPauseBattle
    {
      get { return _IsPauseBattle; }
      set { _IsPauseBattle = value; }
    }

    /// <summary>
    /// Unknown-field store for this record.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Three-field contract. It holds the same RewardMoney and RewardExp names as GuideType and
    /// PveStageType, but at tags 2 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GuideRewardType")]
    [global::System.Serializable]
    public class GuideRewardType : global::ProtoBuf.IExtensible
  {
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _RewardMoney;
    /// <summary>
    /// Unchecked int. A negative reward is accepted and encoded in ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney
    {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }

    private int _RewardExp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardExp
    {
      get { return _RewardExp; }
      set { _RewardExp = value; }
    }

    /// <summary>
    /// Unknown-field store, as in the other contracts.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
    /// <summary>
    /// Contract with one int key and three text members. It is the only class here whose members,
    /// apart from ID, are all strings.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ExpressionType")]
    [global::System.Serializable]
    public class ExpressionType : global::ProtoBuf.IExtensible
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

    private string _ExpressionIcon;
    /// <summary>
    /// ExpressionIcon is plain text. Nothing here loads or validates what it names.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ExpressionIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ExpressionIcon
    {
      get { return _ExpressionIcon; }
      set { _ExpressionIcon = value; }
    }

    private string _Desc;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }

    /// <summary>
    /// Per-instance store for fields this class does not declare. It is created only when
    /// GetExtensionObject is called with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by ref so that the library can create the store and save it back into this
    /// instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    
    
}
