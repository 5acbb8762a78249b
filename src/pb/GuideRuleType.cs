/*
 * Declares a protobuf-net message of seven required members that mixes varint ints and
 * length-prefixed strings. The serializer matches each value to its property by tag number, not by
 * name or declaration order.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuideRuleType")]
  public partial class GuideRuleType : global::ProtoBuf.IExtensible
  {
    public GuideRuleType() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _CurGuideType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CurGuideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurGuideType
    {
      get { return _CurGuideType; }
      set { _CurGuideType = value; }
    }
    private int _GuideRuleID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GuideRuleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideRuleID
    {
      get { return _GuideRuleID; }
      set { _GuideRuleID = value; }
    }
    private string _Desc;
    /// <summary>
    /// Strings use DataFormat.Default, so each is written as a length-prefixed UTF-8 run. A
    /// two-character ASCII value under tag 4 becomes key byte 0x22, then length 0x02, then the two
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }
    private int _GuideOperType;
    /// <summary>
    /// GuideOperType and OperTypeDesc are set separately, and this class does nothing to keep them
    /// consistent with each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"GuideOperType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideOperType
    {
      get { return _GuideOperType; }
      set { _GuideOperType = value; }
    }
    private string _OperTypeDesc;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"OperTypeDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OperTypeDesc
    {
      get { return _OperTypeDesc; }
      set { _OperTypeDesc = value; }
    }
    private int _GuideOperStoryID;
    /// <summary>
    /// Tag 7 is the highest one declared. A reader built from this class places any higher tag in
    /// the extension object rather than dropping it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"GuideOperStoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideOperStoryID
    {
      get { return _GuideOperStoryID; }
      set { _GuideOperStoryID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
