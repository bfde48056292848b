/*
 * Lets the user choose between copying and moving, and pick a target record from a list bound to
 * the given table. The list shows the 描述 column and is keyed by the ID field, which is "ID" unless
 * another name is passed. When the table's default view holds a single row, moving is switched off
 * and copy is forced.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace brareria.ZennoTo
{
	internal partial class Tab4CopyMoveForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		protected internal System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.RadioButton radioButtonCopy;
		internal System.Windows.Forms.RadioButton radioButtonMove;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.ListBox listBoxSection;
		private System.ComponentModel.IContainer components;

		public Tab4CopyMoveForm(System.Data.DataTable dt):this(dt,"ID")
		{
		}
		public Tab4CopyMoveForm(System.Data.DataTable dt,string strIDField)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.listBoxSection.DataSource = dt;
			this.listBoxSection.DisplayMember = "描述";
			this.listBoxSection.ValueMember = strIDField;

			//如果只有一条记录，则不允许移动，缺省为复制
			if (dt.DefaultView.Count == 1)
			{
				// The count is taken from the default view, so rows hidden by its filter are not
				// counted. With one row the list box is also locked, leaving that row as the only
				// possible target.
				this.radioButtonMove.Enabled = false ;
				this.radioButtonCopy.Checked = true;
				this.listBoxSection.Enabled = false;
			}

		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void Tab4CopyMoveForm_Load(object sender, System.EventArgs e)
		{
			// The owner's icon is taken only when the dialog is shown with an owner; otherwise the
			// form keeps its own icon.
			if( this.Owner != null )
			{
				this.Icon = this.Owner.Icon;
			}
		}
	}
}
