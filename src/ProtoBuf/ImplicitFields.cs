namespace ProtoBuf {
    /// <summary>
    /// Describes the level of automatic property/field inference to be used by protobuf-net when working with POCO types.
    /// </summary>
    public enum ImplicitFields {
        /// <summary>
        /// No members are inferred automatically
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies that all public properties should be serialized, using the order:
        /// - ascending Order, if specified
        /// - otherwise alphabetically by Name
        /// 
        /// Use of this option implicitly assigns field numbers, which may be incompatible
        /// with other systems
        /// </summary>
        AllPublic = 1,

        /// <summary>
        /// As AllPublic, but also include fields - including private fields
        /// </summary>
        AllFields = 2
    }
}
