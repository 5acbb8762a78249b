/*
 * Declares further protobuf-net message contracts, each mapping numbered ProtoMember tags to
 * properties for use with ProtoBuf.Serializer. The classes are independent. None reads another's
 * state, and the only nested type is the RegisterRet enum, whose values are pinned to wire numbers
 * by ProtoEnum. Required fields are always written. Optional ones are skipped while they equal
 * their DefaultValue, which each field initializer repeats so that an omitted field reads back
 * unchanged. Every class keeps an extension store so that unrecognized tags survive a round trip.
 */
using ProtoBuf;
using System;
using pb;

namespace pb
{
    #region Messages
    /// <summary>
    /// Puts both attributes in one list; the effect is the same as the stacked form used for the
    /// other classes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GS2CLoginRet")]
    public class GS2CLoginRet : IExtensible
    {
        private bool _Success;
        [ProtoMember(1, IsRequired = true, Name = @"Success", DataFormat = DataFormat.Default)]
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    /// <summary>
    /// The three strings at tags 1 to 3 are required and always written. Tags 4 to 6 are optional
    /// and disappear from the wire while they hold their defaults.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"C2GASRegisterAccount")]
    public class C2GASRegisterAccount : IExtensible
    {
        private string _UDID;
        [ProtoMember(1, IsRequired = true, Name = @"UDID", DataFormat = DataFormat.Default)]
        public string UDID
        {
            get { return _UDID; }
            set { _UDID = value; }
        }
        private string _AccountName;
        [ProtoMember(2, IsRequired = true, Name = @"AccountName", DataFormat = DataFormat.Default)]
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        private string _Password;
        [ProtoMember(3, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _PaltformSID = string.Empty;
        /// <summary>
        /// Only tag 4 appears in the binary encoding; the Name string affects schema output, so
        /// renaming the property does not change the bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"PaltformSID", DataFormat = DataFormat.Default)]
        public string PaltformSID
        {
            get { return _PaltformSID; }
            set { _PaltformSID = value; }
        }
        /// <summary>
        /// Defaults to PlatformType.IOS in both the initializer and the attribute. A sender that
        /// leaves Platform at IOS writes nothing for tag 5, and the reader still gets IOS; any
        /// other platform is written as its enum number.
        /// </summary>
        private PlatformType _Platform = PlatformType.IOS;
        [global::System.ComponentModel.DefaultValue(pb.PlatformType.IOS)]
        [ProtoMember(5, IsRequired = false, Name = @"Platform", DataFormat = DataFormat.TwosComplement)]
        public PlatformType Platform
        {
            get { return _Platform; }
            set { _Platform = value; }
        }
        private bool _IsBindAcount = false;
        /// <summary>
        /// Written only when true; false is the default and is omitted from the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = @"IsBindAcount", DataFormat = DataFormat.Default)]
        public bool IsBindAcount
        {
            get { return _IsBindAcount; }
            set { _IsBindAcount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable]
    [ProtoContract(Name = @"GAS2CRegisterAccountRet")]
    public class GAS2CRegisterAccountRet : IExtensible
    {
        /// <summary>
        /// Numbering starts at 1, so a new GAS2CRegisterAccountRet holds 0 in Ret, a value with no
        /// named member. Assign Ret before serializing.
        /// </summary>
        [ProtoContract(Name = @"RegisterRet")]
        public enum RegisterRet
        {

            /// <summary>
            /// The ProtoEnum Value fixes the number sent on the wire. Reordering members is
            /// harmless, but changing a Value breaks readers that expect the old number.
            /// </summary>
            [ProtoEnum(Name = @"REG_SUCCESS", Value = 1)]
            REG_SUCCESS = 1,
            [ProtoEnum(Name = @"ALREADY_EXISTS", Value = 2)]
            ALREADY_EXISTS = 2,
            [ProtoEnum(Name = @"FAIL_ERR", Value = 3)]
            FAIL_ERR = 3,
            [ProtoEnum(Name = @"BIND_SUCCESS", Value = 4)]
            BIND_SUCCESS = 4
        }

        private GAS2CRegisterAccountRet.RegisterRet _Ret;
        [ProtoMember(1, IsRequired = true, Name = @"Ret", DataFormat = DataFormat.TwosComplement)]
        public GAS2CRegisterAccountRet.RegisterRet Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// OID and Key are required. The address and ServerID fields are optional and left off while
    /// they are empty or zero, so a request carrying only credentials encodes just tags 1 and 2.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"C2GASLoginGameServer")]
    public class C2GASLoginGameServer : IExtensible
    {
        private string _OID;
        [ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }
        private string _Key;
        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private string _ServerIP = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"ServerIP", DataFormat = DataFormat.Default)]
        public string ServerIP
        {
            get { return _ServerIP; }
            set { _ServerIP = value; }
        }
        private int _ServerPort = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"ServerPort", DataFormat = DataFormat.TwosComplement)]
        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }
        private int _ServerID = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"ServerID", DataFormat = DataFormat.TwosComplement)]
        public int ServerID
        {
            get { return _ServerID; }
            set { _ServerID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only IsSuccess is always present. ServerIP, ServerPort and IsNeedCreateRole read back as "",
    /// 0 and false whenever the sender left them at those defaults, so a receiver cannot tell an
    /// unset address from one explicitly set to empty.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GAS2CLoginGameServerRet")]
    public class GAS2CLoginGameServerRet : IExtensible
    {
        private bool _IsSuccess;
        [ProtoMember(1, IsRequired = true, Name = @"IsSuccess", DataFormat = DataFormat.Default)]
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set { _IsSuccess = value; }
        }
        private string _ServerIP = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"ServerIP", DataFormat = DataFormat.Default)]
        public string ServerIP
        {
            get { return _ServerIP; }
            set { _ServerIP = value; }
        }
        private int _ServerPort = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"ServerPort", DataFormat = DataFormat.TwosComplement)]
        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }
        private bool _IsNeedCreateRole = false;
        [global::System.ComponentModel.DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = @"IsNeedCreateRole", DataFormat = DataFormat.Default)]
        public bool IsNeedCreateRole
        {
            get { return _IsNeedCreateRole; }
            set { _IsNeedCreateRole = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as C2GSReconnect, with OID at tag 1 and Key at tag 2, so the two classes produce
    /// identical bytes for identical values.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"C2GASReconnect")]
    public class C2GASReconnect : IExtensible
    {
        private string _OID;
        [ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }
        private string _Key;
        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GAS2CReconnectRet")]
    public class GAS2CReconnectRet : IExtensible
    {
        private int _Err;
        /// <summary>
        /// Because Err is required, a value of 0 is still written, as tag byte 0x08 followed by
        /// 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Err", DataFormat = DataFormat.TwosComplement)]
        public int Err
        {
            get { return _Err; }
            set { _Err = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2GASServerStatus")]
    public class GS2GASServerStatus : IExtensible
    {
        private int _OnlineNum;
        /// <summary>
        /// A count of 150 encodes as the varint 0x96 0x01, since any value of 128 or more needs a
        /// second byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"OnlineNum", DataFormat = DataFormat.TwosComplement)]
        public int OnlineNum
        {
            get { return _OnlineNum; }
            set { _OnlineNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable]
    [ProtoContract(Name = @"GS2CLogServerInfo")]
    public class GS2CLogServerInfo : IExtensible
    {
        private string _Ip;
        [ProtoMember(1, IsRequired = true, Name = @"Ip", DataFormat = DataFormat.Default)]
        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }
        private int _Port;
        /// <summary>
        /// Any port up to 65535 fits in a varint of at most three bytes, because 16 bits split into
        /// three seven-bit groups.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Port", DataFormat = DataFormat.TwosComplement)]
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
