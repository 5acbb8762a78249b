/*
 * Sequence: Update runs children in order and stops with Failure at the first failing child; any
 * other status continues, and an empty list returns Success.
 */
using dordetec;

namespace dordetec
{
    // 一组选择逻辑，当所有成员的状态都为True逻辑才正确
    class SequenceNode : GroupCompositeNode
    {
        public SequenceNode() : base()
        {
        }

        //执行节点
        public override dordetec.RunStatus Update()
        {
            foreach (CompositeNode node in this.Children)
            {
                if (node.Update() == dordetec.RunStatus.Failure)
                {
                    return dordetec.RunStatus.Failure;
                }
            }
            return dordetec.RunStatus.Success;
        }
    }
}
