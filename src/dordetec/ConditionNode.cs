/*
 * Condition leaf with ActionNode's logic: Update fails only when Execute returns Failure, so a
 * null Execute or any other status passes.
 */
using dordetec;

namespace dordetec
{
    class ConditionNode : CompositeNode
    {
        public ConditionNode()
        {
        }

        //执行条件节点
        public override dordetec.RunStatus Update()
        {
            if (Execute != null)
            {
                if (Execute() == dordetec.RunStatus.Failure)
                {
                    return dordetec.RunStatus.Failure;
                }
            }
            return dordetec.RunStatus.Success;
        }


    }
}
