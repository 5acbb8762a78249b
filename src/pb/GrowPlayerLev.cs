/*
 * Declares a four-field protobuf-net message whose int values are all varint-encoded under tags 1
 * to 4. Because each member is marked required, each value is written even when it is zero.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowPlayerLev")]
  public partial class GrowPlayerLev : global::ProtoBuf.IExtensible
  {
    public GrowPlayerLev() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Lev;
    /// <summary>
    /// Lev and NeedExp are independent ints: nothing in this class links one to the other or checks
    /// that NeedExp is positive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Lev
    {
      get { return _Lev; }
      set { _Lev = value; }
    }
    private int _NeedExp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NeedExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedExp
    {
      get { return _NeedExp; }
      set { _NeedExp = value; }
    }
    private int _RewardMoney;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney
    {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface member is reached only through an IExtensible reference. With
    /// createIfMissing set to false, it returns the current store, which stays null until unknown
    /// fields have been kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
