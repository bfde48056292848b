/*
 * A tree node that carries the fee editor for its cost item and picks image 0 or 1 depending on
 * whether it has an editor.
 */
using System.Windows.Forms;
using brareria.ResExt;

namespace brareria
{
	public class JCmdTreeViewNode : TreeNode
	{
		public JBudgetFeeCtrlBase itemctrl = null;
		public int notHaveCtrl = 0;
		/// <summary>
		/// notHaveCtrl and haveCtrl hold 0 and 1, the same values the constructors write into
		/// ImageIndex as literals.
		/// </summary>
		public int haveCtrl = 1;
		public JCmdTreeViewNode(string strName) :
            base(strName)
		{
            this.ImageIndex = 0;
		}
		public JCmdTreeViewNode(string strName, JBudgetFeeCtrlBase ctl) :
			base(strName)
		{
			this.itemctrl = ctl;
            // A null control gives the same image as the name-only constructor.
            if (ctl == null)
            {
                this.ImageIndex = 0;
               
            }
            else
            {
                this.ImageIndex = 1;
            }

		}
	}
}
