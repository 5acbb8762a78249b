/*
 * Declares an eleven-field protobuf-net message that combines ints and strings under tags 1 to 11.
 * Instances come from the public parameterless constructor and are filled by setter calls, either
 * during deserialization or from code. The getters supply the values when the object is
 * serialized. No member checks or converts a value.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemType")]
  public partial class ItemType : global::ProtoBuf.IExtensible
  {
    public ItemType() {}
    
    private int _ID;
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
    private string _Des;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Des
    {
      get { return _Des; }
      set { _Des = value; }
    }
    private int _Type;
    /// <summary>
    /// Type and Param1 are plain ints; nothing here ties the value of Param1 to the value of Type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Param1;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Param1
    {
      get { return _Param1; }
      set { _Param1 = value; }
    }
    private int _IsAutoEffect;
    /// <summary>
    /// IsAutoEffect is an int, not a bool, so any value is accepted and serialized, including
    /// negatives. A negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"IsAutoEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsAutoEffect
    {
      get { return _IsAutoEffect; }
      set { _IsAutoEffect = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private int _CDTime;
    /// <summary>
    /// CDTime and ContinueTime carry no unit in this class. Both are raw ints, stored exactly as
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"CDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CDTime
    {
      get { return _CDTime; }
      set { _CDTime = value; }
    }
    private string _SelfEffectName;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"SelfEffectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SelfEffectName
    {
      get { return _SelfEffectName; }
      set { _SelfEffectName = value; }
    }
    private string _RivalEffectName;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RivalEffectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RivalEffectName
    {
      get { return _RivalEffectName; }
      set { _RivalEffectName = value; }
    }
    private int _ContinueTime;
    /// <summary>
    /// Tag 11 needs a one-byte key, 0x58, because tags up to 15 fit in a single key byte. Any field
    /// added with tag 16 or above costs a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"ContinueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ContinueTime
    {
      get { return _ContinueTime; }
      set { _ContinueTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
