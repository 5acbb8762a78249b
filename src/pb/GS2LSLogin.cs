/*
 * Declares a single protobuf-net contract carrying five required fields at tags 1 to 5: two ints
 * and three strings. Because all five are required, every serialization writes each one, including
 * zero IDs and empty strings. Tags the class does not declare are kept in its extension object and
 * written back out.
 */
using System;
using ProtoBuf;
using pb;

namespace pb
{
    [Serializable]
    [ProtoContract(Name = @"GS2LSLogin")]
    public class GS2LSLogin : IExtensible
    {
        private int _AreaID;
        /// <summary>
        /// AreaID and ServerID are TwosComplement varints, so a small positive ID takes one byte;
        /// for example, 5 encodes as 0x05.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"AreaID", DataFormat = DataFormat.TwosComplement)]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }
        private int _ServerID;
        [ProtoMember(2, IsRequired = true, Name = @"ServerID", DataFormat = DataFormat.TwosComplement)]
        public int ServerID
        {
            get { return _ServerID; }
            set { _ServerID = value; }
        }
        private string _ServerName;
        [ProtoMember(3, IsRequired = true, Name = @"ServerName", DataFormat = DataFormat.Default)]
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }
        private string _DBAddr;
        [ProtoMember(4, IsRequired = true, Name = @"DBAddr", DataFormat = DataFormat.Default)]
        public string DBAddr
        {
            get { return _DBAddr; }
            set { _DBAddr = value; }
        }
        private string _DBName;
        [ProtoMember(5, IsRequired = true, Name = @"DBName", DataFormat = DataFormat.Default)]
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
