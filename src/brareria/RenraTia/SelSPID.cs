/*
 * A dialog that lets the user pick one single project from a Hashtable of ID to name that the
 * caller fills before showing it. Load copies the names into the list box and the keys, in the
 * same order, into a parallel list. A double-click or the OK button then puts the chosen key into
 * selIndex and ends the dialog with OK. selIndex holds that key, not the list position.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria.RenraTia
{
	/// <summary>
	/// Summary description for SelSPID.
	/// </summary>
	public class SelSPID : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox_SP;
		private System.Windows.Forms.Button button_OK;
		/// <summary>
		/// Keys are cast to int on selection, so callers must add them as int values.
		/// </summary>
		public System.Collections.Hashtable listSPName;
		private ArrayList m_listNO;
		/// <summary>
		/// Stays -1 until the user confirms a choice.
		/// </summary>
		public int selIndex=-1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelSPID()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			listSPName = new Hashtable(); 
			this.listSPName.Clear();
			m_listNO = new ArrayList();
			this.m_listNO.Clear();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox_SP = new System.Windows.Forms.ListBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox_SP
			// 
			this.listBox_SP.ItemHeight = 12;
			this.listBox_SP.Location = new System.Drawing.Point(12, 12);
			this.listBox_SP.Name = "listBox_SP";
			this.listBox_SP.Size = new System.Drawing.Size(268, 100);
			this.listBox_SP.TabIndex = 0;
			this.listBox_SP.DoubleClick += new System.EventHandler(this.listBox_SP_DoubleClick);
			this.listBox_SP.SelectedIndexChanged += new System.EventHandler(this.listBox_SP_SelectedIndexChanged);
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Enabled = false;
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_OK.Location = new System.Drawing.Point(196, 120);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// SelSPID
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(292, 152);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_OK,
																		  this.listBox_SP});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelSPID";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择单项工程";
			this.Load += new System.EventHandler(this.SelSPID_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void listBox_SP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.button_OK.Enabled = true;
		}

		private void SelSPID_Load(object sender, System.EventArgs e)
		{
			// With nothing to list, the list box is disabled, and OK, disabled by default, stays
			// off.
			if (this.listSPName.Count ==0)
			{
				listBox_SP.Enabled = false;return;
			}
			listBox_SP.Items.Clear();
			// Hashtable enumeration order is not fixed, so m_listNO records each key in step with
			// its item to map list positions back to keys.
			IDictionaryEnumerator ienum = listSPName.GetEnumerator();
			while (ienum.MoveNext())
			{
				listBox_SP.Items.Add(ienum.Value);
				this.m_listNO.Add(ienum.Key);
			}
			if (listBox_SP.Items.Count>0)
			{
				listBox_SP.SelectedIndex = 0;button_OK.Enabled =true;
			}
		}

		private void listBox_SP_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click on empty space may leave no valid selection, so the range is checked
			// before indexing m_listNO.
			if (this.listBox_SP.SelectedIndex>=0 && this.listBox_SP.SelectedIndex<this.listBox_SP.Items.Count)
			{
				this.DialogResult = DialogResult.OK;
				this.selIndex = (int)this.m_listNO[this.listBox_SP.SelectedIndex];
				this.Close();
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			// The button is only enabled once an item is selected, so the index here is valid.
			this.selIndex = (int)this.m_listNO[this.listBox_SP.SelectedIndex];
		}
	}
}
