/*
 * Holds a project tree node's record IDs, category, and expand and lock flags, and derives the
 * node's icon from its category and lock state.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
    public class ProjectTreeNodeInfo
    {
        public int m_nOwnID; //当前树节点对应数据表记录的ID
        public int m_nParentID = 0; //上级树节点对应数据表记录的ID
        public NodeType m_nodeType; //当前树节点的类别
        public bool m_bExpanded = false; //是否展开
        public bool m_bLocked = true; //是否锁定

        //构造函数
        public ProjectTreeNodeInfo()
        {

        }

        /// <summary>
        /// Three icon slots per node type: type value 2 gives 8 when locked and 7 when unlocked;
        /// offset 0 is never returned.
        /// </summary>
        public int IconIndex
        {
            get
            {
                int iconIndex = (int)m_nodeType * 3 + (m_bLocked == true ? 2 : 1);

                return iconIndex;
            }
        }
    }
}
