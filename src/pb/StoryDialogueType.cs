/*
 * Declares an eight-field protobuf-net message that carries an ID, a StoryID and a DialogueID,
 * together with a role code, NPC display strings and content text. All fields are required on tags
 * 1 to 8; ints are varint-encoded and strings are length-prefixed.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryDialogueType")]
  public partial class StoryDialogueType : global::ProtoBuf.IExtensible
  {
    public StoryDialogueType() {}
    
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
    private int _StoryID;
    /// <summary>
    /// StoryID and DialogueID are independent ints; nothing here guarantees that a given pair is
    /// unique across instances.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StoryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StoryID
    {
      get { return _StoryID; }
      set { _StoryID = value; }
    }
    private int _DialogueID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DialogueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DialogueID
    {
      get { return _DialogueID; }
      set { _DialogueID = value; }
    }
    private int _RoleType;
    /// <summary>
    /// RoleType is an int code with no range check, so any value that is set is serialized
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"RoleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleType
    {
      get { return _RoleType; }
      set { _RoleType = value; }
    }
    private string _NpcName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"NpcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcName
    {
      get { return _NpcName; }
      set { _NpcName = value; }
    }
    private string _NpcHeadIcon;
    /// <summary>
    /// NpcHeadIcon is a plain string; this class does not check that it names anything that can be
    /// loaded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"NpcHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NpcHeadIcon
    {
      get { return _NpcHeadIcon; }
      set { _NpcHeadIcon = value; }
    }
    private string _Content;
    /// <summary>
    /// Content is length-prefixed, so text longer than 127 UTF-8 bytes needs a two-byte length. For
    /// example, 200 bytes gives the length bytes 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
