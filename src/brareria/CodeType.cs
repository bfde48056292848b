using System;

namespace brareria
{
	/// <summary>
	/// 定额库目录树节点的类型：手册、章、节、小节
	/// </summary>
	/// <remarks>
	/// The main view (001) spells the same four levels BOOK/CHPT/STAGE/STAGESUB and, in its
	/// GetChapterString, Chapter_RationBook (第…章), Chapter_AdjustChapter (第…节) and
	/// Chapter_Installment ("n. "); those names are the same values as the kind* members.
	/// </remarks>
	public enum CODETYPE
	{
		kindBook,
		kindChapter,
		kindSection,
		kindNodule,

		BOOK = kindBook,
		CHPT = kindChapter,
		STAGE = kindSection,
		STAGESUB = kindNodule,

		Chapter_RationBook = kindChapter,
		Chapter_AdjustChapter = kindSection,
		Chapter_Installment = kindNodule
	}

	/// <summary>
	/// 定额库目录树节点的标记对象(TreeNode.Tag)：节点类型及其在库中的ID
	/// </summary>
	public class CodeType
	{
		private CODETYPE m_codeType;
		private int m_nID;

		public CodeType()
		{
			m_codeType = CODETYPE.kindBook;
			m_nID = 0;
		}

		public CodeType(CODETYPE codeType, int nID)
		{
			m_codeType = codeType;
			m_nID = nID;
		}

		/// <summary>
		/// 手册、章或节表中的ID
		/// </summary>
		public int ID
		{
			get
			{
				return m_nID;
			}
		}

		public bool IsBook()
		{
			return m_codeType == CODETYPE.kindBook;
		}

		public bool IsChapter()
		{
			return m_codeType == CODETYPE.kindChapter;
		}

		public bool IsSection()
		{
			return m_codeType == CODETYPE.kindSection;
		}

		public bool IsNodule()
		{
			return m_codeType == CODETYPE.kindNodule;
		}
	}
}
