/*
 * Declares a five-field protobuf-net message that maps a battle mode and a StartRank to EndRank
 * span onto a MailID. Each value is an int, varint-encoded and required.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvpRankRewardType")]
  public partial class PvpRankRewardType : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets the serializer create an instance before it fills
    /// in the fields tag by tag.
    /// </summary>
    public PvpRankRewardType() {}
    
    private int _TypeID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID
    {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    private int _PvpBattleMode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PvpBattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PvpBattleMode
    {
      get { return _PvpBattleMode; }
      set { _PvpBattleMode = value; }
    }
    private int _StartRank;
    /// <summary>
    /// StartRank and EndRank are set independently. Nothing here checks that StartRank is not above
    /// EndRank, or says whether the bounds are inclusive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StartRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StartRank
    {
      get { return _StartRank; }
      set { _StartRank = value; }
    }
    private int _EndRank;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"EndRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EndRank
    {
      get { return _EndRank; }
      set { _EndRank = value; }
    }
    private int _MailID;
    /// <summary>
    /// MailID is a bare int reference; this class does not look up or validate the mail it names.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"MailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MailID
    {
      get { return _MailID; }
      set { _MailID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
