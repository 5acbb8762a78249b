/*
 * Carries which stages a player has passed. One message holds the whole list of stage IDs and the
 * other a single ID, each serialized by protobuf-net under tag 1.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb
{
    #region Messages
    [global::ProtoBuf.ProtoContract(Name=@"GS2CPassedStageList")]
    [global::System.Serializable]
    public partial class GS2CPassedStageList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is not packed, so each ID is written with its own tag byte. [3, 200] encodes as
        /// 08 03 08 C8 01, five bytes. An empty list writes nothing and decodes as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _PassedStageIDList = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name=@"PassedStageIDList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> PassedStageIDList
        {
            get { return _PassedStageIDList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

     [global::ProtoBuf.ProtoContract(Name=@"GS2CAddPassedStage")]
    [global::System.Serializable]
    public partial class GS2CAddPassedStage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// PassedStageID is required, so an ID of 0 is still written, as the two bytes 08 00.
        /// </summary>
        private int _PassedStageID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PassedStageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PassedStageID
        {
            get { return _PassedStageID; }
            set { _PassedStageID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  
    #endregion
}

#pragma warning restore 1591, 0612
#endregion
