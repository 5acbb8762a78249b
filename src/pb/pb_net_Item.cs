// Item, shop and App Store messages. Field numbers follow the order in which the client reads or
// fills the fields; the stand-in server uses these same classes.

namespace pb {
  /// <summary>
  /// An item type and a count, as carried in rewards and mail attachments.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemSimpleInfo")]
  public class ItemSimpleInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// TypeID is field 1 and Num is field 2, both signed varints, which is the same layout as
    /// ItemInfo. Bytes written from one class therefore read correctly as the other.
    /// </summary>
    private int _TypeID;
    private int _Num;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// IsRequired writes the field even when it is 0, so every ItemSimpleInfo on the wire carries
    /// both numbers, zeros included. Without it a zero value would be left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Num {
      get { return _Num; }
      set { _Num = value; }
    }

    /// <summary>
    /// This is an explicit interface implementation, reachable only through IExtensible. It hands
    /// the serializer the store of fields with numbers this class does not declare, so those fields
    /// are written back out and not lost.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// An owned item: its type and how many the player holds (or gains or loses, in the add and
  /// remove lists).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : global::ProtoBuf.IExtensible {
    private int _TypeID;
    private int _Num;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    /// <summary>
    /// Num is a signed int with no bound set in this contract. The same type carries a holding in
    /// GS2CItemInfo and an amount to add or remove in the other two messages. A negative value
    /// takes ten bytes on the wire under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Num {
      get { return _Num; }
      set { _Num = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Items added to the bag; each entry is added on top of what the player holds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CAddItem")]
  public class GS2CAddItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is created with the message and never replaced, so ItemList is empty rather than
    /// null when no items arrive. The serializer fills it with Add, so reading a second message
    /// into the same object appends to the first message's items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<pb.ItemInfo> _ItemList = new global::System.Collections.Generic.List<pb.ItemInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<pb.ItemInfo> ItemList {
      get { return _ItemList; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// The whole bag, sent once after login.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CItemInfo")]
  public class GS2CItemInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This has the same field number and element type as GS2CAddItem, so the two classes cannot be
    /// told apart from their bytes alone. Which class is used to read a message decides whether it
    /// is a whole bag or an addition.
    /// </summary>
    private readonly global::System.Collections.Generic.List<pb.ItemInfo> _ItemList = new global::System.Collections.Generic.List<pb.ItemInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<pb.ItemInfo> ItemList {
      get { return _ItemList; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Items taken from the bag; Num is how many of TypeID to remove.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CRemoveItem")]
  public class GS2CRemoveItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This list is named InfoList where the other item messages use ItemList, but only field
    /// number 1 goes on the wire. The different name does not change the bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<pb.ItemInfo> _InfoList = new global::System.Collections.Generic.List<pb.ItemInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"InfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<pb.ItemInfo> InfoList {
      get { return _InfoList; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Uses a battle item. FreezonedBoardFrameShapeID names the rival shape a freezing item
  /// targets (0 for other items); IsInGuide marks a use inside the tutorial.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSUseItem")]
  public class C2GSUseItem : global::ProtoBuf.IExtensible {
    private int _ItemID;
    private int _FreezonedBoardFrameShapeID;
    private bool _IsInGuide;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// ItemID is the only required field, so it is written on every use. The two optional fields
    /// below are left out when they hold their defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    /// <summary>
    /// DefaultValue 0 together with IsRequired false makes the serializer skip the field when it is
    /// 0. A reader that finds the field absent leaves it at 0, so "no target" and "not sent" read
    /// the same.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FreezonedBoardFrameShapeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FreezonedBoardFrameShapeID {
      get { return _FreezonedBoardFrameShapeID; }
      set { _FreezonedBoardFrameShapeID = value; }
    }
    /// <summary>
    /// The flag follows the same rule: false is not written. A use outside the tutorial with no
    /// target is sent as ItemID alone.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsInGuide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsInGuide {
      get { return _IsInGuide; }
      set { _IsInGuide = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Sent to both players of a battle when an item is used. OID is the user's player OID, so
  /// each client can tell its own use from the rival's.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CNotifyUseItemRet")]
  public class GS2CNotifyUseItemRet : global::ProtoBuf.IExtensible {
    private string _OID;
    private int _ItemID;
    private int _FreezonedBoardFrameShapeID;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// OID is a string, written as a length-prefixed field. Because it is required, it is written
    /// on every message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OID {
      get { return _OID; }
      set { _OID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    /// <summary>
    /// The shape id is optional with default 0, as in C2GSUseItem, but here it is field 3, not 2,
    /// because OID takes field 1. The field numbers of the two messages do not match, so one cannot
    /// be parsed as the other.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FreezonedBoardFrameShapeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FreezonedBoardFrameShapeID {
      get { return _FreezonedBoardFrameShapeID; }
      set { _FreezonedBoardFrameShapeID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// A shop commodity and how many of it the player has bought.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommodityInfo")]
  public class CommodityInfo : global::ProtoBuf.IExtensible {
    private int _ID;
    private int _PurchaseNum;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// ID and PurchaseNum are both required, so a commodity that was never bought is still sent,
    /// with PurchaseNum 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PurchaseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PurchaseNum {
      get { return _PurchaseNum; }
      set { _PurchaseNum = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Purchase counts of the shop commodities, sent after login.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CInitCommodityList")]
  public class GS2CInitCommodityList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// There is one entry per reported commodity. The contract does not stop the same ID from
    /// appearing twice, and reading into a used object appends entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<pb.CommodityInfo> _CommodityList = new global::System.Collections.Generic.List<pb.CommodityInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"CommodityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<pb.CommodityInfo> CommodityList {
      get { return _CommodityList; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Buys CommodityNum of a shop commodity with coins.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSPurchaseCommodity")]
  public class C2GSPurchaseCommodity : global::ProtoBuf.IExtensible {
    private int _CommodityID;
    private int _CommodityNum;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CommodityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CommodityID {
      get { return _CommodityID; }
      set { _CommodityID = value; }
    }
    /// <summary>
    /// CommodityNum is a signed int, and nothing in this class checks that it is positive or below
    /// any limit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CommodityNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CommodityNum {
      get { return _CommodityNum; }
      set { _CommodityNum = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Reply to a purchase: the commodity and how many were bought.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CPurchaseCommodityRet")]
  public class GS2CPurchaseCommodityRet : global::ProtoBuf.IExtensible {
    private int _CommodityID;
    private int _PurchaseNum;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CommodityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CommodityID {
      get { return _CommodityID; }
      set { _CommodityID = value; }
    }
    /// <summary>
    /// Field 2 is called PurchaseNum here and CommodityNum in C2GSPurchaseCommodity. Both are field
    /// 2 after a field-1 commodity id, so the request and the reply have the same wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PurchaseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PurchaseNum {
      get { return _PurchaseNum; }
      set { _PurchaseNum = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// An App Store purchase and its receipt, for the server to verify. TransactionErrorCode is
  /// set only when the store reported an error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSVerifyStoreItem")]
  public class C2GSVerifyStoreItem : global::ProtoBuf.IExtensible {
    private string _ProductID;
    private int _PurchaseState;
    private string _Receipt;
    private string _TransactionId;
    private string _ClientLocalTime;
    private int _TransactionErrorCode;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The four strings and PurchaseState are all required and always written. ClientLocalTime
    /// travels as text, and nothing here fixes its format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ProductID {
      get { return _ProductID; }
      set { _ProductID = value; }
    }
    /// <summary>
    /// PurchaseState is a plain int, and this contract gives its values no meaning or range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PurchaseState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PurchaseState {
      get { return _PurchaseState; }
      set { _PurchaseState = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Receipt {
      get { return _Receipt; }
      set { _Receipt = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TransactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TransactionId {
      get { return _TransactionId; }
      set { _TransactionId = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ClientLocalTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ClientLocalTime {
      get { return _ClientLocalTime; }
      set { _ClientLocalTime = value; }
    }
    /// <summary>
    /// A purchase with no error leaves this at 0, so it is not written. A reader then sees 0 both
    /// when no error was reported and when a code of 0 was sent.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"TransactionErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TransactionErrorCode {
      get { return _TransactionErrorCode; }
      set { _TransactionErrorCode = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Reply to C2GSVerifyStoreItem. The client reads no field of it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CVerifyStoreItemRet")]
  public class GS2CVerifyStoreItemRet : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The class declares no members, so every field a reply carries lands in this extension
    /// object. Those fields are kept through a read and a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Reports an App Store purchase that failed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSBuyStoreItemFailed")]
  public class C2GSBuyStoreItemFailed : global::ProtoBuf.IExtensible {
    /// <summary>
    /// These are the fields of C2GSVerifyStoreItem without Receipt, but with different numbers.
    /// ClientLocalTime is 3 here instead of 5, TransactionId stays 4, and TransactionErrorCode is 5
    /// instead of 6. The two messages cannot be read with each other's class.
    /// </summary>
    private string _ProductID;
    private int _PurchaseState;
    private string _ClientLocalTime;
    private string _TransactionId;
    private int _TransactionErrorCode;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ProductID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ProductID {
      get { return _ProductID; }
      set { _ProductID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PurchaseState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PurchaseState {
      get { return _PurchaseState; }
      set { _PurchaseState = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ClientLocalTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ClientLocalTime {
      get { return _ClientLocalTime; }
      set { _ClientLocalTime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"TransactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string TransactionId {
      get { return _TransactionId; }
      set { _TransactionId = value; }
    }
    /// <summary>
    /// A nonzero code is written. A code of 0 is left off the wire and reads back as 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"TransactionErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TransactionErrorCode {
      get { return _TransactionErrorCode; }
      set { _TransactionErrorCode = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
