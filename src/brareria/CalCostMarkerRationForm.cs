/*
 * Edits the quota code ranges for pipe, cable and fiber in three tabs and saves all three in one
 * transaction. Closing through the exit button or the title bar asks to save unsaved changes.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms; 
using System.Drawing;
using QuameDex;
using NorvaNia;

namespace brareria
{
	public partial class CalCostMarkerRationForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button button_Exit;
		private System.Windows.Forms.Button button_Save;
		private CalCostMarkerRationControl calCostMarkerRationControlPipe;
		private CalCostMarkerRationControl calCostMarkerRationControlCable;
		private CalCostMarkerRationControl calCostMarkerRationControlFiber;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CalCostMarkerRationForm()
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
		}
		private void CalCostMarkerRationForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (Owner != null)
				{
					Icon = Owner.Icon;
				}

				// The ration connection is opened before the controls load their categories. Any
				// load error is ignored and leaves the form open.
				Tool.OpenRationConnection();
				
				calCostMarkerRationControlPipe.Initial("管道");
				calCostMarkerRationControlCable.Initial("电缆");
				calCostMarkerRationControlFiber.Initial("光缆");
			}
			catch
			{
			}
		}
		protected override void WndProc(ref Message m)
		{
			// WM_SYSCOMMAND with SC_CLOSE, once the low bits are masked off, is routed to the exit
			// handler so that title-bar closing also prompts. Returning skips the default close.
			if (m.Msg == 0x112)
			{
				if((m.WParam.ToInt32() & 0xFFF0) == 0xF060)
				{
					button_Exit_Click(null,null);
					return;
				}
			}
			base.WndProc (ref m);
		}
		/// <summary>
		/// Returns false after a rollback and an error message, so callers can keep the form open.
		/// </summary>
		private bool SaveData()
		{
			OleDbTransaction trans = null;
            try
            {
				trans = Tool.ConnectionRation.BeginTransaction();
				calCostMarkerRationControlPipe.SaveData(trans);
				calCostMarkerRationControlCable.SaveData(trans);
				calCostMarkerRationControlFiber.SaveData(trans);
				trans.Commit();
			}
			catch(Exception ex)
			{
				if (trans != null)
				{
					try {trans.Rollback();} catch{}
				}
                MessageBox.Show(this, ex.Message, "错误");
				return false;
			}
			return true;
		}
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}
		internal bool Modified
		{
			get
			{
				return calCostMarkerRationControlPipe.Modified || calCostMarkerRationControlCable.Modified || calCostMarkerRationControlFiber.Modified;
			}
		}
		/// <summary>
		/// Yes saves and closes, unless the save fails. No closes without saving, and Cancel keeps
		/// the form open.
		/// </summary>
		private void button_Exit_Click(object sender, System.EventArgs e)
		{
			if (Modified)
			{
				DialogResult dr = MessageBox.Show(this,"数据有修改,保存吗?","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if (dr == DialogResult.Yes)
				{
					if (!SaveData())
					{
						return;
					}
				}
				else if (dr == DialogResult.Cancel)
				{
					return;
				}
			}
			Close();
		}
	}
}
