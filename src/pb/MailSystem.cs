/*
 * Holds the mail message contracts. MailBaseInfo describes one mail: text, type, send tick, sender
 * and receiver, flags, rewards and items. The other classes either nest it or refer to a mail by
 * MailOID, for reading, claiming an appendix, deleting, listing, pushing a new mail and sending.
 * Four messages nest MailBaseInfo (the list, new mail, send and send result), so changing its tags
 * changes all four on the wire. Optional members are left off the wire when they equal their
 * initial values, and tags that no member declares are kept in each message's extension object.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb
{
    #region Messages
    [global::ProtoBuf.ProtoContract(Name=@"MailBaseInfo")]
    [global::System.Serializable]
    public partial class MailBaseInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Topic, Content, MailType and SendTick are the four required members and are written on
        /// every serialize. Every other member of MailBaseInfo is optional or repeated.
        /// </summary>
        private string _Topic;
        private string _Content;
        private pb.MAILTYPE _MailType;
        /// <summary>
        /// SendTick is a long written as a varint. Any non-negative value takes at most nine bytes,
        /// and a negative one takes ten.
        /// </summary>
        private long _SendTick;
        private int _TypeID = default(int);
        /// <summary>
        /// Each optional string starts as string.Empty, matching its DefaultValue(""). An empty
        /// string is left off the wire, and a missing tag reads back as empty, not null.
        /// </summary>
        private string _MailOID = string.Empty;
        private string _SenderOID = string.Empty;
        private string _SenderName = string.Empty;
        private string _ReceiverOID = string.Empty;
        /// <summary>
        /// The three flags start false. A false flag is not written, so only a true flag costs
        /// bytes: one tag byte plus 01.
        /// </summary>
        private bool _ReadFlag = default(bool);
        private bool _ReceiveRewardFlag = default(bool);
        private bool _IsErrorMail = default(bool);
        /// <summary>
        /// A value of 0 for Exp, Money or PvpRank is omitted. Money 300 encodes as tag byte 70
        /// followed by AC 02, three bytes in all. A negative amount would need ten varint bytes.
        /// </summary>
        private int _Exp = default(int);
        private int _Money = default(int);
        private int _PvpRank = default(int);
        /// <summary>
        /// ItemList uses tag 18, and tags 16 and 17 are not declared. A field arriving under 16 or
        /// 17 goes to the extension object and is written back on re-encode. Tag 18 needs two
        /// bytes, 92 01, which come before each item's length prefix.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pb.ItemSimpleInfo> _ItemList = new global::System.Collections.Generic.List<pb.ItemSimpleInfo>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Topic
        {
            get { return _Topic; }
            set { _Topic = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.MAILTYPE MailType
        {
            get { return _MailType; }
            set { _MailType = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SendTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SendTick
        {
            get { return _SendTick; }
            set { _SendTick = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"TypeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MailOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailOID
        {
            get { return _MailOID; }
            set { _MailOID = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"SenderOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SenderOID
        {
            get { return _SenderOID; }
            set { _SenderOID = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"SenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ReceiverOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ReceiverOID
        {
            get { return _ReceiverOID; }
            set { _ReceiverOID = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ReadFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ReadFlag
        {
            get { return _ReadFlag; }
            set { _ReadFlag = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ReceiveRewardFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ReceiveRewardFlag
        {
            get { return _ReceiveRewardFlag; }
            set { _ReceiveRewardFlag = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"IsErrorMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsErrorMail
        {
            get { return _IsErrorMail; }
            set { _IsErrorMail = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"PvpRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PvpRank
        {
            get { return _PvpRank; }
            set { _PvpRank = value; }
        }
        [global::ProtoBuf.ProtoMember(18, Name=@"ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pb.ItemSimpleInfo> ItemList
        {
            get { return _ItemList; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"C2GSReadMail")]
    [global::System.Serializable]
    public partial class C2GSReadMail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// MailOID is the only member and is required under tag 1, so even an empty identifier is
        /// written.
        /// </summary>
        private string _MailOID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailOID
        {
            get { return _MailOID; }
            set { _MailOID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"C2GSReceiveAppendix")]
    [global::System.Serializable]
    public partial class C2GSReceiveAppendix : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same layout as C2GSReadMail: one required string under tag 1. Bytes of either message
        /// decode as the other, and only the message type tells them apart.
        /// </summary>
        private string _MailOID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailOID
        {
            get { return _MailOID; }
            set { _MailOID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"C2GSDeleteMail")]
    [global::System.Serializable]
    public partial class C2GSDeleteMail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// DelType and MailType are both required. MailOID is optional, unlike in C2GSReadMail.
        /// </summary>
        private global::pb.C2GSDeleteMail.DELETETYPE _DelType;
        private pb.MAILTYPE _MailType;
        /// <summary>
        /// An empty MailOID is left off the wire, and an absent tag 3 reads back as empty.
        /// </summary>
        private string _MailOID = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The members are numbered from 1. default(DELETETYPE) is 0, which matches no member, so a
        /// new C2GSDeleteMail holds an unnamed value until DelType is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"DELETETYPE")]
        public enum DELETETYPE
        {
            
            /// <summary>
            /// The ProtoEnum Value is what goes on the wire. Renumbering a member changes what
            /// peers read, while renaming it does not.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"DELETE_ALL", Value=1)]
            DELETE_ALL = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DELETE_READ", Value=2)]
            DELETE_READ = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DELETE_CUR", Value=3)]
            DELETE_CUR = 3
        }
  
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::pb.C2GSDeleteMail.DELETETYPE DelType
        {
            get { return _DelType; }
            set { _DelType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.MAILTYPE MailType
        {
            get { return _MailType; }
            set { _MailType = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MailOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailOID
        {
            get { return _MailOID; }
            set { _MailOID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2CDeleteMailRet")]
    [global::System.Serializable]
    public partial class GS2CDeleteMailRet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each string is written as a separate tag-1 entry, in order and with duplicates kept. An
        /// empty list writes nothing, and the readonly field keeps OIDList from ever being null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _OIDList = new global::System.Collections.Generic.List<string>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name=@"OIDList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> OIDList
        {
            get { return _OIDList; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2CMailList")]
    [global::System.Serializable]
    public partial class GS2CMailList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each mail is a nested length-delimited tag-1 entry, so the encoded size grows with every
        /// MailBaseInfo, including its ItemList. The list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pb.MailBaseInfo> _MailList = new global::System.Collections.Generic.List<pb.MailBaseInfo>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name=@"MailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pb.MailBaseInfo> MailList
        {
            get { return _MailList; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2CNewMail")]
    [global::System.Serializable]
    public partial class GS2CNewMail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The single required nested MailBaseInfo under tag 1. C2GSSendMail below has the
        /// identical layout.
        /// </summary>
        private pb.MailBaseInfo _MailInfo;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.MailBaseInfo MailInfo
        {
            get { return _MailInfo; }
            set { _MailInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"C2GSSendMail")]
    [global::System.Serializable]
    public partial class C2GSSendMail : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same wire layout as GS2CNewMail: one required MailBaseInfo under tag 1.
        /// </summary>
        private pb.MailBaseInfo _MailInfo;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.MailBaseInfo MailInfo
        {
            get { return _MailInfo; }
            set { _MailInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2CSendMailRet")]
    [global::System.Serializable]
    public partial class GS2CSendMailRet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// SendSuccess is required, so false is still written, as 08 00.
        /// </summary>
        private bool _SendSuccess;
        /// <summary>
        /// MailInfo is optional with a null default. A null MailInfo is not written, and a reply
        /// without tag 2 decodes with MailInfo null.
        /// </summary>
        private pb.MailBaseInfo _MailInfo = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SendSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool SendSuccess
        {
            get { return _SendSuccess; }
            set { _SendSuccess = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.MailBaseInfo MailInfo
        {
            get { return _MailInfo; }
            set { _MailInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}

#pragma warning restore 1591, 0612
#endregion
