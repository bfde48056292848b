using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 2007施工监理费: the supervision-fee rates of R_工程监理费费率表 for the current fee bank, shown
	/// and saved by utlManageStakeOut with its own save and cancel buttons.
	/// </summary>
	public class 施工监理费费率Control : JBudgetFeeCtrlBase
	{
		private utlManageStakeOut manageStakeOut;
		private System.ComponentModel.Container components = null;

		public 施工监理费费率Control()
		{
			InitializeComponent();

			try
			{
				// The rates are kept under the fee bank ID in the 定额库ID column. LibID must be set
				// before the connection, which makes the bank's rows when it has none.
				NorvaNia.Tool.OpenRationConnection();
				this.manageStakeOut.LibID = FeeBankInfo.feeBankID;
				this.manageStakeOut.ActiveConnection = NorvaNia.Tool.ConnectionRation;
				this.manageStakeOut.RefreshData();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// 取消: the stored rates are read again, dropping the edits.
		/// </summary>
		private void manageStakeOut_ClickCancel(object sender, EventArgs e)
		{
			this.manageStakeOut.RefreshData();
		}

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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.manageStakeOut = new brareria.utlManageStakeOut();
			this.SuspendLayout();
			// 
			// manageStakeOut
			// 
			this.manageStakeOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.manageStakeOut.Location = new System.Drawing.Point(0, 0);
			this.manageStakeOut.Name = "manageStakeOut";
			this.manageStakeOut.Size = new System.Drawing.Size(600, 480);
			this.manageStakeOut.TabIndex = 0;
			this.manageStakeOut.ClickCancel += new System.EventHandler(this.manageStakeOut_ClickCancel);
			// 
			// 施工监理费费率Control
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.manageStakeOut});
			this.Name = "施工监理费费率Control";
			this.Size = new System.Drawing.Size(600, 480);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
