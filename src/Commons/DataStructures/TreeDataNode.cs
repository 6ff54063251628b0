/*
 * A tree node that holds any object plus its child list and a parent link. Children starts as an
 * empty list, and the Children setter replaces it outright.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Commons.DataStructures
{
    public class TreeDataNode
    {
        private object m_item;
        public object Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        private List<TreeDataNode> m_children = new List<TreeDataNode>();
        public List<TreeDataNode> Children
        {
            get { return m_children; }
            set { m_children = value; }
        }

        /// <summary>
        /// Set separately from Children; assigning Parent does not add this node to the parent's
        /// list, so callers link both sides.
        /// </summary>
        private TreeDataNode m_parent;
        public TreeDataNode Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public TreeDataNode(object item)
        {
            m_item = item;
        }

        public override string ToString()
        {
            // Returns an empty string when Item is null.
            return Item?.ToString() ?? "";
        }
    }
}
