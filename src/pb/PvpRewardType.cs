/*
 * Declares a twelve-field protobuf-net message that pairs a battle mode and a StartScore to
 * EndScore span with score rewards, win rewards and two item slots. All members are required ints
 * on tags 1 to 12, written as varints even when zero. The serializer reaches each value through
 * its property and matches it by tag, so the order in which the properties are declared does not
 * affect the encoding.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvpRewardType")]
  public partial class PvpRewardType : global::ProtoBuf.IExtensible
  {
    public PvpRewardType() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _PvpBattleMode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PvpBattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PvpBattleMode
    {
      get { return _PvpBattleMode; }
      set { _PvpBattleMode = value; }
    }
    private int _StartScore;
    /// <summary>
    /// The score span is two separate ints. No check here keeps StartScore at or below EndScore,
    /// and a span with both set to 0 still serializes.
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
    /// <summary>
    /// Score rewards on tags 5 and 6 and win rewards on tags 7 and 8 are independent pairs; this
    /// class never sums them or chooses between them.
    /// </summary>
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
    private int _RewardItem1ID;
    /// <summary>
    /// Item slots use tags 9 to 12. A larger count such as 300 encodes as the varint 0xAC 0x02
    /// after its key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RewardItem1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem1ID
    {
      get { return _RewardItem1ID; }
      set { _RewardItem1ID = value; }
    }
    private int _RewardItem1Num;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardItem1Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem1Num
    {
      get { return _RewardItem1Num; }
      set { _RewardItem1Num = value; }
    }
    private int _RewardItem2ID;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardItem2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem2ID
    {
      get { return _RewardItem2ID; }
      set { _RewardItem2ID = value; }
    }
    private int _RewardItem2Num;
    /// <summary>
    /// Tag 12 is the highest tag here; its key byte for varint data is 0x60.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardItem2Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardItem2Num
    {
      get { return _RewardItem2Num; }
      set { _RewardItem2Num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Exposes the per-instance extension store to protobuf-net, which reads and writes undeclared
    /// tags through it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
