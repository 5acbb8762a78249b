/*
 * Declares protobuf-net message contracts: each class keeps its values in private backing fields,
 * and each public property maps one of them to a numbered protobuf field through ProtoMember.
 * protobuf-net's serializer reads and writes an instance by those tag numbers alone, so the
 * property names and their order do not affect the bytes on the wire. Members marked IsRequired
 * are written even when they hold their default value. Optional members carry a DefaultValue and
 * are left out of the output when they equal it. Every class also implements IExtensible, so
 * fields it does not declare can be kept in a lazily created extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb {
  /// <summary>
  /// Each property is an independent field, with no checks or cross-field rules, so a caller must
  /// fill OperType, OperTick and PlayerOID before serializing. The nested enum supplies the values
  /// for OperType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2LSPlayerOperation")]
  public class GS2LSPlayerOperation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A new instance holds 0 here, and no PlayerOperType member has the value 0. Because OperType
    /// is required, an instance whose OperType was never set is serialized with the value 0.
    /// </summary>
    private pb.GS2LSPlayerOperation.PlayerOperType _OperType;
    private long _OperTick;
    private string _PlayerOID;
    /// <summary>
    /// The initializer matches the DefaultValue("") on PlayerName. A name that is never set is
    /// therefore omitted on write and reads back as "" rather than null.
    /// </summary>
    private string _PlayerName = "";
    private int _Param1;
    private int _Param2;
    private int _Param3;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The numbers in ProtoEnum (1 to 5) are the values carried on the wire. Renumbering a member
    /// changes how peers decode it, while renaming it does not.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PlayerOperType")]
    public enum PlayerOperType {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Create", Value=1)]
      Create = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Login", Value=2)]
      Login = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Logout", Value=3)]
      Logout = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Pay", Value=4)]
      Pay = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GrowLev", Value=5)]
      GrowLev = 5
    }
  
    /// <summary>
    /// The enum is sent as its underlying integer in varint form. For example, Pay is sent as the
    /// single byte 4 after a field key of 0x08 (field 1, varint wire type).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OperType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public pb.GS2LSPlayerOperation.PlayerOperType OperType {
      get { return _OperType; }
      set { _OperType = value; }
    }
    /// <summary>
    /// A long written with TwosComplement becomes a plain varint. Small positive ticks take few
    /// bytes, but any negative value takes the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OperTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long OperTick {
      get { return _OperTick; }
      set { _OperTick = value; }
    }
    /// <summary>
    /// DataFormat.Default on a string means length-prefixed UTF-8 under field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerOID {
      get { return _PlayerOID; }
      set { _PlayerOID = value; }
    }
    /// <summary>
    /// Optional: when the value equals "", protobuf-net skips field 4 entirely, so a receiver
    /// cannot tell an empty name from an absent one.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    /// <summary>
    /// TwosComplement uses plain varint rather than ZigZag. For example, 300 encodes in 2 bytes
    /// (0xAC 0x02), but -1 encodes in 10 bytes. A value of 0 matches the default and is not written
    /// at all.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param1 {
      get { return _Param1; }
      set { _Param1 = value; }
    }
    /// <summary>
    /// Same rule as Param1 under tag 6: zero is omitted and reads back as zero.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param2 {
      get { return _Param2; }
      set { _Param2 = value; }
    }
    /// <summary>
    /// Same rule again under tag 7. Unlike OperType, the three Param fields may all be absent from
    /// a valid message.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param3 {
      get { return _Param3; }
      set { _Param3 = value; }
    }

    /// <summary>
    /// protobuf-net calls this to store fields that arrive with tag numbers the class does not
    /// declare. The shared helper creates the store in extensionObject only when createIfMissing is
    /// true, so an instance that never sees unknown data keeps the field null. The same helper
    /// appears in every class below.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// This message has a single optional counter.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2GASHeartTick")]
  public class GS2GASHeartTick : global::ProtoBuf.IExtensible {
    private int _UserCount;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A UserCount of 0 equals the default, so it is not written. The whole message then serializes
    /// to zero bytes.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"UserCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UserCount {
      get { return _UserCount; }
      set { _UserCount = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// This message declares no fields. It serializes to an empty payload unless its extension store
  /// holds unknown fields picked up during deserialization.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAS2GSHeartTickRet")]
  public class GAS2GSHeartTickRet : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Carries one required integer under tag 1. A GuideID of 0 is still written because the field is
  /// required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSCurFinishedGuiedID")]
  public class C2GSCurFinishedGuiedID : global::ProtoBuf.IExtensible {
    private int _GuideID;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideID {
      get { return _GuideID; }
      set { _GuideID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Carries one required integer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CNextGuideID")]
  public class GS2CNextGuideID : global::ProtoBuf.IExtensible {
    private int _NextGuideID;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The only field uses tag 2, not 1. A peer's definition must also use tag 2, or the value will
    /// land in this class's extension store instead of NextGuideID.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NextGuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NextGuideID {
      get { return _NextGuideID; }
      set { _NextGuideID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Two required integers under tags 1 and 2. Both are always written, so the smallest encoding is
  /// 4 bytes (key, value, key, value) when both are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSRequestGuideReward")]
  public class C2GSRequestGuideReward : global::ProtoBuf.IExtensible {
    private int _GuideID;
    private int _RewardID;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideID {
      get { return _GuideID; }
      set { _GuideID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardID {
      get { return _RewardID; }
      set { _RewardID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Three required integers, each written as a plain varint. A negative RewardMoney or RewardExp
  /// would take ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CGuideRewardRet")]
  public class GS2CGuideRewardRet : global::ProtoBuf.IExtensible {
    private int _GuideID;
    private int _RewardMoney;
    private int _RewardExp;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideID {
      get { return _GuideID; }
      set { _GuideID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardExp {
      get { return _RewardExp; }
      set { _RewardExp = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// All five members are required. Note that the two level values travel as separate fields; the
  /// class does not compute or check any relation between them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2LSPlayerGrowLev")]
  public class GS2LSPlayerGrowLev : global::ProtoBuf.IExtensible {
    private string _PlayerOID;
    /// <summary>
    /// There is no initializer here, so a new instance holds null. This differs from
    /// GS2LSPlayerOperation, whose PlayerName starts as "".
    /// </summary>
    private string _PlayerName;
    private long _CurTick;
    private int _OrigPlayerLev;
    private int _NewPlayerLev;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerOID {
      get { return _PlayerOID; }
      set { _PlayerOID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CurTick {
      get { return _CurTick; }
      set { _CurTick = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OrigPlayerLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OrigPlayerLev {
      get { return _OrigPlayerLev; }
      set { _OrigPlayerLev = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NewPlayerLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NewPlayerLev {
      get { return _NewPlayerLev; }
      set { _NewPlayerLev = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// All seven members are required, so every one of them is written on each send.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2LSPlayerAddItem")]
  public class GS2LSPlayerAddItem : global::ProtoBuf.IExtensible {
    private string _PlayerOID;
    private string _PlayerName;
    private long _CurTick;
    private SOURCETYPE _Source;
    private int _ItemID;
    private int _ItemNum;
    private int _PlayerLev;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerOID {
      get { return _PlayerOID; }
      set { _PlayerOID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CurTick {
      get { return _CurTick; }
      set { _CurTick = value; }
    }
    /// <summary>
    /// SOURCETYPE is sent as its integer value in varint form, just like the int members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SOURCETYPE Source {
      get { return _Source; }
      set { _Source = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"PlayerLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerLev {
      get { return _PlayerLev; }
      set { _PlayerLev = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// The first five members are required. OrigValue and NewValue are optional and share the
  /// zero-means-absent rule.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2LSPlayerAddMoney")]
  public class GS2LSPlayerAddMoney : global::ProtoBuf.IExtensible {
    private string _PlayerOID;
    private string _PlayerName;
    private long _CurTick;
    private SOURCETYPE _Source;
    private int _PlayerLev;
    private int _OrigValue;
    private int _NewValue;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerOID {
      get { return _PlayerOID; }
      set { _PlayerOID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CurTick {
      get { return _CurTick; }
      set { _CurTick = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SOURCETYPE Source {
      get { return _Source; }
      set { _Source = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"PlayerLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerLev {
      get { return _PlayerLev; }
      set { _PlayerLev = value; }
    }
    /// <summary>
    /// When OrigValue is 0, field 6 is not written and reads back as 0. A receiver therefore sees
    /// an explicit 0 and a missing value identically; the same holds for NewValue.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"OrigValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OrigValue {
      get { return _OrigValue; }
      set { _OrigValue = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"NewValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NewValue {
      get { return _NewValue; }
      set { _NewValue = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Nine required members; the level and experience pairs are independent fields with no checks
  /// between them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2LSPlayerAddExp")]
  public class GS2LSPlayerAddExp : global::ProtoBuf.IExtensible {
    private string _PlayerOID;
    private string _PlayerName;
    private long _CurTick;
    private int _OrigLev;
    private int _OrigExp;
    private int _NewLev;
    private int _NewExp;
    private SOURCETYPE _Source;
    private int _AddValue;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerOID {
      get { return _PlayerOID; }
      set { _PlayerOID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CurTick {
      get { return _CurTick; }
      set { _CurTick = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"OrigLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OrigLev {
      get { return _OrigLev; }
      set { _OrigLev = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"OrigExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OrigExp {
      get { return _OrigExp; }
      set { _OrigExp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"NewLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NewLev {
      get { return _NewLev; }
      set { _NewLev = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"NewExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NewExp {
      get { return _NewExp; }
      set { _NewExp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SOURCETYPE Source {
      get { return _Source; }
      set { _Source = value; }
    }
    /// <summary>
    /// AddValue is sent as its own field. Nothing in this class derives it from OrigExp and NewExp
    /// or checks it against them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"AddValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddValue {
      get { return _AddValue; }
      set { _AddValue = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Four required strings. The time bounds travel as text, so their format is decided entirely by
  /// the code that fills and reads them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CRequestLogFile")]
  public class GS2CRequestLogFile : global::ProtoBuf.IExtensible {
    private string _PlayerName;
    private string _StartLogTime;
    private string _EndLogTime;
    private string _DestAddr;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlayerName {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"StartLogTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string StartLogTime {
      get { return _StartLogTime; }
      set { _StartLogTime = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EndLogTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EndLogTime {
      get { return _EndLogTime; }
      set { _EndLogTime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DestAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DestAddr {
      get { return _DestAddr; }
      set { _DestAddr = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Carries the code as a single required length-prefixed string under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSExchangeGiftsCode")]
  public class C2GSExchangeGiftsCode : global::ProtoBuf.IExtensible {
    private string _ExchangeCode;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ExchangeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ExchangeCode {
      get { return _ExchangeCode; }
      set { _ExchangeCode = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// RetCode is always sent. GiftName is optional and starts as "", matching its DefaultValue.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CExchangeGiftsCodeRet")]
  public class GS2CExchangeGiftsCodeRet : global::ProtoBuf.IExtensible {
    private ExchangeGiftsRetCode _RetCode;
    /// <summary>
    /// Because this matches DefaultValue(""), an unset GiftName is not written and reads back as
    /// "".
    /// </summary>
    private string _GiftName = "";
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ExchangeGiftsRetCode RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"GiftName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GiftName {
      get { return _GiftName; }
      set { _GiftName = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Two required strings followed by a repeated list of nested ExchangedInfo entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2GASExchangeGifts")]
  public class GS2GASExchangeGifts : global::ProtoBuf.IExtensible {
    private string _OID;
    private string _ExchangeCode;
    /// <summary>
    /// The list is created once and never replaced, and its property has no setter. protobuf-net
    /// therefore fills it by adding to this same list, and deserializing into an instance that
    /// already has entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::pb.GS2GASExchangeGifts.ExchangedInfo> _HasExchangedInfo = new global::System.Collections.Generic.List<global::pb.GS2GASExchangeGifts.ExchangedInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OID {
      get { return _OID; }
      set { _OID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ExchangeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ExchangeCode {
      get { return _ExchangeCode; }
      set { _ExchangeCode = value; }
    }

    /// <summary>
    /// Each list entry is a small message of its own, with GiftsID as a string and ExchangeCount as
    /// a varint; both are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExchangedInfo")]
    public class ExchangedInfo : global::ProtoBuf.IExtensible {
      private string _GiftsID;
      private int _ExchangeCount;
      private global::ProtoBuf.IExtension extensionObject;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GiftsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string GiftsID {
        get { return _GiftsID; }
        set { _GiftsID = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ExchangeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int ExchangeCount {
        get { return _ExchangeCount; }
        set { _ExchangeCount = value; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
  
    /// <summary>
    /// Repeated field 3: each entry is written as its own length-prefixed submessage in list order.
    /// An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"HasExchangedInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::pb.GS2GASExchangeGifts.ExchangedInfo> HasExchangedInfo {
      get { return _HasExchangedInfo; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Three required fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAS2GSExchangeGiftsRet")]
  public class GAS2GSExchangeGiftsRet : global::ProtoBuf.IExtensible {
    private string _OID;
    private int _GiftsID;
    private ExchangeGiftsRetCode _RetCode;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OID {
      get { return _OID; }
      set { _OID = value; }
    }
    /// <summary>
    /// GiftsID travels here as a varint integer, while ExchangedInfo above carries its GiftsID as a
    /// string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GiftsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GiftsID {
      get { return _GiftsID; }
      set { _GiftsID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ExchangeGiftsRetCode RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Four required fields; both enum-typed members are sent as integer varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CAttrUpdate")]
  public class GS2CAttrUpdate : global::ProtoBuf.IExtensible {
    private string _RoleOID;
    private ROLEATTRTYPE _AttrType;
    private int _AttrValue;
    private SOURCETYPE _SoureType;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoleOID {
      get { return _RoleOID; }
      set { _RoleOID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AttrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ROLEATTRTYPE AttrType {
      get { return _AttrType; }
      set { _AttrType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"AttrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttrValue {
      get { return _AttrValue; }
      set { _AttrValue = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SoureType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SOURCETYPE SoureType {
      get { return _SoureType; }
      set { _SoureType = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// OperType is required. IsSuccess and the three Param fields are optional and are omitted when
  /// they hold their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CHandleRet")]
  public class GS2CHandleRet : global::ProtoBuf.IExtensible {
    private HANDLETYPE _OperType;
    private bool _IsSuccess;
    private int _Param1;
    private int _Param2;
    private int _Param3;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OperType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public HANDLETYPE OperType {
      get { return _OperType; }
      set { _OperType = value; }
    }
    /// <summary>
    /// When IsSuccess is false it equals its default and is not written, so a failure result
    /// carries only OperType plus any non-zero Params.
    /// </summary>
    [global::System.ComponentModel.DefaultValue((bool)false)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsSuccess {
      get { return _IsSuccess; }
      set { _IsSuccess = value; }
    }
    /// <summary>
    /// As in GS2LSPlayerOperation, zero is omitted and negative values take ten bytes. Param2 and
    /// Param3 below follow the same rule under tags 4 and 5.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param1 {
      get { return _Param1; }
      set { _Param1 = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param2 {
      get { return _Param2; }
      set { _Param2 = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param3 {
      get { return _Param3; }
      set { _Param3 = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
