/*
 * Builds a tabbed editor for a project template's table-two to table-five information, reusing the
 * single-project control pages. On load it first puts the template's control values into
 * GlobalVariant.g_variantTmp. It then creates each page, and each page reads its own data from the
 * database. Pages that fail to load are reported and left out. Saving asks every loaded page to
 * write itself and stops at the first failure. On closing, the user is asked to save if any page
 * reports changes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using brareria.VelvaFen;
using NorvaNia;

namespace brareria.ProjGuid
{
	/// <summary>
	/// 编辑一个工程模板（工程向导）的控制信息：表二、表三、表四、表五信息页，与单项工程的控制
	/// 信息页相同。调用者已将 GlobalVariant.m_nCurrentSPID 设为模板ID、g_activeCn 设为系统库连接，
	/// 并在 g_variantTmp 中放好模板的变量，库ID等由模板的工程控制信息加入；页在系统工具页
	/// （g_bSPPage 为 false）时按 信息ID 读写系统库中该模板的行。
	/// </summary>
	public partial class ProjTempEditForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only pages that loaded without error are kept here; IsModified and SaveData both walk
		/// this list.
		/// </summary>
		private ArrayList m_pages = new ArrayList();

		public ProjTempEditForm()
		{
			InitializeComponent();
		}

		private void ProjTempEditForm_Load(object sender, System.EventArgs e)
		{
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;
			// Must run before the pages are created, because they take their library IDs and
			// similar values from g_variantTmp.
			AddControlVariants();
			AddPage("表二信息", typeof(TabControl_Table2Info));
			AddPage("表三信息", typeof(TabControl_Table3Info));
			AddPage("表四信息", typeof(TabControl_Table4Info));
			AddPage("表五信息", typeof(TabControl_Table5Info));
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				buttonSave.Enabled = false;
			}
			ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// 模板的 单项工程工程控制信息表、单项工程总体取费信息表 行放入 g_variantTmp，与单项工程装入时
		/// （ProjectVariantReader）由这两个表放入的变量相同：各页按其中的库ID等取数
		/// </summary>
		private void AddControlVariants()
		{
			int nSPID = GlobalVariant.m_nCurrentSPID;
			DataRow row = TemplateRow("单项工程总体取费信息表");
			if (row != null)
				GlobalVariant.g_variantTmp.Add("人工单价计取要求", row["人工单价计取要求"], DataType.EnumInListBox, nSPID);
			row = TemplateRow("单项工程工程控制信息表");
			// Without a control-information row, the library IDs and flags are not added, though
			// 人工单价计取要求 may already have been.
			if (row == null)
				return;
			foreach (string strName in new string[] { "定额库ID", "材料库ID", "设备库ID", "机械库ID", "费率库ID", "工程类别", "工程性质", "建设阶段", "设计阶段", "施工资质", "工程归类码" })
				GlobalVariant.g_variantTmp.Add(strName, row[strName], DataType.EnumInListBox, nSPID);
			GlobalVariant.g_variantTmp.Add("定额库名称", row["定额库名称"].ToString(), DataType.RationControl, nSPID);
			GlobalVariant.g_variantTmp.Add("成建制普工参与施工", row["成建制普工"], DataType.Boolean, nSPID);
			GlobalVariant.g_variantTmp.Add("引进工程", row["引进工程"], DataType.Boolean, nSPID);
			GlobalVariant.g_variantTmp.Add("成建制普工参与比例", row["成建制普工参与比例"], DataType.Decimal, nSPID);
		}

		/// <summary>
		/// 模板在控制信息表 strTable 中的一行，没有时为 null
		/// </summary>
		private DataRow TemplateRow(string strTable)
		{
			// The table name is spliced into the SQL inside brackets, and callers in this class
			// pass only fixed names. The subquery selects the template's 信息ID for that table.
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From [" + strTable + "] Where 信息ID In (Select 信息ID From 系统控制表格名称表 Where 向导ID = ? And 表格名称 = ?)");
			da.SelectCommand.Parameters.AddWithValue("@向导ID", GlobalVariant.m_nCurrentSPID);
			da.SelectCommand.Parameters.AddWithValue("@表格名称", strTable);
			DataTable dt = new DataTable();
			da.Fill(dt);
			// No matching row and more than one matching row both give null.
			return dt.Rows.Count == 1 ? dt.Rows[0] : null;
		}

		/// <summary>
		/// 建立一页并从系统库读入模板的数据；不能建立的页给出出错信息，不加入
		/// </summary>
		private void AddPage(string strTitle, Type pageType)
		{
			try
			{
				panelBaseControl page = (panelBaseControl)Activator.CreateInstance(pageType);
				page.GetFromDatabase();
				page.GetTmpVariantList();
				page.Dock = DockStyle.Fill;
				TabPage tabPage = new TabPage(strTitle);
				tabPage.Controls.Add(page);
				tabControl1.TabPages.Add(tabPage);
				m_pages.Add(page);
			}
			catch (Exception ex)
			{
				// Activator.CreateInstance wraps a constructor's exception in
				// TargetInvocationException, so the inner message is shown when there is one.
				Exception inner = ex.InnerException != null ? ex.InnerException : ex;
				CommonForm.ShowExceptionInfoForm("装入模板" + strTitle + "出错！", inner.Message);
			}
		}

		private bool IsModified()
		{
			foreach (panelBaseControl page in m_pages)
			{
				if (page.IsModified)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 各页分别写入系统库，一页出错即停止（出错信息由页给出）
		/// </summary>
		private bool SaveData()
		{
			foreach (panelBaseControl page in m_pages)
			{
				// No transaction spans the pages, so pages saved before a failing one stay
				// written.
				if (!page.UpdateDatabase())
					return false;
			}
			return true;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ProjTempEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Read-only users, and forms with no changed page, close without a prompt.
			if (ResExt.ReadOnlyFormAndControls.ReadOnlyUser || !IsModified())
				return;
			DialogResult result = MessageBox.Show(this, "模板数据有修改,保存吗?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Cancel, or Yes followed by a failed save, keeps the form open; No discards the
			// edits.
			if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
				e.Cancel = true;
		}
	}
}
