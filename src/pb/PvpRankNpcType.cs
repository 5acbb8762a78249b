/*
 * Declares an eight-field protobuf-net message that combines ints with name and ratio strings on
 * tags 1 to 8. The two ratio members are strings, so any numeric parsing has to happen outside
 * this class.
 */
namespace pb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvpRankNpcType")]
  public partial class PvpRankNpcType : global::ProtoBuf.IExtensible
  {
    public PvpRankNpcType() {}
    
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
    private string _Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _Level;
    /// <summary>
    /// Level uses TwosComplement: a value from 1 to 127 takes one varint byte, 128 to 16383 takes
    /// two, and any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _HighestScore;
    /// <summary>
    /// HighestScore and RankPoints are separate ints. This class does not keep either within a
    /// range or relate one to the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HighestScore
    {
      get { return _HighestScore; }
      set { _HighestScore = value; }
    }
    private int _RankPoints;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RankPoints
    {
      get { return _RankPoints; }
      set { _RankPoints = value; }
    }
    private string _RankPointIncRatio;
    /// <summary>
    /// RankPointIncRatio is stored as text, exactly as set. The class neither parses it nor checks
    /// its format, so callers must convert it before using it as a number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RankPointIncRatio", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RankPointIncRatio
    {
      get { return _RankPointIncRatio; }
      set { _RankPointIncRatio = value; }
    }
    private string _LevelIncRatio;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"LevelIncRatio", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LevelIncRatio
    {
      get { return _LevelIncRatio; }
      set { _LevelIncRatio = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extension data lives per instance, so copying property values into a new object leaves
    /// unknown fields behind.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
