/*
 * Leaf node: Update runs the Execute callback and returns Failure only if it returns Failure; a
 * missing callback or any other status yields Success.
 */
using dordetec;

namespace dordetec
{
    //AI节点
    class ActionNode : CompositeNode
    {
        public ActionNode()
        {
        }

        //执行节点
        public override dordetec.RunStatus Update()
        {
            if(Execute != null)
            {
                if(Execute() == dordetec.RunStatus.Failure)
                {
                    return dordetec.RunStatus.Failure;
                }
            }
            return dordetec.RunStatus.Success;
        }


    }
}
