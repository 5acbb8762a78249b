/*
 * Base for nodes holding an ordered Children list that subclasses walk in Update; AddNode appends
 * non-null nodes in call order, which sets evaluation order, and DelNode removes by ID.
 */
using dordetec;
using System.Collections.Generic;


namespace dordetec
{
    /*
     组合节点分为三种 一种是Sequence 一种是Selector，还有一种是SelectorPriority  
     ActionNode 和ConditionNode可以看做是一种特殊的组合节点只有一个根节点，最后执行动作和判断条件,也就是叶子节点，
     组合有一级组合也有子组合，组合下可以放置组合节点也可以是叶子节点
     */

    //用于管理节点 可增删
    public class GroupCompositeNode : CompositeNode
    {
        public List<CompositeNode> Children = new List<CompositeNode>();

        public GroupCompositeNode()
        {
        }

        /// <summary>
        /// 在组合节点中添加一个节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public virtual bool AddNode(CompositeNode node)
        {
            if (node == null)
            {
                return false;
            }
            Children.Add(node);
            return true;
        }

        /// <summary>
        /// 在组合节点中删除一个节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public virtual bool DelNode(CompositeNode node)
        {
            if(node == null)
            {
                return false;
            }
            // Removes only the first child whose ID matches and stops, so the list is not changed
            // while the foreach goes on; returns true even when nothing matched, false only for
            // null.
            int i = 0;
            foreach (CompositeNode cn in Children)
            {
                if (cn.ID == node.ID)
                {
                    Children.RemoveAt(i);
                    break;
                }
                i++;
            }
            return true;
        }
    }
}
