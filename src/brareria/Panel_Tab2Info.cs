/*
 * Shows the table-two fee rows for the current single project in an editable DevExpress grid and
 * saves edits back through one database transaction. DataTable2Reader loads the rows and builds
 * "TABLE2DATA", which becomes the grid's data source. On save, the reader is handed the open
 * transaction, each changed row's description is passed to it, and its writes run inside that
 * transaction. A second button keeps "水电蒸汽费表" on the ration and project connections, lets the user
 * edit its rows, and passes a total computed from 表三甲显示表 to the reader. Cell drawing can replace
 * "增项" names with names stored in the variant list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;
using LANBERIO;
using brareria.VelvaFen;
using brareria.LantaNor;
using brareria.ZennoTo;

namespace brareria
{
    /// <summary>
    /// Panel_Tab2Info 的摘要说明。
    /// </summary>
    public partial class Panel_Tab2Info : panelBaseControl
    {
        private System.Windows.Forms.Button button_Save;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSDZQF;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraGrid.Columns.GridColumn col依据和计算方法;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col技工费;
        private DevExpress.XtraGrid.Columns.GridColumn col普工费;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn col合计;

        /// <summary>
        /// Grid data source taken from the reader. AcceptChanges is called after load and after
        /// each save, so DataViewRowState.ModifiedCurrent holds only unsaved edits.
        /// </summary>
        private DataTable m_dt = null;
        /// <summary>
        /// Reader that loads the table data and writes it back; its m_trans is set only while a
        /// save runs.
        /// </summary>
        DataTable2Reader m_reader = null;
        /// <summary>
        /// Read once at construction from the "有增项一" variant; it switches on the name replacement
        /// in gridView1_CustomDrawCell.
        /// </summary>
        private bool m_bNeedCheck增项 = false;

        public Panel_Tab2Info()
        {
            InitializeComponent();

            // Read before the grid is filled, so the first paint of the grid already uses it.
            m_bNeedCheck增项 = GlobalVariant.g_variantList.GetBoolValue("有增项一", GlobalVariant.m_nCurrentSPID);
            col技工费.DisplayFormat.Format = col普工费.DisplayFormat.Format = col合计.DisplayFormat.Format = new NoShowZeroFormat();
            m_reader = new DataTable2Reader(GlobalVariant.m_nCurrentSPID, GlobalVariant.g_variantList);
            // The reader is prepared in one of two ways, depending on the standard-GYS flag,
            // before IniDataGrid asks it for "TABLE2DATA".
            m_reader.ReadData(1);
            if(!GlobalVariant.m_bStandardGYS)
            {
                m_reader.TreatTableData(false);
            }
            else
            {
                m_reader.GenerateIndexNO();
            }

            IniDataGrid();

            // Loading does not count as an edit, so the modified flag is cleared after the grid is
            // filled.
            this.IsModified = false;
            ResetButtonState();

            Utility.CurrentHelp = "5-5";
        }

        public override void ResetButtonState()
        {
            // Grid editing and the Save button both follow the global read-only flag.
            this.gridView1.OptionsBehavior.Editable = button_Save.Enabled = !GlobalVariant.m_bReadOnly;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Stores the user's grid layout under the group panel text. IniDataGrid restores
                // it with the same key.
                Tab3ARationTabPage.SaveGridViewLayoutToXml(gridView1,gridView1.GroupPanelText);
                this.gridControl1.Dispose();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void IniDataGrid()
        {
            Tab3ARationTabPage.RestoreGridViewLayoutFromXml(gridView1, gridView1.GroupPanelText);
            // The five columns share one named style. The read-only background colour is set on
            // the style object after it is added, so it applies to all five.
            this.col序号.StyleName = this.col费用名称.StyleName = this.col技工费.StyleName = this.col普工费.StyleName = this.col合计.StyleName = "自定义";
            DevExpress.Utils.ViewStyle style = new DevExpress.Utils.ViewStyle();
            this.gridControl1.Styles.Add(this.col合计.StyleName,style);
            style.BackColor = Utility.m_corlorReadOnlyBK;

            if(this.gridControl1.Styles.Contains("HeaderPanel"))
            {
                style = this.gridControl1.Styles["HeaderPanel"];
                style.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }

            m_dt = m_reader.GetDataTable("TABLE2DATA");
            // Marks every loaded row Unchanged, so later checks and saves see only what the user
            // edits.
            m_dt.AcceptChanges();
            this.gridControl1.DataSource = m_dt;

        }

        private void EndAllEditor()
        {
            try
            {
                this.gridView1.CloseEditor();
                // Closing the editor and setting the binding position again moves a value still
                // being typed into m_dt. Any failure is swallowed, so callers go on with whatever
                // the table holds.
                CurrencyManager cm = (CurrencyManager)this.BindingContext[m_dt];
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
                // Cleared first, so an exception in the steps below leaves the panel marked
                // unmodified.
                this.IsModified = false;
                EndAllEditor();
                this.IsModified = Utility.IsDataTableModified(m_dt);
            }
            catch
            {
            }
        }

        public override bool UpdateDatabase()
        {
            button_Save.Enabled = false;
            EndAllEditor();
            OleDbTransaction tran = null;
            try
            {
                // Only modified rows are picked. When there are none, the method returns true
                // without opening a transaction.
                DataView dv = new DataView(m_dt,"","",DataViewRowState.ModifiedCurrent);
                if(dv.Count > 0)
                {
                    using(new WaitCursor(this.FindForm()))
                    {
                        foreach(DataRowView drv in dv)
                        {
                            // Each changed row's fee name and basis text are given to the reader
                            // before it writes anything.
                            m_reader.TreatDescChanged((string)drv["费用名称"],(string)drv["依据和计算方法"]);
                        }

                        // The reader, and TableTreatCls below, write through this one transaction,
                        // so either all of the writes commit or the catch block rolls them all
                        // back.
                        tran = Tool.ConnectionProject.BeginTransaction();
                        m_reader.m_trans = tran;
                        // A false result from either write becomes an exception, so it goes
                        // through the same rollback and error form.
                        if(!m_reader.WriteDataTable() || !m_reader.WriteDiaplayData())
                        {
                            throw new Exception("出错!");
                        }

                        // Only in standard-GYS mode with automatic generation on, 表二 and then 表三甲
                        // are regenerated inside the same transaction.
                        if(GlobalVariant.m_bStandardGYS && Utility.自动全部生成)
                        {
                            LantaNor.TableTreatCls ttc = new TableTreatCls(GlobalVariant.m_nCurrentSPID);
                            ttc.m_trans = tran;

                            ttc.UpdateSingleTable(TREEITEMDATA.表二);
                            ttc.UpdateSingleTable(TREEITEMDATA.表三甲);
                        }
                        tran.Commit();
                    }
                }
                else
                {
                    return true;
                }
            }
            catch(Exception ex)
            {				
                if(tran != null)
                {
                    tran.Rollback();
                }
                CommonForm.ShowExceptionInfoForm((int)ERROCODE.UPDATETABLE2,"更新表二数据出错！",ex.Message);
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the reader never keeps a transaction that has
                // already been committed or rolled back.
                m_reader.m_trans = null;
                button_Save.Enabled = true;
            }

            try
            {
                this.gridControl1.BeginUpdate();
                int n = this.gridView1.FocusedRowHandle;
                // Done only after a commit, so the saved rows become Unchanged. The focused row
                // handle is kept across the call and set again afterwards.
                m_dt.AcceptChanges();
                this.gridView1.FocusedRowHandle = n;
            }
            finally
            {
                this.gridControl1.EndUpdate();
            }
            bModified = false;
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

        /// <summary>
        /// Creates "水电蒸汽费表" on the given connection when the schema lists no such table. With
        /// bIsRation set, it also fills dtSrc with that table's rows, ordered by 计费依据 and then
        /// 超始定额编号. The ration form has no 单项工程ID column and gets nine seed rows. The project form
        /// has that column and gets no rows.
        /// </summary>
        private void CreateSDZQFTable(OleDbConnection con,OleDbTransaction trans,bool bIsRation,ref DataTable dtSrc)
        {
            DataTable dt = con.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object [] { null, null, "水电蒸汽费表", "TABLE" });			
            if(dt.Rows.Count == 0)
            {
                if(bIsRation)
                {
                    new OleDbCommand("CREATE TABLE [水电蒸汽费表] (\r\n"
                        + "\t[IID] int IDENTITY (1, 1) NOT NULL PRIMARY KEY,\r\n"
                        + "\t[超始定额编号] varchar (50) NOT NULL ,\r\n"
                        + "\t[终止定额编号] varchar (50) NOT NULL ,\r\n"
                        + "\t[费率] decimal(18, 3) NOT NULL ,\r\n"
                        + "\t[转换比例] decimal(18, 3) NOT NULL ,\r\n"
                        + "\t[计费依据] varchar (20)  NOT NULL,\r\n"
                        + "\t[专业] int NOT NULL Default 0)",con,trans).ExecuteNonQuery();

                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX4-082','TX4-095ZZZ',44.0,1.0,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX4-030','TX4-034ZZZ',44.0,1.0,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX4-166','TX4-168ZZZ',44.0,1.0,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-015','TX2-025ZZZ',200.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-033','TX2-040ZZZ',200.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-048','TX2-055ZZZ',200.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-026','TX2-032ZZZ',300.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-041','TX2-047ZZZ',300.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                    new OleDbCommand("Insert Into 水电蒸汽费表 (超始定额编号,终止定额编号,费率,转换比例,计费依据) Values ('TX2-056','TX2-058ZZZ',300.0,0.1,'工程量')",con,trans).ExecuteNonQuery();
                }
                else
                {
                    new OleDbCommand("CREATE TABLE [水电蒸汽费表] (\r\n"
                        + "\t[IID] int IDENTITY (1, 1) NOT NULL PRIMARY KEY,\r\n"
                        + "\t[单项工程ID] int NOT NULL ,\r\n"
                        + "\t[超始定额编号] varchar (50) NOT NULL ,\r\n"
                        + "\t[终止定额编号] varchar (50) NOT NULL ,\r\n"
                        + "\t[费率] decimal(18, 3) NOT NULL ,\r\n"
                        + "\t[转换比例] decimal(18, 3) NOT NULL ,\r\n"
                        + "\t[计费依据] varchar (20)  NOT NULL)",con,trans).ExecuteNonQuery();
                }
            }
            else
            {
                // When the table already exists, the schema result is only cleared, and the
                // existing rows are left as they are.
                dt.Clear();
            }
            dt.Dispose();
            dt = null;
            if(bIsRation)
            {
                // Runs only for the ration connection, so the project call leaves dtSrc unchanged.
                OleDbDataAdapter da = new OleDbDataAdapter("Select 超始定额编号,终止定额编号,费率,转换比例,计费依据 From 水电蒸汽费表 Order By 计费依据,超始定额编号",con);
                da.SelectCommand.Transaction = trans;
                da.Fill(dtSrc);
            }
        }

        private void buttonSDZQF_Click(object sender, System.EventArgs e)
        {
            OleDbTransaction tran = null;
            try
            {
                tran = Tool.ConnectionRation.BeginTransaction();
                DataTable dt = new DataTable();
                // The ration step is committed on its own before the project transaction starts.
                // Its rows serve as the template for a project that has none yet.
                CreateSDZQFTable(Tool.ConnectionRation,tran , true, ref dt);
                tran.Commit();
                tran = Tool.ConnectionProject.BeginTransaction();
                CreateSDZQFTable(Tool.ConnectionProject, tran, false, ref dt);
                DataTable dtSrc = dt;
                dt = new DataTable("水电蒸汽费表");
                OleDbDataAdapter da = new OleDbDataAdapter("Select * From 水电蒸汽费表 Where 单项工程ID=" + GlobalVariant.m_nCurrentSPID + " Order By 计费依据,超始定额编号", Tool.ConnectionProject);
                da.SelectCommand.Transaction = tran;
                da.Fill(dt);
                tran.Commit();
                tran = null;
                // When the project has no rows yet, the template rows are copied by column name.
                // IID is skipped and 单项工程ID is set to the current project. With the nine seed rows
                // this gives nine new rows.
                if(dt.Rows.Count == 0)
                {
                    dt.Columns["IID"].AutoIncrement = true;
                    // New rows get IID values that count down from the column's seed, so they do
                    // not clash with positive keys already stored.
                    dt.Columns["IID"].AutoIncrementStep = -1;
                    foreach(DataRow dr in dtSrc.Rows)
                    {
                        DataRow drInsert = dt.NewRow();
                        foreach(DataColumn dc in dt.Columns)
                        {
                            if(dc.ColumnName == "IID") continue;
                            if(dtSrc.Columns.Contains(dc.ColumnName))
                            {
                                drInsert[dc] = dr[dc.ColumnName];
                            }
                        }
                        drInsert["单项工程ID"] = GlobalVariant.m_nCurrentSPID;
                        dt.Rows.Add(drInsert);
                    }
                }
                dtSrc.Clear();
                dtSrc.Dispose();

                SDZQFForm frm = new SDZQFForm(dt);
                // Closing the dialog without OK returns before anything is written.
                if(frm.ShowDialog(this.FindForm()) != DialogResult.OK)
                {
                    return;
                }

                tran = Tool.ConnectionProject.BeginTransaction();
                // Writes the edited table back with IID set as the key field, inside a new project
                // transaction.
                OleDbCommandGenerator cg = new OleDbCommandGenerator(dt);
                cg.AutoIncField = "IID";
				cg.SetAutoIncFieldAsPKField();
                cg.Execute(tran, false);
                {
                    decimal dcSum = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Sums 数量 of rows whose 定额编号 lies between the start and end codes,
                        // including both ends. Rows whose 项目名称 begins with 拆除 are left out, and
                        // only the current project counts. Because the end codes carry a ZZZ
                        // suffix, codes that start with the end code followed by more characters
                        // still fall inside the range when strings are compared.
                        OleDbCommand cmd = new OleDbCommand("Select Sum(数量) From 表三甲显示表 Where 定额编号>=? And 定额编号<=? And 项目名称 Not Like '拆除%' And 单项工程ID=?", tran.Connection, tran);
                        cmd.Parameters.AddWithValue("@start", dr["超始定额编号"]);
                        cmd.Parameters.AddWithValue("@end", dr["终止定额编号"]);
                        cmd.Parameters.AddWithValue("@spid", GlobalVariant.m_nCurrentSPID);
                        object objScalar = cmd.ExecuteScalar();
                        // A range with no matching rows gives a null sum and adds nothing.
                        if (objScalar != null && !objScalar.Equals(DBNull.Value))
                        {
                            // For example, a summed quantity of 10 under the 'TX2-015' row (rate
                            // 200, ratio 0.1) adds 10 × 200 × 0.1 = 200. The same quantity under
                            // 'TX4-082' (rate 44, ratio 1) adds 440.
                            dcSum += Convert.ToDecimal(objScalar) * Convert.ToDecimal(dr["费率"]) * Convert.ToDecimal(dr["转换比例"]);
                        }
                    }
                    tran.Commit();
                    tran = null;
                    // The total goes to the reader only after the transaction commits.
                    m_reader.SetSDZQF(dcSum);
                }
            }
            catch(Exception ex)
            {
                // A failed rollback is ignored, so the user still sees the original error message.
                try
                {
                    if(tran != null)
                    {
                        tran.Rollback();
                    }
                }
                catch
                {}
                MessageBox.Show(ex.Message);
            }
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Does nothing unless the "有增项一" variant was set, and skips null cells.
            if(!m_bNeedCheck增项 || e.CellValue == null || e.CellValue == DBNull.Value)
            {
                return;
            }
            if(e.Column == col费用名称 && e.DisplayText.StartsWith("增项"))
            {
                // Changes only the text shown on screen; the stored value stays the same. For
                // example, "增项一" is shown as the string stored under "增项一名称" for the current
                // project.
                e.DisplayText = GlobalVariant.g_variantList.GetStringValue(e.DisplayText + "名称",GlobalVariant.m_nCurrentSPID);                
            }
        }
    }
}
