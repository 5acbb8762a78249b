/*
 * Holds the protobuf-net contracts of the board layout data. A BlokusEditorFiles root holds
 * BlokusEditorFile entries, and each entry holds two lists of BlokusEditorData shapes and one list
 * of LimitedBlockData frozen cells; each shape holds a list of BlockData cells. The serializer
 * walks this tree by field number, so the numbers in the ProtoMember attributes decide the bytes,
 * not the property names. Renumbering a member makes stored layouts load into the wrong property
 * or drop the value. Every class keeps an extension object, so fields it does not declare survive
 * a read and write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb
{
    /// <summary>
    /// One shape of a board-editor layout: the camp it belongs to, its shape type and the cells it
    /// covers.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"BlokusEditorData")]
    public class BlokusEditorData : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The parameterless constructor is how the serializer creates each shape while reading, so
        /// keep one if other constructors are added.
        /// </summary>
        public BlokusEditorData() {}

        private int _Camp;

        /// <summary>
        /// IsRequired makes the serializer write Camp even when it is 0, so camp 0 is stored
        /// explicitly. TwosComplement stores it as a plain varint, in which a negative value takes
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }

        private int _ShapeType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShapeType
        {
            get { return _ShapeType; }
            set { _ShapeType = value; }
        }

        /// <summary>
        /// The list is created here and never replaced, so BlockList is never null. The serializer
        /// fills it by adding entries, so reading into an object that already has cells appends to
        /// them rather than replacing them.
        /// </summary>
        private readonly List<BlockData> _BlockList = new List<BlockData>();

        [global::ProtoBuf.ProtoMember(3, Name = @"BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlockData> BlockList
        {
            get { return _BlockList; }
        }

        /// <summary>
        /// Stores fields read from the data whose numbers no member here declares, so they are
        /// written back out unchanged. It stays null until something asks for it with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// A frozen board cell. Status 1 freezes it for both camps, 2 for Blue only, 3 for Red only.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"LimitedBlockData")]
    public class LimitedBlockData : ProtoBuf.IExtensible
    {
        public LimitedBlockData() {}

        private int _Row;

        /// <summary>
        /// Row and Column are required, so cell (0, 0) is still written. Nothing here checks them
        /// against the board size.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }

        private int _Column;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Column", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Column
        {
            get { return _Column; }
            set { _Column = value; }
        }

        private int _Status;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// One named board layout, found by a PvE stage's ContentName: the cells already taken, the
    /// shapes each camp starts with, and the frozen cells.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"BlokusEditorFile")]
    public class BlokusEditorFile : ProtoBuf.IExtensible
    {
        public BlokusEditorFile() {}

        private string _Name;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private readonly List<BlokusEditorData> _Data = new List<BlokusEditorData>();

        [global::ProtoBuf.ProtoMember(2, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlokusEditorData> Data
        {
            get { return _Data; }
        }

        /// <summary>
        /// This list has the same element type as Data and differs from it only by field number, 3
        /// against 2. Swapping the numbers would load taken cells as starting shapes and starting
        /// shapes as taken cells.
        /// </summary>
        private readonly List<BlokusEditorData> _InitialShapeDataList = new List<BlokusEditorData>();

        [global::ProtoBuf.ProtoMember(3, Name = @"InitialShapeDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlokusEditorData> InitialShapeDataList
        {
            get { return _InitialShapeDataList; }
        }

        /// <summary>
        /// A layout with no frozen cells writes no field 4, and reading it leaves this list empty,
        /// not null.
        /// </summary>
        private readonly List<LimitedBlockData> _FreezeBlockList = new List<LimitedBlockData>();

        [global::ProtoBuf.ProtoMember(4, Name = @"FreezeBlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LimitedBlockData> FreezeBlockList
        {
            get { return _FreezeBlockList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Root of MessFiles.txt: every board layout.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"BlokusEditorFiles")]
    public class BlokusEditorFiles : ProtoBuf.IExtensible
    {
        public BlokusEditorFiles() {}

        private readonly List<BlokusEditorFile> _FileList = new List<BlokusEditorFile>();

        [global::ProtoBuf.ProtoMember(1, Name = @"FileList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlokusEditorFile> FileList
        {
            get { return _FileList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
