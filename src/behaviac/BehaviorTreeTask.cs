using System.Runtime.InteropServices;
#if !BEHAVIAC_RELEASE
#endif

namespace behaviac
{
    #region from Workspace.h
    public enum LogMode
    {
        ELM_tick,
        ELM_breaked,
        ELM_continue,
        ELM_jump,
        ELM_return,
        ELM_log
    };

    public enum ParentType
    {
        PT_INVALID = 0,
        PT_AGENT = 1 << 0,
        PT_INSTANCE = 1 << 1,
        PT_PAR = 3,
    }
    #endregion from Workspace.h

    public enum TriggerMode
    {
        TM_Transfer,
        TM_Return
    };

    public enum SUCCESS_POLICY
    {
        SUCCEED_ON_ONE,
        SUCCEED_ON_ALL
    };

    public enum FAILURE_POLICY
    {
        FAIL_ON_ONE,
        FAIL_ON_ALL
    };

    public enum E_VariableComparisonType
    {
        VariableComparisonType_Equal = 0,
        VariableComparisonType_NotEqual,
        VariableComparisonType_Greater,
        VariableComparisonType_GreaterEqual,
        VariableComparisonType_Less,
        VariableComparisonType_LessEqual,
        VariableComparisonType_And,
        VariableComparisonType_Or,
    };

    internal struct Text
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = kMaxTextLength + 1)]
        private byte[] buffer;
        private const int kMaxTextLength = 228;
    };

    public delegate bool NodeHandler_t(BehaviorTask task, behaviac.Agent agent, object user_data);

    internal enum Platform
    {
        WINDOWS,
    };

    /// <summary>
    /// Serialization interface for XML archive node.
    /// </summary>
    public interface ISerializableNode
    {
        /// <summary>
        /// CreateNode a new child node with a given serialization ID.
        /// </summary>
        /// <param name="chidlId">The serialization ID.</param>
        /// <returns>New node interface.</returns>
        ISerializableNode newChild(CSerializationID chidlId);

        void setAttr(CSerializationID attrId, string value);

        void setAttr<VariableType>(CSerializationID attrId, VariableType value);
    }
}

namespace dordetec
{
    public delegate RunStatus ExecAction();

    public enum RunStatus
    {
        Success,
        Failure,
        Running
    };
}
