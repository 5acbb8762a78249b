// Stand-in for the behaviac runtime's core types, written from their only user
// (src/behaviac/BehaviorTreeTask.cs, which names them as types only).
namespace behaviac
{
    public class BehaviorTask { }

    public class Agent { }

    public struct CSerializationID { }
}
