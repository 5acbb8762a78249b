// Task reward, test and level-up messages. Field numbers follow the order in which the client
// reads or fills the fields; the stand-in server uses these same classes.

namespace pb {
  /// <summary>
  /// Claims the reward of the task with this OID.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSReceiveTaskReward")]
  public class C2GSReceiveTaskReward : global::ProtoBuf.IExtensible {
    private string _OID;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OID {
      get { return _OID; }
      set { _OID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Reply to a task reward claim: the kind of task and the money it gave.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CReceiveTaskRewardRet")]
  public class GS2CReceiveTaskRewardRet : global::ProtoBuf.IExtensible {
    private pb.TASKTYPE _TaskType;
    private int _RewardMoney;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public pb.TASKTYPE TaskType {
      get { return _TaskType; }
      set { _TaskType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Test tool request: the server adds experience to the player. It has no fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2GSTestAddExp")]
  public class C2GSTestAddExp : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}

namespace pb {
  /// <summary>
  /// Level-up: the level before and after, the money rewarded and the functions it unlocks.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GS2CGrowLev")]
  public class GS2CGrowLev : global::ProtoBuf.IExtensible {
    private int _OrigLev;
    private int _NewLev;
    private int _RewardMoney;
    private readonly global::System.Collections.Generic.List<pb.OpenFunctionType> _TypeList = new global::System.Collections.Generic.List<pb.OpenFunctionType>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OrigLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int OrigLev {
      get { return _OrigLev; }
      set { _OrigLev = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NewLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NewLev {
      get { return _NewLev; }
      set { _NewLev = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"TypeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<pb.OpenFunctionType> TypeList {
      get { return _TypeList; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
