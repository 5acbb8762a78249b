namespace ProtoBuf {
    /// <summary>
    /// Indicates how an object should be serialized.
    /// </summary>
    public enum DataFormat {
        /// <summary>
        /// Default = 0 is what an unset format holds. ZigZag maps signed values 0, -1, 1, -2 to 0,
        /// 1, 2, 3, so small negatives fit in one varint byte; under TwosComplement a negative int
        /// is written as ten bytes.
        /// </summary>
        Default = 0,
        /// <summary>
        /// When used with signed integers (<see cref="ProtoBuf.ProtoMemberAttribute.DataFormat"/>), additional
        /// bandwidth optimizations are used.
        /// </summary>
        ZigZag = 1,
        /// <summary>
        /// When used with signed integers (<see cref="ProtoBuf.ProtoMemberAttribute.DataFormat"/>), the
        /// "two's-complement" (default) representation is used.
        /// </summary>
        TwosComplement = 2,
        /// <summary>
        /// When used with unsigned integers (<see cref="ProtoBuf.ProtoMemberAttribute.DataFormat"/>), the
        /// "fixed length" (default) representation is used.
        /// </summary>
        FixedSize = 3,
        /// <summary>
        /// Indicates that a group should be used to encapsulate data.
        /// </summary>
        Group = 4
    }
}
