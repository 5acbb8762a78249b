/*
 * Selector: Update runs children in insertion order and returns Success at the first child that
 * succeeds, skipping the rest; an empty list or all failures gives Failure.
 */
using dordetec;

namespace dordetec
{
    //一组条件 只要其中一个为True就返回成功
    class SelectorNode : GroupCompositeNode
    {
        public SelectorNode() : base()
        {
           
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
            return RunStatus.Failure;
        }
    }
}
