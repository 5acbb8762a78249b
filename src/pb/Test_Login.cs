/*
 * Declares a five-field protobuf-net message with an int ID and four strings. One of the strings
 * is a Password, which this class stores and serializes as plain text without any transform.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Test_Login")]
  public partial class Test_Login : global::ProtoBuf.IExtensible
  {
    public Test_Login() {}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _AccountName_;
    /// <summary>
    /// The wire name AccountName_ keeps its trailing underscore, and the property name matches it.
    /// Only tag 2 decides where the value goes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AccountName_", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string AccountName_
    {
      get { return _AccountName_; }
      set { _AccountName_ = value; }
    }
    private string _Udid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Udid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Udid
    {
      get { return _Udid; }
      set { _Udid = value; }
    }
    private string _PlatForm;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"PlatForm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlatForm
    {
      get { return _PlatForm; }
      set { _PlatForm = value; }
    }
    private string _Password;
    /// <summary>
    /// Password is held in an ordinary string field. It stays in memory until the object is
    /// collected, and it is written out exactly as set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Password
    {
      get { return _Password; }
      set { _Password = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  
}
