/*
 * Shows and edits the rows of 单项工程表六数据项 that belong to the current single project
 * (GlobalVariant.m_nCurrentSPID), in a DevExpress grid bound to m_dataset. The constructor sets
 * column defaults, loads the rows through an OleDb adapter and restores the saved grid layout.
 * AddDataToTable appends a row copied from a caller's row and opens its 数量 cell for input, and
 * editing 数量 or 单价 recomputes 合价 on that row. UpdateDatabase writes pending changes and calls
 * TableTreatCls inside one transaction, and calls AcceptChanges only after the commit. Dispose
 * saves the layout under the same key the constructor reads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace brareria
{
	/// <summary>
	/// 小型数量
	/// </summary>
	public partial class Panel_Tab6Info : panelBaseControl
	{
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_Del;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col编号;
        private DevExpress.XtraGrid.Columns.GridColumn col小型建筑物名称;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraGrid.Columns.GridColumn col数量;
        private DevExpress.XtraGrid.Columns.GridColumn col单价;
        private DevExpress.XtraGrid.Columns.GridColumn col合价;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Typed dataset whose 单项工程表六数据项 table is the grid's data and the source of every save and
        /// modification check.
        /// </summary>
        private brareria.ZennoTo.Tab6Dataset m_dataset;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
		private System.ComponentModel.IContainer components = null;

		public Panel_Tab6Info()
		{
            InitializeComponent();

            // With a step of -1, each row added locally takes an ID one below the previous one,
            // and the save treats ID as the auto-increment key.
            m_dataset.单项工程表六数据项.IDColumn.AutoIncrementStep = -1;
            // Gives every non-auto-increment column a default, so new rows belong to the current
            // project and start with "" or 0 instead of DBNull.
            foreach (DataColumn col in m_dataset.单项工程表六数据项.Columns)
            {
                if (col.AutoIncrement)
                {
                    continue;
                }
                if (col == m_dataset.单项工程表六数据项.单项工程IDColumn)
                {
                    col.DefaultValue = GlobalVariant.m_nCurrentSPID;
                    continue;
                }

                if (col.DataType == typeof(string))
                {
                    col.DefaultValue = "";
                }
                else
                {
                    col.DefaultValue = 0;
                }
            }

            // Only the current project's rows are loaded, matching the default 单项工程ID given to new
            // rows.
            string strSQL = string.Format("Select * From 单项工程表六数据项 Where 单项工程ID = {0}", GlobalVariant.m_nCurrentSPID);
            System.Data.OleDb.OleDbDataAdapter adapter = NorvaNia.Tool.GetProjectDataAdapter(strSQL);
            adapter.Fill(m_dataset.单项工程表六数据项);

            col合价.StyleName = "自定义";
            // The style is registered before BackColor is set, but the same object is registered,
            // so 合价 cells still get the read-only background that marks them as computed.
            DevExpress.Utils.ViewStyle style = new ViewStyle();
            gridControl1.Styles.Add(col合价.StyleName, style);
            style.BackColor = Utility.m_corlorReadOnlyBK;

            bModified = false;
            ResetButtonState();

            // The key "小型建筑工程表六" must match the one used in Dispose for the layout to round-trip.
            brareria.ZennoTo.Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView1, "小型建筑工程表六");
            Utility.ResetDefaultHelp();
		}
        public override void ResetButtonState()
        {
            // Read-only mode only turns editing off and never turns it back on, while both buttons
            // follow the flag either way.
            if (GlobalVariant.m_bReadOnly)
            {
                this.gridView1.OptionsBehavior.Editable = false;
                this.gridView1.OptionsView.ShowNewItemRow = false;
            }
            this.button_Del.Enabled = this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
        }

		// 清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
                // The layout is saved while gridView1 is still alive, before gridControl1 is
                // disposed.
                brareria.ZennoTo.Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView1, "小型建筑工程表六");
                this.gridControl1.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public override bool AddDataToTable(DataRow row)
        {
            bool updating = false;
            try
            {
                gridView1.BeginUpdate();
                updating = true;
                // Sorting and filters are cleared so the appended row is visible and is not placed
                // by a sort order.
                gridView1.ClearSorting();
                gridView1.ClearColumnsFilter();
                gridView1.CloseEditor();
                Panel_Tab3AInfo.CheckAddDataToTable(gridView1);

                DataRow newrow = m_dataset.单项工程表六数据项.NewRow();
                DataView dataView = gridView1.DataSource as DataView;
                newrow["编号"] = row["编号"];
                // The source row's 名称 maps to 小型建筑物名称, and 数量 keeps its default 0 for the user to
                // enter.
                newrow["小型建筑物名称"] = row["名称"];
                newrow["单位"] = row["单位"];
                newrow["单价"] = row["单价"];
                newrow["备注"] = row["备注"];
                m_dataset.单项工程表六数据项.Rows.Add(newrow);

                // Fallback is the last row: with 6 rows after the add, the handle is 5, unless the
                // loop below finds the new row's actual handle.
                int focusedrow = dataView.Count - 1;
                int n = gridView1.RowCount;
                for (int i = 0; i < n; ++i)
                {
                    if (gridView1.GetDataRow(i) == newrow)
                    {
                        focusedrow = i;
                        break;
                    }
                }

                gridView1.FocusedRowHandle = focusedrow;
                gridView1.FocusedColumn = this.col数量;
                // Cleared before EndUpdate so the catch block never ends the update a second time.
                updating = false;
                gridView1.EndUpdate();
                gridControl1.Focus();

                gridView1.MakeRowVisible(focusedrow, true);
                gridView1.ShowEditor();
            }
            catch (Exception ee)
            {
                // Balances BeginUpdate only when the failure happened inside the update block.
                if (updating)
                {
                    gridView1.EndUpdate();
                }
                System.Windows.Forms.MessageBox.Show(ee.Message);
                return false;
            }
            return true;
        }

		private void button_Save_Click(object sender, System.EventArgs e)
		{
            SaveData();
		}
        public override bool SaveData()
        {
            return UpdateDatabase();
        }

        public override bool UpdateDatabase()
		{
            // The button stays disabled for the whole save and is re-enabled in the finally block,
            // whatever the outcome.
            button_Save.Enabled = false;
            // Pending cell and row edits must be pushed into the DataTable before the modification
            // check, or the last typed value would not be saved.
            EndAllEditor();

            bool beginupdated = false;
            System.Data.OleDb.OleDbTransaction trans = null;
            try
            {
                using (new WaitCursor(FindForm()))
                {
                    if (Utility.IsDataTableModified(m_dataset.单项工程表六数据项))
                    {
                        beginupdated = true;
                        gridControl1.BeginUpdate();
                        trans = NorvaNia.Tool.ConnectionProject.BeginTransaction();

                        // Builds and runs commands for the table's changed rows inside the
                        // transaction, using ID as the auto-increment primary key.
                        LANBERIO.OleDbCommandGenerator cg = new LANBERIO.OleDbCommandGenerator(m_dataset.单项工程表六数据项);
                        cg.AutoIncField = "ID";
                        cg.SetAutoIncFieldAsPKField();
                        cg.Execute(trans, true, false, false);

                        brareria.LantaNor.TableTreatCls tabletreatcls = new brareria.LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);
                        tabletreatcls.m_trans = trans;
                        tabletreatcls.UpdateSingleTable(TREEITEMDATA._小型建筑工程表六_);

                        // When this setting is on, the 建设项目总表 table is also updated in the same
                        // transaction.
                        bool 自动全部生成 = Utility.自动全部生成;
                        if (自动全部生成)
                        {
                            tabletreatcls.UpdateSingleTable(TREEITEMDATA._建设项目总表_);
                        }

                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    // Rolls back both the row writes and the TableTreatCls updates together.
                    trans.Rollback();
                }
                // AcceptChanges is skipped on this path, so the rows keep their changed state and
                // the next save sends them again.
                CommonForm.ShowExceptionInfoForm(45, "表六数据保存处理出错！", ex.Message);
                return false;
            }
            finally
            {
                if (beginupdated)
                {
                    gridControl1.EndUpdate();
                }
                button_Save.Enabled = true;
            }

            // Reached also when nothing was modified, in which case it leaves the table unchanged.
            m_dataset.单项工程表六数据项.AcceptChanges();
            bModified = false;
            return true;
		}

		private void button_Undo_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Deletes the selected grid rows after the user confirms.
                int[] rows = gridView1.GetSelectedRows();
                if (rows == null)
                {
                    return;
                }

                String strconfirm = "确定删除选中的数据吗?";
                if (DialogResult.OK != AskForDeleteItem(strconfirm))
                {
                    return; 
                }

                gridView1.BeginUpdate();

                // The DataRows are gathered before any deletion, because deleting rows shifts the
                // grid's row handles.
                ArrayList dataarray = new ArrayList(rows.Length);
                foreach (int rowhandle in rows)
                {
                    DataRow row = gridView1.GetDataRow(rowhandle);
                    if (row == null)
                    {
                        continue;
                    }
                    dataarray.Add(row);
                }

                foreach (DataRow row in dataarray)
                {
                    // Deleted rows stay in the table as Deleted until UpdateDatabase writes them
                    // out.
                    row.Delete();
                }
                gridView1.EndUpdate();
			}
			catch(System.Exception ee)
			{
				System.Windows.Forms.MessageBox.Show(ee.Message);
			}
		}

        private void EndAllEditor()
        {
            try
            {
                gridView1.CloseEditor();
                CurrencyManager cm = (CurrencyManager)(this.BindingContext[m_dataset.单项工程表六数据项]);
                // Reassigning the position makes the CurrencyManager end the current row edit, and
                // any failure here is ignored.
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
                // Cleared first so that IsModified stays false if the check throws.
                IsModified = false;

                EndAllEditor();

                IsModified = Utility.IsDataTableModified(m_dataset.单项工程表六数据项);
            }
            catch
            {
            }
        }
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            // Only changes to 数量 or 单价 recompute the row, so a direct edit of 合价 is not
            // recalculated.
            if (e.Column == col单价 || e.Column == col数量)
            {
                DataRow row = gridView1.GetDataRow(e.RowHandle);
                if (row == null)
                {
                    return;
                }
                // BeginEdit and EndEdit group the rounding of 数量 and 单价 to two places and the new
                // 合价 into one row edit.
                row.BeginEdit();
                row["数量"] = GARLETORMath.Round(row["数量"], 2);
                row["单价"] = GARLETORMath.Round(row["单价"], 2);
                row["合价"] = GARLETORMath.Round(row["数量"], row["单价"], 2);
                row.EndEdit();
            }
        }
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Null and DBNull cells are skipped, which keeps Convert.ToDecimal from throwing.
            if (e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            if (e.Column == col单价 || e.Column == col数量)
            {
                // A value of 0 or -1.5 gets a green background and 0.01 draws normally; because
                // Handled is set, the text must be drawn here.
                if (Convert.ToDecimal(e.CellValue) <= 0)
                {
                    e.Handled = true;
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                }
            }
        }
        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
        {
            // Sets the IME mode for the calculator editor each time it gets focus.
            Utility.SetControlImeMode(sender);
        }
    }
}
