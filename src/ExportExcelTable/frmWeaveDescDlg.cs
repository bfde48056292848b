/*
 * A dialog that loads a table of text substitutions from a library Access database and fills in
 * replacement values from the current project's tables. It then exports a Word document by copying
 * a template and passing the pairs to an external program. On load it sets the help topic, checks
 * that the template exists, fills m_dtTable from the library and binds it to the grid.
 * DefaultValue then overwrites replacement text in rows whose 内部编号 matches a known key. On export
 * it asks for a target file, copies the template there and runs OutToWord, which exchanges data
 * with ExportOffice.exe through two text files in SoftPath.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;

namespace ExportExcelTable
{
	internal class frmWeaveDescDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnExportWord;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// Together with MyXH and 新文字, these are the three grid columns; only 新文字, mapped to 替换后文字,
		/// is left editable.
		/// </summary>
		private brareria.GARLETORTextBoxColumn 原文字;
		private brareria.GARLETORTextBoxColumn 新文字;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_Out;
		private System.Windows.Forms.DataGrid dataGridMain;
		private brareria.GARLETORTextBoxColumn MyXH;

		/// <summary>
		/// Holds the caller's help topic so that the Closed handler can restore it.
		/// </summary>
		private string m_strOldHelp;
		/// <summary>
		/// Path of the Word template, set in Load; export is refused while this file does not
		/// exist.
		/// </summary>
		private string m_strFromFileName = "";
		/// <summary>
		/// Supplies ProjID and ActiveConnect for all project queries; DefaultValue reads it outside
		/// any try block, so it must be assigned before the form loads.
		/// </summary>
		internal 		CExportWeaveDesc						m_objExportDesc = null;

        /// <summary>
        /// Filled through the out parameter of the CDocumentControls constructor and used as the
        /// Jet data source.
        /// </summary>
        string m_strLibFileName = "";
		/// <summary>
		/// The table name "TAB" matches dataGridTableStyle1.MappingName, which is what makes the
		/// grid use the custom column styles.
		/// </summary>
		System.Data.DataTable m_dtTable = new System.Data.DataTable("TAB");
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmWeaveDescDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// The serial and original-text columns get a handler that disables every cell, so the
			// user can edit only the replacement text.
			MyXH.IsBound = false;
			SetIndexOfColumn(MyXH,true);
			SetIndexOfColumn(原文字,true);
			// Rows are fixed to what the library holds: the grid can neither add nor delete them.
			m_dtTable.DefaultView.AllowNew = false;
			m_dtTable.DefaultView.AllowDelete = false;


		}

		/// <summary>
		/// Subscribes SetEnableValues to the column's CheckCellEnabled event; when bApplyAll is
		/// false, the column is left unchanged.
		/// </summary>
		void SetIndexOfColumn(brareria.GARLETORTextBoxColumn column, bool bApplyAll)
		{
			if( bApplyAll)
			{
				column.CheckCellEnabled += new brareria.EnableCellEventHandler(SetEnableValues);
			}
		}
		/// <summary>
		/// Answers every cell query with false, whatever row is asked about.
		/// </summary>
		private void SetEnableValues(object sender, brareria.DataGridEnableEventArgs e)
		{			
			e.EnableValue = false;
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmWeaveDescDlg));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridMain = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.MyXH = new brareria.GARLETORTextBoxColumn();
			this.原文字 = new brareria.GARLETORTextBoxColumn();
			this.新文字 = new brareria.GARLETORTextBoxColumn();
			this.btnExportWord = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.saveFileDialog_Out = new System.Windows.Forms.SaveFileDialog();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.dataGridMain});
			this.groupBox1.Location = new System.Drawing.Point(4, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(602, 464);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// dataGridMain
			// 
			this.dataGridMain.AllowSorting = false;
			this.dataGridMain.CaptionText = "编制说明所需替换文字对照表:";
			this.dataGridMain.DataMember = "";
			this.dataGridMain.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridMain.Location = new System.Drawing.Point(8, 20);
			this.dataGridMain.Name = "dataGridMain";
			this.dataGridMain.RowHeaderWidth = 15;
			this.dataGridMain.Size = new System.Drawing.Size(588, 436);
			this.dataGridMain.TabIndex = 0;
			this.dataGridMain.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this.dataGridMain;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.MyXH,
																												  this.原文字,
																												  this.新文字});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "TAB";
			// 
			// MyXH
			// 
			this.MyXH.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.MyXH.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.MyXH.Col = 0;
			this.MyXH.Format = "";
			this.MyXH.FormatInfo = null;
			this.MyXH.HeaderText = "序号";
			this.MyXH.MappingName = "序号";
			this.MyXH.ReadOnly = true;
			this.MyXH.Width = 40;
			// 
			// 原文字
			// 
			this.原文字.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.原文字.Col = 1;
			this.原文字.Format = "";
			this.原文字.FormatInfo = null;
			this.原文字.HeaderText = "要替换的文字";
			this.原文字.MappingName = "原文字";
			this.原文字.ReadOnly = true;
			this.原文字.Width = 180;
			// 
			// 新文字
			// 
			this.新文字.BrushColor = System.Drawing.Color.White;
			this.新文字.Col = 2;
			this.新文字.Format = "";
			this.新文字.FormatInfo = null;
			this.新文字.HeaderText = "替换后文字";
			this.新文字.MappingName = "替换后文字";
			this.新文字.Width = 300;
			// 
			// btnExportWord
			// 
			this.btnExportWord.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnExportWord.Location = new System.Drawing.Point(8, 476);
			this.btnExportWord.Name = "btnExportWord";
			this.btnExportWord.Size = new System.Drawing.Size(124, 28);
			this.btnExportWord.TabIndex = 1;
			this.btnExportWord.Text = "输出成 Word 文档";
			this.btnExportWord.Click += new System.EventHandler(this.btnExportWord_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnQuit.Location = new System.Drawing.Point(522, 476);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(75, 28);
			this.btnQuit.TabIndex = 2;
			this.btnQuit.Text = "退出(&X)";
			// 
			// saveFileDialog_Out
			// 
			this.saveFileDialog_Out.DefaultExt = "doc";
			this.saveFileDialog_Out.Filter = "Microsoft Word 文档 (*.doc)|*.doc||";
			this.saveFileDialog_Out.RestoreDirectory = true;
			// 
			// frmWeaveDescDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnQuit;
			this.ClientSize = new System.Drawing.Size(610, 511);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnQuit,
																		  this.btnExportWord,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWeaveDescDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "编制说明";
			this.Load += new System.EventHandler(this.frmWeaveDescDlg_Load);
			this.Closed += new System.EventHandler(this.frmWeaveDescDlg_Closed);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmWeaveDescDlg_Closed(object sender, System.EventArgs e)
		{
			brareria.Utility.CurrentHelp = this.m_strOldHelp;
		}

		private void frmWeaveDescDlg_Load(object sender, System.EventArgs e)
		{
			this.m_strOldHelp = brareria.Utility.CurrentHelp;
			// Switches the help topic while the dialog is open; the Closed handler puts back the
			// value saved on the line above.
			brareria.Utility.CurrentHelp = "6-5";

			try
			{
				m_strFromFileName = brareria.Utility.SoftPath + "\\编制说明.doc";
				this.btnExportWord.Enabled = System.IO.File.Exists(this.m_strFromFileName);
			}
			catch
			{
				// Any error while checking the template path leaves export disabled.
				this.btnExportWord.Enabled = false;
			}
			try
			{
			    CDocumentControls.CDocumentControls xdc = new CDocumentControls.CDocumentControls(out m_strLibFileName);
                // If the library check fails, the dialog closes before any data is loaded.
                if(xdc.CheckLib() == false)
                {
                    this.Close();
                    return;
                }
                using(System.Data.OleDb.OleDbConnection ConNorm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_strLibFileName))
                {
                ConNorm.Open();
                // The constant "0 As 序号" fills the serial column. 内部编号 has no grid column, but
                // SetDefaultValue uses it as the lookup key.
                System.Data.OleDb.OleDbDataAdapter AccCom = new OleDbDataAdapter("Select 0 As 序号,原文字,替换后文字,内部编号 From D_文档替换对照_系统表", ConNorm);
                System.Data.OleDb.OleDbCommandBuilder cmdBuilder = new System.Data.OleDb.OleDbCommandBuilder(AccCom);
				AccCom.Fill(m_dtTable);
				cmdBuilder.Dispose();
				AccCom.Dispose();
				}

				// Load errors are swallowed, so the grid may stay unbound or empty, yet
				// DefaultValue still runs against whatever rows were filled.
				this.dataGridMain.DataSource = m_dtTable;
			}
			catch
			{
			}

			this.DefaultValue();
		}
		/// <summary>
		/// Builds a table with the same two column names that OutToWord reads.
		/// </summary>
		internal static System.Data.DataTable CreateOutTable()
		{
			System.Data.DataTable dtTable = new System.Data.DataTable();
			dtTable.Columns.Add("原文字");
			dtTable.Columns.Add("替换后文字");

			return dtTable;
		}
		internal static void AddToOutTable(string str原文字, string str替换后文字, System.Data.DataTable dt)
		{
			DataRow dr = dt.NewRow();
			dr["原文字"] = str原文字;
			dr["替换后文字"] = str替换后文字;
			dt.Rows.Add(dr);
		}
		/// <summary>
		/// Writes the target file name on the first line of bgcjx.txt, then one "old=new" line per
		/// row, using the system default encoding. It runs ExportOffice.exe with argument "1" and
		/// waits for it to exit. If cjxbg.txt then exists, its first line is read and the file
		/// deleted; "OK" means success, and any other text is shown to the user.
		/// </summary>
		internal static void OutToWord(string strFileName, System.Data.DataTable dt)
		{
			// 生成临时文件
			string strPath = brareria.Utility.SoftPath + "\\";
			FileStream fs = new FileStream(strPath + "bgcjx.txt", FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			StreamWriter w = new StreamWriter(fs, System.Text.Encoding.Default);
			w.WriteLine(strFileName);
			foreach(DataRow dr in dt.Rows)
			{
				w.WriteLine(dr["原文字"] + "=" + dr["替换后文字"]);
			}
			w.Flush();
			w.Close();
			fs.Close();
			Process p = new Process();
			p.StartInfo.FileName = strPath + "ExportOffice.exe";
			p.StartInfo.Arguments = "1";
			p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			p.Start();
			// Blocks the calling thread until the external program exits, so the result file is
			// read only after it has been written.
			p.WaitForExit();
			string strRead = null;
			string strFile = strPath + "cjxbg.txt";
			if(System.IO.File.Exists(strFile))
			{
				fs = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.None);
				StreamReader r = new StreamReader(fs, System.Text.Encoding.Default);
				strRead = r.ReadLine();
				if(strRead.Equals("OK"))
				{
					strRead = null;
				}
				r.Close();
				fs.Close();
				System.IO.File.Delete(strFile);
			}
			if(strRead != null)
			{
				MessageBox.Show (Form.ActiveForm, strRead, "提示");
			}
		}
		
		/// <summary>
		/// Requires the template, asks for a target name and deletes any existing file there. It
		/// copies the template, hands the table to OutToWord and then closes the dialog.
		/// </summary>
		private void btnExportWord_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(System.IO.File.Exists(m_strFromFileName) == false)
				{
					MessageBox.Show(this, string.Format("文件“{0}”不存在，不能生成“编制说明”!",m_strFromFileName));
					return;
				}

				string strFileName = "";
				this.saveFileDialog_Out.FileName = GetDefaultFileName();
				if(this.saveFileDialog_Out.ShowDialog(this) == DialogResult.OK)
				{
					strFileName = this.saveFileDialog_Out.FileName;
				}
				// Cancelling the save dialog leaves the name empty, which ends the export here.
				if(strFileName.Length == 0)
				{
					return;
				}
				if(System.IO.File.Exists(strFileName))
				{
					try
					{
						System.IO.File.Delete(strFileName);
					}
					catch
					{
						MessageBox.Show(this, string.Format("文件“{0}”已经存在，在删除时出错!",strFileName));
						return;
					}
				}
				try
				{
					// A failed copy is ignored, and OutToWord still runs with the chosen file
					// name.
					System.IO.File.Copy(m_strFromFileName, strFileName, true);
				}
				catch
				{
				}
				OutToWord(strFileName, m_dtTable);
				this.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Builds the default file name as 工程名称_编制人_编制说明.doc. For example, 工程名称 "A/B 1" and 编制人
		/// "Li" give "A_B_1_Li_编制说明.doc". Any query failure keeps the generic name.
		/// </summary>
		private string GetDefaultFileName()
		{
			string strSql = string.Format("Select [工程名称],[设计负责人],[编制人]  From 单项工程基本信息表 Where [单项工程ID]={0}", this.m_objExportDesc.ProjID);
			string strFileName = "单项工程相关Word文档_编制说明.doc";
			try
			{
				System.Data.OleDb.OleDbCommand cmd = new OleDbCommand (strSql, this.m_objExportDesc.ActiveConnect);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if(dr.Read())
				{
					strFileName = dr.GetString(0).ToString() + "_" + dr.GetString(2).ToString() + "_编制说明.doc";
					// The space and the characters Windows forbids in file names each become an
					// underscore.
					strFileName = strFileName.Replace(" ", "_");
					strFileName = strFileName.Replace("/", "_");
					strFileName = strFileName.Replace("\\", "_");
					strFileName = strFileName.Replace("\"", "_");
					strFileName = strFileName.Replace(":", "_");
					strFileName = strFileName.Replace(">", "_");
					strFileName = strFileName.Replace("<", "_");
					strFileName = strFileName.Replace("|", "_");
					strFileName = strFileName.Replace("?", "_");
					strFileName = strFileName.Replace("*", "_");
				}
				dr.Close();
			}
			catch
			{
			}
			return strFileName;
		}
		/// <summary>
		/// Runs Word's Find.ExecuteOld with these arguments in order: find text, five match flags
		/// off, Forward true, Wrap 1 (continue), Format off, the replacement text, and Replace 2,
		/// which is Word's value for replace all. Errors are swallowed.
		/// </summary>
		internal static void ReplaceDocText(string strOldValue, string strNewValue, Word.Application appWord)
		{
			try
			{
				object strOld = strOldValue;
				object strNew = strNewValue;
				object intConst = 0;
				object intConst1 = 1;
				object replaceOne = 2;
				appWord.Selection.Find.ExecuteOld(ref strOld, ref intConst,
					ref intConst, ref intConst, ref intConst, ref intConst, ref intConst1, ref intConst1, ref intConst,
					ref strNew, ref replaceOne );
			}
			catch
			{
			}
		}

				
		/// <summary>
		/// Writes project values into rows by internal key. lngProID stays -1 unless the first
		/// query reads a row, and the project-level queries run only after such a read. An
		/// exception inside a block, such as a DBNull string, skips the rest of that block.
		/// </summary>
		private void DefaultValue()
		{
			string			strSql;

			long lngProID = -1;
			// Both the print date key and the print time key receive the long date string.
			SetDefaultValue("打印日期",System.DateTime.Now.ToLongDateString());
			SetDefaultValue("打印时间",System.DateTime.Now.ToLongDateString());

			OleDbCommand	ObjCmd;
			OleDbDataReader	ObjDR;

			strSql = string.Format("Select [项目ID],[工程名称],[审核人],[审核人概预算证号],[编制人],[编制人概预算证号],[设计负责人] ,[工程编号],[设计编号],[编制日期] From 单项工程基本信息表 Where [单项工程ID]={0}",this.m_objExportDesc.ProjID);
			try
			{
				ObjCmd = new OleDbCommand(strSql,this.m_objExportDesc.ActiveConnect);
				ObjDR = ObjCmd.ExecuteReader();
				if(ObjDR.Read())
				{
					lngProID = long.Parse(ObjDR.GetInt32(0).ToString());
					SetDefaultValue("工程名称",ObjDR.GetString(1));
					SetDefaultValue("审核人01",ObjDR.GetString(2));
					SetDefaultValue("审核人证书01",ObjDR.GetString(3));
					SetDefaultValue("编制人01",ObjDR.GetString(4));
					SetDefaultValue("编制人证书01",ObjDR.GetString(5));
					SetDefaultValue("设计负责人",ObjDR.GetString(6));
					SetDefaultValue("工程编号",ObjDR.GetString(7));
					SetDefaultValue("设计编号",ObjDR.GetString(8));
					SetDefaultValue("编制时间",ObjDR.GetDateTime(9).ToLongDateString());
				}
				ObjDR.Close();
			}
			catch
			{
			}

			if(lngProID != -1)
			{
				strSql = string.Format("Select [建设项目名称],[设计单位],[建设单位],[编制单位] From 工程项目信息表 Where [项目ID]={0}",lngProID);
				try
				{
					ObjCmd = new OleDbCommand(strSql,this.m_objExportDesc.ActiveConnect);
					ObjDR = ObjCmd.ExecuteReader();
					if(ObjDR.Read())
					{
						SetDefaultValue("项目名称",ObjDR.GetString(0));
						SetDefaultValue("设计单位",ObjDR.GetString(1));
						SetDefaultValue("建设单位",ObjDR.GetString(2));
						// The construction unit value is written under two different keys.
						SetDefaultValue("工程建设单位",ObjDR.GetString(2));
						SetDefaultValue("单位名称",ObjDR.GetString(3));
					}
					ObjDR.Close();
				}
				catch
				{
				}

				strSql = string.Format("Select [建设阶段],[设计阶段] From 单项工程工程控制信息表 Where [单项工程ID]={0}",this.m_objExportDesc.ProjID);
				try
				{
					ObjCmd = new OleDbCommand(strSql,this.m_objExportDesc.ActiveConnect);
					ObjDR = ObjCmd.ExecuteReader();
					if(ObjDR.Read())
					{
						// Maps the construction stage and design stage codes to a label. For
						// example, (1,2) gives 技术设计, (2,3) gives 三阶段施工图, 3 gives 合同实施, and any
						// other first code gives 竣工验收资料.
						string	Str = "一阶段设计";

						if(ObjDR.GetInt32(0) == 1)
						{
							Str = "初步设计";
							if(ObjDR.GetInt32(1) == 2)
							{
								Str = "技术设计";
							}
						}
						else if(ObjDR.GetInt32(0) == 2)
						{
							Str = "一阶段设计";
							if(ObjDR.GetInt32(1) == 2)
							{
								Str = "二阶段施工图";
							}
							else if(ObjDR.GetInt32(1) == 3)
							{
								Str = "三阶段施工图";
							}
						}
						else if(ObjDR.GetInt32(0) == 3)
						{
							Str = "合同实施";
						}
						else
						{
							Str = "竣工验收资料";
						}
						SetDefaultValue("设计阶段",Str);
					}
					ObjDR.Close();
				}
				catch
				{
				}

				strSql = string.Format("Select A.[合价] FROM 单项工程表五甲数据项 A,单项工程表五费用列表 B Where B.[ID]=A.[费用ID] and B.[费用名称]='勘察设计费' and A.[单项工程ID]={0}",this.m_objExportDesc.ProjID);
				try
				{
					ObjCmd = new OleDbCommand(strSql,this.m_objExportDesc.ActiveConnect);
					ObjDR = ObjCmd.ExecuteReader();
					if(ObjDR.Read())
					{
						// The "0" prefix lets an empty or DBNull value parse as zero. For example,
						// 12345.6 becomes "012345.6", which is formatted as "12,345.60".
						SetDefaultValue("勘察设计费",decimal.Parse("0" + ObjDR.GetValue(0).ToString()).ToString("#,##0.00"));
					}
					ObjDR.Close();
				}
				catch
				{
				}
				strSql = string.Format("Select A.[人民币总价] FROM 单项工程表一数据项 A,单项工程表一费用列表 B Where B.[ID]=A.[费用ID] and B.[费用名称]='总计' and A.[单项工程ID]={0}",this.m_objExportDesc.ProjID);
				try
				{
					ObjCmd = new OleDbCommand(strSql,this.m_objExportDesc.ActiveConnect);
					ObjDR = ObjCmd.ExecuteReader();
					if(ObjDR.Read())
					{
						SetDefaultValue("工程总投资",decimal.Parse("0" + ObjDR.GetValue(0).ToString()).ToString("#,##0.00"));
					}
					ObjDR.Close();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Overwrites 替换后文字 in every row whose 内部编号 equals strName. A missing key changes nothing,
		/// and an empty key returns at once.
		/// </summary>
		private void SetDefaultValue(string strName, string strDefaultValue)
		{
			if(strName.Length == 0) return;
			foreach(DataRow dr in m_dtTable.Rows)
			{
				if(dr["内部编号"].ToString().Equals(strName))
				{
					dr["替换后文字"] = strDefaultValue;
				}
			}
		}

	}
}
