/*
 * Declares a protobuf-net message with five required fields on tags 1 to 5. The serializer builds
 * it through the public parameterless constructor and fills it with the property setters, then
 * writes it back out through the getters.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExchangeGiftsType")]
  public partial class ExchangeGiftsType : global::ProtoBuf.IExtensible
  {
    public ExchangeGiftsType() {}
    
    private int _ID;
    /// <summary>
    /// Tag 1 is the wire identity of ID. With TwosComplement, a value of 150 is written as key byte
    /// 0x08 and then the varint 0x96 0x01. Any negative value takes ten bytes.
    /// </summary>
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
    private string _GiftsPrefix;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GiftsPrefix", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GiftsPrefix
    {
      get { return _GiftsPrefix; }
      set { _GiftsPrefix = value; }
    }
    private int _MaxLimit;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MaxLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxLimit
    {
      get { return _MaxLimit; }
      set { _MaxLimit = value; }
    }
    private int _MailID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"MailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MailID
    {
      get { return _MailID; }
      set { _MailID = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this contract does not declare, so they can be
    /// kept when the message is written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
