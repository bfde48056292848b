/*
 * Edits the instrument quantity rows (仪器仪表数量表) of the current single project in a grid. Rows are
 * loaded on Load, added from a rate row by AddDataToTable, and deleted from the selection. Totals
 * are recomputed whenever a quantity or price cell changes. UpdateDatabase saves everything in one
 * transaction: it first pushes changed or deleted flagged rows back into 仪器仪表数量初始表, then writes
 * the table and regenerates the dependent display tables. When checkBoxLock is unchecked, moving
 * between rows looks up the row's rate section and raises the two navigation events. Save and
 * delete force the lock on so this lookup stays off while they run.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NorvaNia;
using System.Data.OleDb;

namespace brareria
{
	/// <summary>
	/// Panel_TabApparatusInfo 的摘要说明。
	/// </summary>
	public partial class Panel_TabApparatusInfo 
		: panelBaseControl
	{
		DevExpress.XtraGrid.GridControl gridControl_Apparatus;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_Apparatus;
		private DevExpress.XtraGrid.Columns.GridColumn col部标编码;
		private DevExpress.XtraGrid.Columns.GridColumn col仪器仪表名称;
		private DevExpress.XtraGrid.Columns.GridColumn col定额编号;
		private DevExpress.XtraGrid.Columns.GridColumn col定额名称;
		private DevExpress.XtraGrid.Columns.GridColumn col定额数量;
		private DevExpress.XtraGrid.Columns.GridColumn col单位;
		private DevExpress.XtraGrid.Columns.GridColumn col计算数量;
		private DevExpress.XtraGrid.Columns.GridColumn col总数量;
		private DevExpress.XtraGrid.Columns.GridColumn col单价;
		private DevExpress.XtraGrid.Columns.GridColumn col合价;
		private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn col标志;
		private System.Windows.Forms.CheckBox checkBoxLock;
		private System.Windows.Forms.Button button_Del;
		private System.Windows.Forms.Button button_Save;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
		private System.Windows.Forms.ImageList imageList1;

		#region OnIdentityIndexChanged
		public delegate void IdentityIndexChanged(object sender, GARLETORIdentityChangedArgs e);
		/// <summary>
		/// Backing delegate for OnIdentityIndexChanged. Add and remove lock on the panel instance,
		/// as the book-node event below does.
		/// </summary>
		IdentityIndexChanged m_identityIndexChanged;
		public event IdentityIndexChanged OnIdentityIndexChanged
		{
			add
			{
				lock(this)
				{
					m_identityIndexChanged += value;
				}
			}
			remove
			{
				lock(this)
				{
					m_identityIndexChanged -= value;
				}
			}
		}
		#endregion 

		#region OnBookNoduleIndexChanged
		public delegate void BookNoduleIndexChanged(object sender, GARLETORBookNoduleIDChangedArgs e);
		BookNoduleIndexChanged m_bookNoduleIndexChanged;
		public event BookNoduleIndexChanged OnBookNoduleIndexChanged
		{
			add
			{
				lock(this)
				{
					m_bookNoduleIndexChanged += value;
				}
			}
			remove
			{
				lock(this)
				{
					m_bookNoduleIndexChanged -= value;
				}
			}
		}
		#endregion 

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The single working table for this panel. Load, add, delete, check and save all operate
		/// on its 仪器仪表数量表.
		/// </summary>
		brareria.ZennoTo.TabApparatusDataset m_dataset;

		public Panel_TabApparatusInfo()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			ResetButtonState();
			m_dataset.仪器仪表数量表.IDColumn.AutoIncrementStep = -1;//递减识别
			// Defaults are applied so new rows never hold DBNull: 标志 gets 0, the project ID gets
			// the current project, other text columns get "", and other non-identity columns get
			// 0. This matters for code that converts cell values, such as the Convert.ToDecimal
			// call in CustomDrawCell.
			foreach(DataColumn dc in m_dataset.仪器仪表数量表.Columns)
			{
				switch(dc.ColumnName)
				{
					case "标志":
						dc.DefaultValue = 0;
						break;
					case "单项工程ID":
						dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
						break;
					default:
					if(dc.DataType == typeof(string))
					{
						dc.DefaultValue = "";
					}
					else if(!dc.AutoIncrement)
					{
						dc.DefaultValue = 0;
					}
						break;
				}
			}
			// Checked from the start, so no rate lookup runs on row focus until the user unchecks
			// it.
			checkBoxLock.Checked = true;
			brareria.ZennoTo.Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView_Apparatus,"表三乙仪器仪表");//还原视图
			Utility.CurrentHelp = "5-3";
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				gridView_Apparatus.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Apparatus_FocusedRowChanged);
				// Uses the same key as the restore call in the constructor, so the next panel
				// reopens with this layout.
				brareria.ZennoTo.Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView_Apparatus,"表三乙仪器仪表");//保存视图
				gridView_Apparatus.Dispose();
				gridControl_Apparatus.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override bool AddDataToTable(DataRow row)
		{
			// The handler is detached so that focusing the new row does not query the rate
			// database and raise the navigation events; it is reattached once the row is focused.
			gridView_Apparatus.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Apparatus_FocusedRowChanged);
			gridView_Apparatus.BeginUpdate();
			// Sorting and filters are cleared so the new row is visible in the view. The loop then
			// finds its row handle, and the last DataView position is used if the row is not
			// found.
			gridView_Apparatus.ClearSorting();
			gridView_Apparatus.ClearColumnsFilter();
			gridView_Apparatus.CloseEditor();
			Panel_Tab3AInfo.CheckAddDataToTable(gridView_Apparatus);
			DataRow dr = m_dataset.仪器仪表数量表.NewRow();
			// Fields are copied from the rate row, with the source's 机械名称 becoming 仪器仪表名称. 计算数量
			// keeps its default and gets focus with an open editor, so the user types it next.
			dr["定额编号"]   = row["定额编号"];
			dr["定额名称"]   = row["定额名称"];
			dr["部标编码"]  = row["部标编码"];
			dr["国标编码"]  = row["国标编码"];
			dr["仪器仪表名称"] = row["机械名称"];
			dr["规格型号"]  = row["规格型号"];
			dr["定额数量"]  = row["定额数量"];
			dr["单位"]    = row["单位"];
			dr["单价"]    = row["单价"];
			dr["备注"] = row["备注"];
			m_dataset.仪器仪表数量表.Rows.Add(dr);
			DataView dv = gridView_Apparatus.DataSource as DataView;
			int nIndex = dv.Count-1;
			for(int i=0,count = gridView_Apparatus.RowCount; i<count; ++i)
			{
				if(gridView_Apparatus.GetDataRow(i)==dr)
				{
					nIndex = i;
					break;
				}
			}
			gridView_Apparatus.FocusedRowHandle = nIndex;
			gridView_Apparatus.FocusedColumn = col计算数量;
			gridView_Apparatus.EndUpdate();
			gridControl_Apparatus.Focus();
			gridView_Apparatus.MakeRowVisible(nIndex,true);
			gridView_Apparatus.ShowEditor();
			gridView_Apparatus.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_Apparatus_FocusedRowChanged);
			return true;
		}

		public override void ResetButtonState()
		{
			this.gridView_Apparatus.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;
			button_Del.Enabled    =
				button_Save.Enabled   = !GlobalVariant.m_bReadOnly;
		}

		/// <summary>
		/// Closes the grid's active editor and reassigns the binding position of the table.
		/// CheckEdit and UpdateDatabase call this before testing for changes. Any exception here is
		/// ignored.
		/// </summary>
		void EndAllEditor()
		{
			try
			{
				gridView_Apparatus.CloseEditor();
				CurrencyManager cm = (CurrencyManager)BindingContext[m_dataset.仪器仪表数量表];
				cm.Position = cm.Position;
			}
			catch
			{
			}
		}

		public override bool UpdateDatabase()
		{
			bool bFlag = false;
			// The lock is forced on during the save, so row focus changes do not query the rate
			// database. It is restored in finally.
			bool bold   = checkBoxLock.Checked;
			checkBoxLock.Checked   = true;
			this.button_Save.Enabled = false;
			EndAllEditor();
			OleDbTransaction trans = null;
			try
			{
				using(new WaitCursor(this.FindForm()))
				{
					OleDbConnection conn = Tool.ConnectionProject;
					trans = conn.BeginTransaction();
					// If nothing changed, the empty transaction is still committed and IsModified
					// is cleared.
					if(Utility.IsDataTableModified(m_dataset.仪器仪表数量表))
					{
						gridView_Apparatus.BeginUpdate();
						bFlag = true;
						// This must run before the table is written, because it relies on each
						// row's RowState and original values to find the matching initial-table
						// rows.
						SetDataBackToMaterialIniTab(trans);
						LANBERIO.OleDbCommandGenerator cst = new LANBERIO.OleDbCommandGenerator(m_dataset.仪器仪表数量表);
						cst.AutoIncField = "ID";
						cst.SetAutoIncFieldAsPKField();

						cst.Execute(trans,true);
						gridView_Apparatus.EndUpdate();
						bFlag = false;

						// Any 备注 left NULL in the database is set to "" inside the same
						// transaction.
						OleDbCommand cmd = Tool.GetProjectCommand("Update 仪器仪表数量表 Set 备注='' Where 备注 Is Null");
						cmd.Transaction = trans;
						cmd.ExecuteNonQuery();

						// Regenerates the 仪器仪表表 display table inside the transaction. A failure
						// throws, which rolls back everything, including the initial-table
						// changes. Table 表三乙 is also fully regenerated when automatic generation
						// is on.
						brareria.LantaNor.TableTreatCls ctreat = new brareria.LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);
						ctreat.m_trans = trans;
						if(!ctreat.UpdateSingleTable(TREEITEMDATA.仪器仪表表))
						{
							throw new Exception("存显示表出错");
						}
						if(Utility.自动全部生成)
						{
							ctreat.TreatAllTable(TREEITEMDATA.表三乙);
						}
					}
					trans.Commit();
					IsModified = false;
				}
			}
			catch(Exception exc)
			{
				if(trans!=null)
				{
					try
					{
						trans.Rollback();
					}
					catch(Exception)
					{
					}
				}
				// bFlag is true only between BeginUpdate and its EndUpdate, so a failure in that
				// span still re-enables grid painting. Errors from the rollback itself are
				// ignored.
				if(bFlag)
				{
					gridView_Apparatus.EndUpdate();
				}
				CommonForm.ShowExceptionInfoForm(35,"仪器仪表表单更新数据处理出错！",exc.Message);
				return false;
			}
			finally
			{
				this.button_Save.Enabled = true;
				checkBoxLock.Checked   = bold;
			}
			return true;
		}

		private void button_Save_Click(object sender, System.EventArgs e)
		{
			this.SaveData();
		}

		public override bool SaveData()
		{
			return UpdateDatabase();
		}

		public override void CheckEdit()
		{
			try
			{
				this.EndAllEditor();
				IsModified = Utility.IsDataTableModified(m_dataset.仪器仪表数量表);
			}
			catch(Exception)
			{
			}
		}

		private void Panel_TabApparatusInfo_Load(object sender, System.EventArgs e)
		{
			try
			{
				col部标编码.StyleName =
					col标志.StyleName =
					col合价.StyleName   =
					col总数量.StyleName = "自定义";
				ViewStyle vs = new ViewStyle();
				gridControl_Apparatus.Styles.Add(col总数量.StyleName,vs);
				vs.BackColor = Utility.m_corlorReadOnlyBK;
				string ssql = string.Format("Select * From 仪器仪表数量表 Where 单项工程ID={0} Order By 标志",GlobalVariant.m_nCurrentSPID);
				OleDbDataAdapter dr = Tool.GetProjectDataAdapter(ssql);
				dr.Fill(m_dataset.仪器仪表数量表);
			}
			catch(Exception exc)
			{
				MessageBox.Show(this,exc.Message,"错误");
			}
		}

		/// <summary>
		/// For flagged rows (any 标志 value other than boolean false), the 定额编号 and 定额数量 cells are
		/// painted with the read-only background of the 自定义 style.
		/// </summary>
		private void gridView_Apparatus_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if(e.CellValue==null)return;
			if(e.Column == col定额编号 || e.Column == col定额数量)
			{
				DataRow row = gridView_Apparatus.GetDataRow(e.RowHandle);
				if(row!=null && !row["标志"].Equals(false))
				{
					e.Handled = true;
					e.Graphics.FillRectangle(gridControl_Apparatus.Styles[col总数量.StyleName].BackBrush,e.Bounds);
					e.Style.DrawString(e.Graphics,e.DisplayText,e.Bounds);
					return;
				}
			}
			// A 定额数量, 计算数量 or 单价 cell whose value is 0 or negative is filled green. For example, a
			// 单价 of 0 shows green.
			if(e.Column == col定额数量 || e.Column == col计算数量 || e.Column == col单价)
			{
				DataRow row = gridView_Apparatus.GetDataRow(e.RowHandle);
				if(row!=null)
				{
					decimal n = Convert.ToDecimal(row[e.Column.FieldName]);
					if(n<=0)
					{
						e.Handled = true;
						e.Graphics.FillRectangle(Brushes.Green,e.Bounds);
						e.Style.DrawString(e.Graphics,e.DisplayText,e.Bounds);
					}
				}
			}
		}

		private void gridView_Apparatus_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			DataRow row = this.gridView_Apparatus.GetDataRow(e.FocusedRowHandle);
			if(row==null || row["标志"].Equals(false))
			{
				// The same option bits are toggled in opposite directions: 544 is cleared and 128
				// set for unflagged rows, and the reverse for flagged ones. 定额数量 then copies the
				// options of 定额编号.
				col定额编号.Options  &= ~(ColumnOptions)544;
				col定额编号.Options  |= (ColumnOptions)128;
			}
			else
			{
				col定额编号.Options  |= (ColumnOptions)544;
				col定额编号.Options  &= ~(ColumnOptions)128;
			}
			col定额数量.Options = col定额编号.Options;
			if(row==null)return;
			// Looks up 小节ID for the row's 定额编号 in the current project's rate library. Both events
			// are raised only when an ID is found.
			if(!this.checkBoxLock.Checked)//按行
			{
				if(Tool.ConnectionRation.State != ConnectionState.Open)
				{
					Tool.OpenRationConnection();
				}
				OleDbCommand cmd = Tool.GetRationCommand(string.Format("SELECT 小节ID From 标准定额表 Where 定额编号 = ?  And 定额库ID = {0}", GlobalVariant.g_variantList.GetIntValue("定额库ID",GlobalVariant.m_nCurrentSPID)));
				cmd.Parameters.AddWithValue("@定额编号", row["定额编号"].ToString());
					object objID = cmd.ExecuteScalar();
				if(objID!=null && objID!=DBNull.Value)
				{
					m_bookNoduleIndexChanged(this, new GARLETORBookNoduleIDChangedArgs((int)objID));
					m_identityIndexChanged(this, new GARLETORIdentityChangedArgs(row["定额编号"].ToString()));
				}
			}
		}

		/// <summary>
		/// 总数量 is derived from 定额数量 and 计算数量 by GARLETORMath.Round with 3 as its last argument. 合价
		/// is then derived from 单价 and the new 总数量 with 2. This order makes 合价 follow the fresh
		/// total.
		/// </summary>
		private void gridView_Apparatus_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if(e.Value==null)return;
			if(e.Column == col计算数量 || e.Column == col单价 || e.Column == col定额数量)
			{
				DataRow row = gridView_Apparatus.GetDataRow(e.RowHandle);
				if(row == null)return;
				row.BeginEdit();
				row["总数量"] = GARLETORMath.Round(row["定额数量"],row["计算数量"],3);
				row["合价"] = GARLETORMath.Round(row["单价"],row["总数量"],2);
				row.EndEdit();
			}
		}

		private void button_Del_Click(object sender, System.EventArgs e)
		{
			bool nFlag =  checkBoxLock.Checked;
			try
			{
				this.checkBoxLock.Checked = true;
				// Rows are collected before any delete. Deleting while reading by handle would
				// shift the handles of the later selected rows, because deleted rows drop out of
				// the view.
				int[] selrows = gridView_Apparatus.GetSelectedRows();
				if(selrows==null)
				{
					return;
				}
				string spromte = "确定删除选中的仪器仪表数据吗?";
				if(DialogResult.OK != AskForDeleteItem(spromte))
				{
					return;
				}
				gridView_Apparatus.BeginUpdate();
				ArrayList rowsclone = new ArrayList(selrows.Length);
				foreach(int index in selrows)
				{
					DataRow row = gridView_Apparatus.GetDataRow(index);
					if(row!=null)
					{
						rowsclone.Add(row);
					}
				}
				foreach(DataRow row in rowsclone)
				{
					row.Delete();
				}
				gridView_Apparatus.EndUpdate();
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally
			{
				this.checkBoxLock.Checked = nFlag;
			}
		}

		private string GetCombinationString(StringCollection strs,DataRow row)
		{
			// Deleted rows have only their Original version, and modified rows are matched by
			// their values before editing. Added rows fall back to Current.
			DataRowVersion dv = DataRowVersion.Original;
			if(!row.HasVersion(DataRowVersion.Original))
			{
				dv = DataRowVersion.Current;
			}
			return Utility.GetCombinationString(strs,row,dv);
		}

		/// <summary>
		/// Loads the current project's flagged initial-table rows in the caller's transaction. It
		/// then mirrors each deleted flagged row and each modified row onto the initial rows
		/// matched by its original values, and writes those rows back without committing.
		/// </summary>
		private bool SetDataBackToMaterialIniTab(OleDbTransaction trans)
		{
			DataTable dtTem = new DataTable("TAB");
			OleDbDataAdapter da = new OleDbDataAdapter(
				"Select * From 仪器仪表数量初始表 Where 单项工程ID = "+GlobalVariant.m_nCurrentSPID.ToString()+" And 标志 <> "+GlobalVariant.GetBoolString(false),
				Tool.ConnectionProject);
			da.SelectCommand.Transaction = trans;
			da.Fill(dtTem);
			StringCollection sc = new StringCollection();//扩展用
			sc.AddRange(Tool.GetStringArray(8));
			sc[0] = "仪器仪表名称";
			string orginstr;
			DataRow[] drsorgin;
			foreach(DataRow dr in m_dataset.仪器仪表数量表.Rows)
			{
				// Unchanged and added rows never touch the initial table. A deleted row whose
				// original 标志 was false is also skipped.
				if(dr.RowState == DataRowState.Unchanged ||
					dr.RowState == DataRowState.Added ||
					!dr.HasVersion(DataRowVersion.Original))continue; 
				if(dr.RowState == DataRowState.Deleted &&
					!Convert.ToBoolean(dr["标志",DataRowVersion.Original]))continue;		//如果没有标记被删除，则继续
				orginstr = GetCombinationString(sc,dr);
				// The condition comes from the columns in sc, with the first one being 仪器仪表名称,
				// taken from the row's original values.
				drsorgin = dtTem.Select(orginstr,"",DataViewRowState.CurrentRows);
				if(dr.RowState == DataRowState.Deleted)
				{
					foreach(DataRow childdr in drsorgin)
					{
						childdr.Delete();
					}
				}
				else if(dr.RowState == DataRowState.Modified)
				{
					foreach(DataRow childdr in drsorgin)
					{
						childdr.BeginEdit();
						foreach(string s in sc)
						{
							childdr[s] = dr[s];
						}
						// After the copied values are applied, 合价 is recomputed from the child's
						// own 单价 and 总数量 with two as the last argument.
						childdr["合价"] = GARLETORMath.Round(childdr["单价"],childdr["总数量"],2);
						childdr.EndEdit();
					}
				}
			}
			{
				// Writes the initial-table deletes and edits inside the same transaction as the
				// main save.
				LANBERIO.OleDbCommandGenerator cst = new LANBERIO.OleDbCommandGenerator(dtTem,"仪器仪表数量初始表");
				cst.AutoIncField = "ID";
				cst.SetAutoIncFieldAsPKField();
				cst.Execute(trans,false);
				return true;
			}
		}

		private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode(sender);
		}
	}
}
