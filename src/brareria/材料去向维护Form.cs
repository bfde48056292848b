/*
 * Edits the shared table Utility.MaterialSource in a DevExpress grid bound directly to it.
 * Modified first pushes pending grid edits into the table and then checks it for changes. Saving
 * generates commands from the table's rows, keyed on ID, and runs them in one transaction before
 * accepting the changes. Every close passes through the Closing handler, which asks to save,
 * discard or stay. Row validation rejects blank names.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
namespace brareria
{
    public partial class 材料去向维护Form : System.Windows.Forms.Form
	{
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Button button_Exit;
		public System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button button_Save;
        private DevExpress.XtraGrid.Columns.GridColumn col来源名称;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
		
		public 材料去向维护Form()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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
            this.gridControl1.Dispose();
		}

        private void 材料去向维护Form_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(this.Owner!=null)
					this.Icon=this.Owner.Icon;
           
				// Because the grid binds the shared table itself, edits change
				// Utility.MaterialSource directly. They remain there unless saved or rejected.
				gridControl1.DataSource=Utility.MaterialSource;
			
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message,"错误");
				// On a load failure the Closing handler is removed first, so the close skips the
				// save prompt. BeginInvoke delays the close until the load event has returned.
				this.Closing -= new CancelEventHandler(this.材料去向维护Form_Closing);
				this.BeginInvoke(new MethodInvoker(this.Close));
			}
		}

	
	

		internal bool Modified
		{
			get
			{
				// Ending the active editor and reassigning the current position pushes any
				// unfinished cell or row edit into the table before its state is checked.
				gridView1.CloseEditor();
                CurrencyManager cm = (CurrencyManager)this.BindingContext[gridControl1.DataSource];
                cm.Position = cm.Position;
				return Utility.IsDataTableModified(Utility.MaterialSource);
			}
		}

		/// <summary>
		/// Returns true at once when nothing changed. AcceptChanges runs only after the commit, so
		/// after a rollback the rows keep their pending states and can be saved again.
		/// </summary>
		private bool SaveData()
		{
            if (!this.Modified)
                return true;

			OleDbTransaction trans=null;
			try
			{
				trans=NorvaNia.Tool.ConnectionRation.BeginTransaction();
                LANBERIO.OleDbCommandGenerator  util = new LANBERIO.OleDbCommandGenerator(Utility.MaterialSource);
                util.AddPK("ID");
                util.Execute(trans, false);

                trans.Commit();
                Utility.MaterialSource.AcceptChanges();

				MessageBox.Show(this,"保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				try
				{
					trans.Rollback();
				}
				catch{}
				MessageBox.Show(this,ex.Message,"错误");
				return false;
			}
			return true;
		}

		private bool CanExit
		{
			get
			{
				// Yes closes only if saving succeeds. No rejects the changes, returning the shared
				// table to its last accepted state. Cancel keeps the form open.
				if(this.Modified)
				{
					DialogResult result=MessageBox.Show(this,"数据有修改,保存吗?","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning);
					if(result==DialogResult.Yes)
					{
						if(!SaveData())
							return false;
					}
					else if(result==DialogResult.No)
						Utility.MaterialSource.RejectChanges();
					else 
						return false;
				}
				return true;
			}
		}
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void button_Exit_Click(object sender, System.EventArgs e)
		{
			// The Closing handler still runs, so this button gets the same save prompt as the
			// window's own close.
			this.Close();
		}

		private void 材料去向维护Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!CanExit)
				e.Cancel=true;
		}

		private void gridView1_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
		{
			// A name that is empty or only whitespace marks the row invalid with this error text.
			string s=gridView1.GetRowCellValue(e.RowHandle,col来源名称).ToString().Trim();
			if(s.Length==0)
			{
				e.Valid=false;
				e.ErrorText="名称不能为空白字符串，";
			}
		}
	}
}
