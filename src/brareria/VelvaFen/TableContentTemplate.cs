/*
 * Lists one owner's rows of 概预算表格编号 in a grid where 表格编号 and 是否打印 can be edited, and saves the
 * edits back. Derived classes choose the connection, the key column and an extra filter through
 * three virtual properties. The query matches the key column against GlobalVariant.m_nCurrentSPID.
 * The loaded table is kept in gysTable: GetFromDatabase replaces it, CheckEdit sets IsModified
 * from its row states, and UpdateDatabase writes the changed rows in one transaction and then
 * accepts them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 概预算表格列表模板：以表格网格显示 概预算表格编号 中当前单项工程（或模板）的表格，
	/// 可修改 是否打印 与 表格编号，保存时写回数据库。派生类给出连接、关键字段与过滤条件。
	/// </summary>
	public class TableContentTemplate : brareria.panelBaseControl
	{
		protected DevExpress.XtraGrid.GridControl gridControl1;
		protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col表格名称;
		private DevExpress.XtraGrid.Columns.GridColumn col表格编号;
		private DevExpress.XtraGrid.Columns.GridColumn col是否打印;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 表格列表（概预算表格编号中属于当前单项工程的行）
		/// </summary>
		protected DataTable gysTable = null;

		public TableContentTemplate()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The grid is disposed here explicitly, together with gysTable.
				this.gridControl1.Dispose();
				if(gysTable != null)
				{
					gysTable.Dispose();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col表格名称 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col表格编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col是否打印 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(4, 28);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												 this.repositoryItemTextEdit1});
			this.gridControl1.Size = new System.Drawing.Size(560, 300);
			this.gridControl1.TabIndex = 0;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col表格名称,
																							 this.col表格编号,
																							 this.col是否打印});
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			// 
			// col表格名称
			// 
			this.col表格名称.Caption = "表格名称";
			this.col表格名称.FieldName = "表格名称";
			this.col表格名称.Name = "col表格名称";
			this.col表格名称.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
			this.col表格名称.VisibleIndex = 0;
			this.col表格名称.Width = 300;
			// 
			// col表格编号
			// 
			this.col表格编号.Caption = "表格编号";
			this.col表格编号.ColumnEdit = this.repositoryItemTextEdit1;
			this.col表格编号.FieldName = "表格编号";
			this.col表格编号.Name = "col表格编号";
			this.col表格编号.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
			this.col表格编号.VisibleIndex = 1;
			this.col表格编号.Width = 150;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.Enter += new System.EventHandler(this.repositoryItemTextEdit1_Enter);
			// 
			// col是否打印
			// 
			this.col是否打印.Caption = "是否打印";
			this.col是否打印.FieldName = "是否打印";
			this.col是否打印.Name = "col是否打印";
			this.col是否打印.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(((DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FocusSelect) 
				| DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm)));
			this.col是否打印.VisibleIndex = 2;
			this.col是否打印.Width = 80;
			// 
			// TableContentTemplate
			// 
			this.Controls.Add(this.gridControl1);
			this.Name = "TableContentTemplate";
			this.Size = new System.Drawing.Size(568, 332);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 由派生类给出
		/// <summary>
		/// 表格列表所在的数据库连接
		/// </summary>
		protected virtual OleDbConnection CurrentConnection{get{return NorvaNia.Tool.ConnectionProject;}}

		/// <summary>
		/// 表格列表的关键字段（单项工程ID，或模板中的信息ID）
		/// </summary>
		protected virtual string CurrentFieldID{get{return "单项工程ID";}}

		/// <summary>
		/// 附加在查询条件后的过滤串（以 " And ..." 开头，或为空）
		/// </summary>
		protected virtual string Filter{get{return "";}}
		#endregion

		#region 数据库操作
		/// <summary>
		/// 按关键字段读取表格列表，并显示在表格中
		/// </summary>
		public override bool GetFromDatabase()
		{
			try
			{
				DataTable dt = new DataTable("概预算表格编号");
				// The ID and Filter are written straight into the SQL text. With Filter "" and
				// m_nCurrentSPID 5 the query becomes "... Where 单项工程ID = 5 Order By 表格ID". A
				// non-empty Filter must therefore start with " And".
				OleDbDataAdapter da = new OleDbDataAdapter(
					string.Format("Select * From 概预算表格编号 Where {0} = {1}{2} Order By 表格ID", CurrentFieldID, GlobalVariant.m_nCurrentSPID, Filter),
					CurrentConnection);
				da.Fill(dt);
				// Marking the loaded rows unchanged means only later grid edits count as
				// modifications.
				dt.AcceptChanges();

				this.gridControl1.DataSource = dt;
				// The old table is disposed only after the grid is bound to the new one. A failed
				// load keeps both the old table and the grid as they were.
				if(gysTable != null)
				{
					gysTable.Dispose();
				}
				gysTable = dt;
				bModified = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "错误");
				return false;
			}
			return true;
		}

		/// <summary>
		/// 结束表格中的编辑，使正在编辑的值写入 gysTable
		/// </summary>
		private void EndAllEditor()
		{
			try
			{
				// Any exception in this step is swallowed, so callers go on with whatever values
				// have reached gysTable.
				this.gridView1.CloseEditor();
				CurrencyManager cm = (CurrencyManager)this.BindingContext[gysTable];
				cm.Position = cm.Position;
			}
			catch
			{
			}
		}

		public override void CheckEdit()
		{
			try
			{
				// IsModified is reset first, so a missing table or a failure counts as unmodified.
				IsModified = false;
				if(gysTable != null)
				{
					EndAllEditor();
					// Editing must be ended first; otherwise a cell still being typed into would
					// not count as a change.
					IsModified = Utility.IsDataTableModified(gysTable);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 将修改过的表格行（是否打印、表格编号）写回数据库，以关键字段和表格ID定位
		/// </summary>
		public override bool UpdateDatabase()
		{
			if(gysTable == null)
			{
				// Nothing loaded means nothing to save, and that is reported as success.
				return true;
			}
			EndAllEditor();
			OleDbTransaction trans = null;
			try
			{
				trans = CurrentConnection.BeginTransaction();
				LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(gysTable, "概预算表格编号");
				// Rows are located by the key column plus 表格ID, so the two together must identify
				// a single row.
				gen.AddRangePK(CurrentFieldID, "表格ID");
				gen.Execute(trans, false);
				trans.Commit();
			}
			catch(Exception ex)
			{
				if(trans != null)
				{
					try
					{
						trans.Rollback();
					}
					catch
					{
					}
				}
				CommonForm.ShowExceptionInfoForm(20, "保存表格信息出错！", ex.Message);
				return false;
			}
			// Accepting only after the commit makes the next CheckEdit see no changes. On failure
			// the rows keep their changed state, so a retry writes them again.
			gysTable.AcceptChanges();
			bModified = false;
			return true;
		}
		#endregion

		private void repositoryItemTextEdit1_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode(sender);
		}
	}
}
