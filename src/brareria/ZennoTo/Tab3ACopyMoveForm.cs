/*
 * Dialog that asks whether to copy or move, which of the material and machine parts to include,
 * and which section to use. The caller reads the choices from its internal controls after the
 * dialog closes. The section list is bound to the given table, showing 描述 and using ID as the
 * value. Both radio buttons route to EnableOperation, so the part checkboxes are usable only while
 * copy is selected.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria.ZennoTo
{
	/// <summary>
	/// Tab3ACopyMoveForm 的摘要说明。
	/// </summary>
	internal partial class Tab3ACopyMoveForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Button buttonOK;
		protected internal System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.RadioButton radioButtonCopy;
		internal System.Windows.Forms.RadioButton radioButtonMove;
        private System.Windows.Forms.GroupBox groupBox2;
		internal System.Windows.Forms.CheckBox checkBoxMaterial;
		internal System.Windows.Forms.CheckBox checkBoxMachine;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.ListBox listBoxSection;
		/// <summary>
		/// 构造函数
		/// </summary>
		public Tab3ACopyMoveForm(DataTable dt)
		{
			InitializeComponent();
			listBoxSection.DataSource=dt;
			listBoxSection.DisplayMember="描述";
			listBoxSection.ValueMember="ID";
			//如果只有一个,不能用移动
			if(dt.DefaultView.Count==1)
			{
				radioButtonMove.Enabled=false;
				radioButtonCopy.Checked=true;
				listBoxSection.Enabled=false;
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void Tab3ACopyMoveForm_Load(object sender, System.EventArgs e)
		{
			if(Owner!=null)
				Icon=Owner.Icon;			
		}
		private void EnableOperation()
		{
			// For example, choosing move disables groupBox2, so the material and machine choices
			// cannot be changed.
			groupBox2.Enabled=radioButtonCopy.Checked;
		}

		private void radioButtonCopy_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableOperation();
		}

		private void radioButtonMove_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableOperation();
		}

	}
}
