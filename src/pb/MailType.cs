/*
 * Declares a nine-field protobuf-net message under TypeID. It carries four strings, then a money
 * amount, then two pairs of item id and count. All fields are required and are encoded either as
 * varints or with a length prefix, by tag.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailType")]
  public partial class MailType : global::ProtoBuf.IExtensible
  {
    public MailType() {}
    
    private int _TypeID;
    /// <summary>
    /// Only tag 1 matters on the wire, so renaming TypeID keeps stored data readable, while
    /// renumbering it breaks that data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeID
    {
      get { return _TypeID; }
      set { _TypeID = value; }
    }
    private string _Topic;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Topic
    {
      get { return _Topic; }
      set { _Topic = value; }
    }
    private string _Sender;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Sender
    {
      get { return _Sender; }
      set { _Sender = value; }
    }
    private string _Content;
    /// <summary>
    /// Content, like the other strings, can be set to null; nothing in this class substitutes an
    /// empty value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private int _Money;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    private int _ItemID_1;
    /// <summary>
    /// Each reward slot is a pair of adjacent tags: 6 and 7 for the first slot, 8 and 9 for the
    /// second. This class does not enforce that an ID has a matching nonzero count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemID_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID_1
    {
      get { return _ItemID_1; }
      set { _ItemID_1 = value; }
    }
    private int _ItemNum_1;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemNum_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum_1
    {
      get { return _ItemNum_1; }
      set { _ItemNum_1 = value; }
    }
    private int _ItemID_2;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ItemID_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID_2
    {
      get { return _ItemID_2; }
      set { _ItemID_2 = value; }
    }
    private int _ItemNum_2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ItemNum_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum_2
    {
      get { return _ItemNum_2; }
      set { _ItemNum_2 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
