/*
 * Declares a ten-field protobuf-net message that pairs a battle mode, a win count and a classify
 * mode with money, experience and two item rewards. Every member is an int, encoded as a varint
 * and marked required, so the serializer writes all ten even when a value is zero. Tags 1 to 10
 * fix the wire layout. The serializer reaches the properties only through their getters and
 * setters.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvpActivityRewardType")]
  public partial class PvpActivityRewardType : global::ProtoBuf.IExtensible
  {
    public PvpActivityRewardType() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _PvpBattleMode;
    /// <summary>
    /// Other messages here also have a member named PvpBattleMode on tag 2, but each class declares
    /// it independently, with no common type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PvpBattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PvpBattleMode
    {
      get { return _PvpBattleMode; }
      set { _PvpBattleMode = value; }
    }
    private int _WinCount;
    /// <summary>
    /// Because the field is required, a WinCount of 0 is still emitted as key 0x18 followed by the
    /// single byte 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"WinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WinCount
    {
      get { return _WinCount; }
      set { _WinCount = value; }
    }
    private int _ClassifyMode;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ClassifyMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ClassifyMode
    {
      get { return _ClassifyMode; }
      set { _ClassifyMode = value; }
    }
    private int _RewardMoney;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardMoney
    {
      get { return _RewardMoney; }
      set { _RewardMoney = value; }
    }
    private int _RewardExp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardExp
    {
      get { return _RewardExp; }
      set { _RewardExp = value; }
    }
    private int _RewardItem1ID;
    /// <summary>
    /// Item rewards come as ID and count pairs on tags 7 to 10. The setters store whatever they are
    /// given, including a count paired with a zero ID.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RewardItem1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem1ID
    {
      get { return _RewardItem1ID; }
      set { _RewardItem1ID = value; }
    }
    private int _RewardItem1Num;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"RewardItem1Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem1Num
    {
      get { return _RewardItem1Num; }
      set { _RewardItem1Num = value; }
    }
    private int _RewardItem2ID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardItem2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem2ID
    {
      get { return _RewardItem2ID; }
      set { _RewardItem2ID = value; }
    }
    private int _RewardItem2Num;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardItem2Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem2Num
    {
      get { return _RewardItem2Num; }
      set { _RewardItem2Num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the extension store, creating it on demand only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
