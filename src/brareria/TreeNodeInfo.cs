/*
 * Immutable tag for a project-tree node, holding the node type, the owning single-project ID and
 * whether the node is a table view; the two-argument constructor sets the link-view flag to false.
 */
namespace brareria
{
	/// <summary>
	/// 主视图控件左上项目树节点的 Tag：节点类型与所属单项工程ID。表格视图节点另标为链接视图。
	/// </summary>
	public class TreeNodeInfo
	{
		private TREEITEMDATA m_itemType;	// 节点类型
		private int m_nSPID;				// 单项工程ID
		private bool m_bLinkView;			// 是否为表格视图节点

		public TreeNodeInfo(TREEITEMDATA itemType, int nSPID)
			: this(itemType, nSPID, false)
		{
		}

		public TreeNodeInfo(TREEITEMDATA itemType, int nSPID, bool bLinkView)
		{
			m_itemType = itemType;
			m_nSPID = nSPID;
			m_bLinkView = bLinkView;
		}

		public TREEITEMDATA ItemType
		{
			get { return m_itemType; }
		}

		public int SPID
		{
			get { return m_nSPID; }
		}

		public bool IsLinkView
		{
			get { return m_bLinkView; }
		}
	}
}
