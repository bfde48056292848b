/*
 * Edits the text-replacement table of the document library in a grid. Load asks CDocumentControls
 * for the library file and checks it, then opens a Jet OLE DB connection and fills the whole table
 * through an adapter whose write commands come from OleDbCommandBuilder. Save commits the pending
 * grid edit and sends all row changes through that adapter. The connection stays open for the
 * dialog's life and is closed in Dispose.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ExportExcelTable
{
	/// <summary>
	/// 文字替换管理：编辑文档库（CDocumentControls 给出的文件）中的文档替换对照表 D_文档替换对照_系统表，
	/// 导出编制说明等 Word 文档时按其中的对照替换文字。
	/// </summary>
	public class frmReplaceTextDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGridMain;
		private System.Windows.Forms.Panel panel_Buttons;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		private string m_strLibFileName;			// 文档库文件
		/// <summary>
		/// Opened in Load and closed in Dispose, and still null if the library check fails.
		/// </summary>
		private OleDbConnection m_conn = null;		// 文档库连接
		/// <summary>
		/// Also used by Save, so Save works only after Load has connected.
		/// </summary>
		private OleDbDataAdapter m_adapter = null;	// 对照表
		private DataTable m_dtTable = new DataTable("D_文档替换对照_系统表");

		public frmReplaceTextDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(m_conn != null)
				{
					m_conn.Close();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridMain = new System.Windows.Forms.DataGrid();
			this.panel_Buttons = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
			this.panel_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridMain
			// 
			this.dataGridMain.CaptionText = "文档替换对照";
			this.dataGridMain.DataMember = "";
			this.dataGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridMain.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridMain.Name = "dataGridMain";
			this.dataGridMain.Size = new System.Drawing.Size(520, 320);
			this.dataGridMain.TabIndex = 0;
			// 
			// panel_Buttons
			// 
			this.panel_Buttons.Controls.Add(this.btnSave);
			this.panel_Buttons.Controls.Add(this.btnClose);
			this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_Buttons.Location = new System.Drawing.Point(0, 320);
			this.panel_Buttons.Name = "panel_Buttons";
			this.panel_Buttons.Size = new System.Drawing.Size(520, 40);
			this.panel_Buttons.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(352, 9);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存(&S)";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(436, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			// 
			// frmReplaceTextDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(520, 360);
			this.Controls.Add(this.dataGridMain);
			this.Controls.Add(this.panel_Buttons);
			this.MinimizeBox = false;
			this.Name = "frmReplaceTextDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字替换管理";
			this.Load += new System.EventHandler(this.frmReplaceTextDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
			this.panel_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 文档库不可用时（CheckLib 已提示）关闭对话框。
		/// </summary>
		private void frmReplaceTextDlg_Load(object sender, System.EventArgs e)
		{
			// The constructor returns the library file path through the out parameter.
			CDocumentControls.CDocumentControls xdc = new CDocumentControls.CDocumentControls(out m_strLibFileName);
			if(xdc.CheckLib() == false)
			{
				// Closes before any connection exists, so Dispose finds m_conn null and skips
				// Close.
				this.Close();
				return;
			}
			m_conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_strLibFileName);
			m_conn.Open();
			m_adapter = new OleDbDataAdapter("Select * From D_文档替换对照_系统表", m_conn);
			// The builder attaches itself to the adapter and creates INSERT, UPDATE and DELETE
			// when Update needs them. UPDATE and DELETE need a primary key or unique column in the
			// selected table.
			new OleDbCommandBuilder(m_adapter);
			m_adapter.Fill(m_dtTable);
			dataGridMain.DataSource = m_dtTable;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Commits a cell still being edited, so it is included in the update.
			BindingContext[dataGridMain.DataSource].EndCurrentEdit();
			try
			{
				// Writes each added, changed and deleted row. An error is shown in a message box
				// and the dialog stays open.
				m_adapter.Update(m_dtTable);
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, exp.Message, "错误");
			}
		}
	}
}
