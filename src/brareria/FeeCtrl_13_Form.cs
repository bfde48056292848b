/*
 * A dialog form that shows one of four fee editors, chosen by index, and asks on closing whether
 * to save the edits in the editor on screen. ShowFeeCtrl swaps the displayed control and the
 * title, and FeeCtrl_FormClosing then works on whichever editor was shown last.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using brareria.OtherConstruct;

namespace brareria
{
	public class FeeCtrl_13_Form : System.Windows.Forms.Form
	{
		private JBudgetFeeCtrl feeCtrl;
		/// <summary>
		/// The four editors live as long as the form, so moving between them does not lose unsaved
		/// edits.
		/// </summary>
		private JBudgetFeeCtrl_13_1 feeCtrl1= new JBudgetFeeCtrl_13_1();
		private JBudgetFeeCtrl_13_2 feeCtrl2= new JBudgetFeeCtrl_13_2();
		private JBudgetFeeCtrl_13_3 feeCtrl3= new JBudgetFeeCtrl_13_3();
		private JBudgetFeeCtrl_13_4 feeCtrl4= new JBudgetFeeCtrl_13_4();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FeeCtrl_13_Form()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Load += new System.EventHandler(this.Form_OnLoad);
		}
		/// <summary>
		/// Indexes 0 to 3 map to personnel dispatch, large-machinery dispatch, quality supervision
		/// and owner management fees. Any other index throws before the current control is removed.
		/// </summary>
		public void ShowFeeCtrl(int i)
		{

            // This takes the placeholder control from InitializeComponent off the form on the
            // first call, and the previous editor after that.
            this.Controls.Remove(feeCtrl);
			string strText = "";
			switch(i)
			{
				case 0:
					feeCtrl = feeCtrl1;
					strText = "施工人员调遣费";
					break;
				case 1:
					feeCtrl = feeCtrl2;
					strText = "大型施工机械调遣费";
					break;
				case 2:
					feeCtrl = feeCtrl3;
					strText = "工程质量监督费";
					break;
				case 3:
					feeCtrl = feeCtrl4;
					strText = "建设单位管理费";
					break;
				default:
					throw new Exception("没有合适的控件");
			}
			this.Controls.Add(feeCtrl);
			feeCtrl.Location = new System.Drawing.Point(0, 0);
			feeCtrl.Size = new System.Drawing.Size(600, 900);
			feeCtrl.TabIndex = 0;
			// Child index 0 puts the editor at the front of the z-order.
			this.Controls.SetChildIndex(feeCtrl, 0);
			feeCtrl.Name = "";

			this.Name = strText;
			this.Text = strText;
			this.ResumeLayout(false);
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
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

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.feeCtrl = new JBudgetFeeCtrl();
			this.SuspendLayout();
			// 
			// feeCtrl
			// 
			feeCtrl.Name = "feeCtrl";
			feeCtrl.Size = new System.Drawing.Size(600, 900);
			feeCtrl.TabIndex = 0;

			// 
			// FeeCtrl_13_Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(568, 453);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  feeCtrl});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeeCtrl_13_Form";
			this.ShowInTaskbar = false;
			this.Text = "FeeCtrl_13_Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FeeCtrl_FormClosing);
			this.ResumeLayout(false);
        }
		/// <summary>
		/// Cancel stops the close, Yes saves through SaveItemData, and No calls CancelChanges. When
		/// nothing has changed, the form closes without asking.
		/// </summary>
		private void FeeCtrl_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(feeCtrl.HaveChanged())
			{
				DialogResult res = MessageBox.Show("保存设置吗","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if(res == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else if(res == DialogResult.Yes)
				{
					feeCtrl.SaveItemData();
				}
				else
				{
					feeCtrl.CancelChanges();
				}
			}
		}
		/// <summary>
		/// The owner's icon is copied only when the form was shown with an owner.
		/// </summary>
		private void Form_OnLoad(object sender, System.EventArgs e)
		{
			if(this.Owner != null)
				this.Icon = Owner.Icon;
		}
	}
}
