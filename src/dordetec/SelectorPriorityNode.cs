/*
 * Priority selector whose Update matches SelectorNode: children run in the order added and the
 * first Success ends the walk; with no children or none succeeding it returns Failure.
 */
using dordetec;

namespace dordetec
{
    //优先级组合（根据填加组合的先后顺序，先填加的优先）
    // 这个逻辑是，从第一个开始执行，如果第一个返回False就执行第二个，只到返回为True，这样循环，如果第一个就为True直接返回正确，这个可用于AI移动判断什么的...
    internal class SelectorPriorityNode : GroupCompositeNode
    {
        public SelectorPriorityNode() : base()
        {

        }

        //填加节点
        public override bool AddNode(CompositeNode node)
        {
            if (node == null)
            {
                return false;
            }
            this.Children.Add(node);
            return true;
        }

        //执行节点
        public override dordetec.RunStatus Update()
        {
            foreach (CompositeNode node in this.Children)
            {
                if (node.Update() == dordetec.RunStatus.Success)
                {
                    //执行成功返回
                    return RunStatus.Success;
                }
            }
            return  RunStatus.Failure;
        }
    }
}
