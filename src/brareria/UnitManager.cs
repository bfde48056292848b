/*
 * Lets the user edit three unit lists, one per UnitControl, each loaded with its own code ("DE",
 * "ZC", "SB") after the ration connection is opened on load. Saving writes all three controls
 * inside one transaction on Tool.ConnectionRation and, after the commit, calls
 * GARLETORNumberInfo.ClearUnitTable. Leaving the form, through the exit button or the window's
 * close command, checks the combined Modified flag and asks whether to save first.
 */
using System;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	public partial class UnitManager : System.Windows.Forms.Form
	{
		#region overrids members
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_Exit;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private UnitControl unitControl定额;
		private UnitControl unitControl材料;
		private UnitControl unitControl设备;
		public System.Windows.Forms.ImageList imageList1;
		


		public UnitManager()
		{
			InitializeComponent();
			Utility.CurrentHelp = "7-5-4";
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The three controls share one transaction, so they commit together or roll back together.
		/// ClearUnitTable runs only after a successful commit. Returning false makes the exit path
		/// keep the form open.
		/// </summary>
		bool SaveData()
		{

			OleDbTransaction trans=null;
			try
			{
				trans=Tool.ConnectionRation.BeginTransaction();
				
				unitControl定额.SaveData(trans);
				unitControl材料.SaveData(trans);
				unitControl设备.SaveData(trans);
				
				trans.Commit();
				GARLETORNumberInfo.ClearUnitTable();
			}
			catch(Exception ex)
			{
				try
				{
					// Any failure of the rollback is ignored, so the message shown is always the
					// original exception's.
					trans.Rollback();
				}
				catch{}
				MessageBox.Show(this,ex.Message,"错误");
				return false;
			}
			return true;
		}


		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPage3;

	

		internal bool Modified
		{
			get
			{
				return unitControl定额.Modified
					|| unitControl材料.Modified
					|| unitControl设备.Modified;
			}
		}

		private void button_Exit_Click(object sender, System.EventArgs e)
		{
			// Yes saves and stays open if saving fails, No closes without saving, and Cancel keeps
			// the form open.
			if(this.Modified)
			{
				DialogResult result=MessageBox.Show(this,"数据有修改,保存吗?","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning);
				if(result==DialogResult.Yes)
				{
					if(!SaveData())
						return;
				}
				else if(result==DialogResult.Cancel)
					return;		
			}
			this.Close();
		}


		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// This system message, matched after masking WParam with 0xFFF0, goes to the exit
			// handler instead of the base class, so the save prompt also runs here.
			if(m.Msg==274 && (m.WParam.ToInt32() & 0xFFF0)==61536)
			{
				button_Exit_Click(null,null);	
			}
			else
				base.WndProc (ref m);
		}

		private void UnitManager_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(this.Owner!=null)
					this.Icon=this.Owner.Icon;
				// The connection is opened before the controls initialise. Any exception is
				// swallowed and the form still shows.
				Tool.OpenRationConnection();
				unitControl定额.Initial("DE");
				unitControl材料.Initial("ZC");
				unitControl设备.Initial("SB");
			}
			catch
			{
			}
		}
		#endregion
	}
}
