/*
 * Defines WinForms panels for a set of project tables, each bound to a TREEITEMDATA table
 * identifier. Eight thin panels pass their identifier to a shared base panel and otherwise only
 * set a control name or create a component container. Panel_Tab5AInfo shows a table built by a
 * DataTable5Reader. It forwards each cell edit to that reader and saves through it inside one
 * OleDb transaction that also refreshes dependent tables. Panel_Tab5BInfo binds a typed dataset
 * table directly and recomputes converted amounts on edit. It saves with a command generator
 * inside a transaction. Both panels restore grid layout when built and store it again when
 * disposed.
 */
namespace brareria {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection.Emit;
    using System.Windows.Forms;

    /// <summary>
    /// Panel for the TA_22097_TABLE4_YJBJ table; all behaviour comes from Panel_Tab4YJBaseInfo,
    /// which receives the identifier through the constructor.
    /// </summary>
    public class Panel_Tab4YJBJInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJBJInfo() : base(TREEITEMDATA.TA_22097_TABLE4_YJBJ) {
            this.InitializeComponent();
        }

        /// <summary>
        /// Here InitializeComponent never creates components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(false) bracket the Name assignment, so no layout pass is
        /// forced at this point.
        /// </summary>
        private void InitializeComponent() {
            base.SuspendLayout();
            base.Name = "Panel_Tab4YJBJInfo";
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Panel for TA_22094_TABLE4_YJBXA, differing from its siblings only in the identifier handed
    /// to the base.
    /// </summary>
    public class Panel_Tab4YJBXAInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJBXAInfo() : base(TREEITEMDATA.TA_22094_TABLE4_YJBXA) {
            this.InitializeComponent();
        }

        /// <summary>
        /// components remains null here, so this reduces to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.Name = "Panel_Tab4YJBXAInfo";
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Panel for TA_22095_TABLE4_YJMX; the base class does the table-specific work.
    /// </summary>
    public class Panel_Tab4YJMXInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJMXInfo() : base(TREEITEMDATA.TA_22095_TABLE4_YJMX) {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.Name = "Panel_Tab4YJMXInfo";
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Panel for TA_22098_TABLE4_YJWH, built the same way as the other Tab4YJ panels.
    /// </summary>
    public class Panel_Tab4YJWHInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJWHInfo() : base(TREEITEMDATA.TA_22098_TABLE4_YJWH) {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.Name = "Panel_Tab4YJWHInfo";
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Panel for TA_22093_TABLE4_YJXA; unlike most siblings it creates a component container and
    /// sets no Name.
    /// </summary>
    public class Panel_Tab4YJXAInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJXAInfo() : base(TREEITEMDATA.TA_22093_TABLE4_YJXA) {
            this.InitializeComponent();
        }

        /// <summary>
        /// components is created by InitializeComponent here, so disposing releases that container
        /// before the base.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only an empty container is created; no controls are added to it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Panel for TA_22096_TABLE4_YJZC, deriving from the same base as the other YJ panels.
    /// </summary>
    public class Panel_Tab4YJZCInfo : Panel_Tab4YJBaseInfo {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4YJZCInfo() : base(TREEITEMDATA.TA_22096_TABLE4_YJZC) {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.Name = "Panel_Tab4YJZCInfo";
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Panel for TA_22091_TABLE4_ZC; it derives from Panel_Tab4AllMaterialBase rather than the YJ
    /// base, so loading and saving follow that class.
    /// </summary>
    public class Panel_Tab4ZCInfo : brareria.ZennoTo.Panel_Tab4AllMaterialBase {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4ZCInfo() : base(TREEITEMDATA.TA_22091_TABLE4_ZC) {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates an empty container, which Dispose later releases.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Panel for TA_22092_TABLE4_ZFB, also built on Panel_Tab4AllMaterialBase.
    /// </summary>
    public class Panel_Tab4ZFBInfo : brareria.ZennoTo.Panel_Tab4AllMaterialBase {
        private System.ComponentModel.IContainer components = null;

        public Panel_Tab4ZFBInfo() : base(TREEITEMDATA.TA_22092_TABLE4_ZFB) {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }

    public partial class Panel_Tab5AInfo : panelBaseControl {
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_PBF;
        private System.Windows.Forms.Button buttonKSSJF;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraGrid.Columns.GridColumn col单价;
        private DevExpress.XtraGrid.Columns.GridColumn col合价;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn col数量;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Table named "TABLE5DATA" taken from m_reader and bound to the grid. Its row states
        /// decide whether a save writes anything.
        /// </summary>
        private System.Data.DataTable m_dt = null;
        /// <summary>
        /// Owns loading, per-row recalculation and writing. Its m_trans is set only for the span of
        /// UpdateDatabase.
        /// </summary>
        private brareria.LantaNor.DataTable5Reader m_reader = null;

        /// <summary>
        /// Order matters here. Columns must exist before their formats are set. The reader must
        /// read and treat its data before IniDataGrid asks it for the table.
        /// </summary>
        public Panel_Tab5AInfo() {
            this.InitializeComponent();
            DevExpress.Utils.FormatInfo formatInfo = this.col单价.DisplayFormat;
            DevExpress.Utils.FormatInfo info2 = this.col合价.DisplayFormat;
            DevExpress.Utils.FormatInfo info3 = this.col数量.DisplayFormat;
            // One NoShowZeroFormat instance becomes the display format of the unit price, total
            // and quantity columns.
            brareria.NoShowZeroFormat provider = new brareria.NoShowZeroFormat();
            System.IFormatProvider provider2 = provider;
            info3.Format = provider;
            formatInfo.Format = info2.Format = provider2;
            this.m_reader = new brareria.LantaNor.DataTable5Reader(GlobalVariant.m_nCurrentSPID, GlobalVariant.g_variantList);
            this.m_reader.ReadData();
            this.m_reader.TreatTableData(false);
            this.IniDataGrid();
            // Loading must not count as an edit, so the modified flag is cleared once the grid is
            // filled.
            this.bModified = false;
            this.ResetButtonState();
            // The survey and design fee button is offered only when GlobalVariant.m_bStandardGYS
            // is set.
            if (!GlobalVariant.m_bStandardGYS) {
                this.buttonKSSJF.Visible = false;
            }
            Utility.CurrentHelp = "5-6";
        }

        /// <summary>
        /// Grid editing and the save button both follow the global read-only flag, so they are
        /// switched on or off together.
        /// </summary>
        public override void ResetButtonState() {
            this.gridView1.OptionsBehavior.Editable = this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
        }

        /// <summary>
        /// The focus handler is detached before the grid is torn down. The layout is stored under
        /// the group panel text, the same key IniDataGrid restores from.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                this.gridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
                brareria.ZennoTo.Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView1, this.gridView1.GroupPanelText);
                this.gridControl1.Dispose();
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void button_Save_Click(object sender, EventArgs e) {
            this.SaveData();
        }

        public override bool SaveData() {
            return this.UpdateDatabase();
        }

        /// <summary>
        /// Restores the saved layout, marks the name, quantity, unit price and total columns with
        /// the shared "自定义" style, and binds the reader's table.
        /// </summary>
        private void IniDataGrid() {
            string groupPanelText = this.gridView1.GroupPanelText;
            brareria.ZennoTo.Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView1, groupPanelText);
            this.col费用名称.StyleName = this.col数量.StyleName = this.col单价.StyleName = this.col合价.StyleName = "自定义";
            DevExpress.Utils.ViewStyle painter = new DevExpress.Utils.ViewStyle();
            // The style is registered under the shared name and then given the read-only
            // background. Cells drawn by CustomDrawCell override that background for editable
            // cells.
            this.gridControl1.Styles.Add(this.col合价.StyleName, painter);
            painter.BackColor = Utility.m_corlorReadOnlyBK;
            if (this.gridControl1.Styles.Contains("HeaderPanel")) {
                painter = this.gridControl1.Styles["HeaderPanel"];
                painter.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            this.col序号.Style.BackColor = Utility.m_corlorReadOnlyBK;
            this.m_dt = this.m_reader.GetDataTable("TABLE5DATA");
            // Accepting changes right after loading makes every row Unchanged. After that,
            // IsDataTableModified reports only user edits.
            this.m_dt.AcceptChanges();
            this.gridControl1.DataSource = this.m_dt;
        }

        /// <summary>
        /// CloseEditor pushes a pending cell value into the row. Reassigning Position makes the
        /// CurrencyManager end the current row edit. Any failure is ignored, so callers continue
        /// with whatever was committed.
        /// </summary>
        private void EndAllEditor() {
            try {
                this.gridView1.CloseEditor();
                CurrencyManager manager = (CurrencyManager) this.BindingContext[this.m_dt];
                manager.Position = manager.Position;
            } catch {
            }
        }

        /// <summary>
        /// IsModified is cleared first, so if ending the edit or the check throws, the panel
        /// reports no modification.
        /// </summary>
        public override void CheckEdit() {
            try {
                base.IsModified = false;
                this.EndAllEditor();
                base.IsModified = Utility.IsDataTableModified(this.m_dt);
            } catch {
            }
        }

        /// <summary>
        /// The save button is disabled for the duration, and the finally block re-enables it on
        /// every exit path. That includes the early return when nothing changed, which also leaves
        /// bModified untouched.
        /// </summary>
        public override bool UpdateDatabase() {
            this.button_Save.Enabled = false;
            this.EndAllEditor();
            System.Data.OleDb.OleDbTransaction trans = null;
            try {
                using (new WaitCursor(base.FindForm())) {
                    if (Utility.IsDataTableModified(this.m_dt)) {
                        // The reader's write and the refresh of the TA_22099 display table share
                        // one transaction. TA_21009 joins it when Utility.自动全部生成 is set.
                        trans = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                        this.m_reader.m_trans = trans;
                        // A failed write is turned into an exception so the catch block rolls the
                        // transaction back and reports the error.
                        if (!this.m_reader.WriteDataTable()) {
                            throw new Exception("出错!");
                        }
                        brareria.LantaNor.TableTreatCls cls = new brareria.LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);
                        cls.m_trans = trans;
                        cls.UpdateSingleTable(TREEITEMDATA.TA_22099_TABLE5_AREP);
                        if (Utility.自动全部生成) {
                            cls.UpdateSingleTable(TREEITEMDATA.TA_21009_TABLE1);
                        }
                        trans.Commit();
                    } else {
                        return true;
                    }
                }
            } catch (Exception exception) {
                if (trans != null) {
                    trans.Rollback();
                }
                CommonForm.ShowExceptionInfoForm(0x60, "更新表五数据出错！", exception.Message);
                return false;
            } finally {
                // Clearing the reader's transaction keeps later reader calls from using a
                // transaction that is already committed or rolled back.
                this.m_reader.m_trans = null;
                this.button_Save.Enabled = true;
            }
            // After commit, rows are accepted so the table reads as unmodified. The focus handler
            // is detached and the grid is held in update while this happens. The focused row is
            // then put back without recomputing column read-only states.
            try {
                this.gridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
                this.gridControl1.BeginUpdate();
                int focusedRowHandle = this.gridView1.FocusedRowHandle;
                this.m_dt.AcceptChanges();
                this.gridView1.FocusedRowHandle = focusedRowHandle;
            } finally {
                this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
                this.gridControl1.EndUpdate();
            }
            this.bModified = false;
            return true;
        }

        /// <summary>
        /// Quantity is editable only for control type 2 rows whose name contains none of 调遣费, 工程监理费
        /// or 建设单位管理费, and which the reader says have no child. For example, a type 2 row named
        /// 工程监理费 gets false.
        /// </summary>
        private bool Check数量列EnableValues(System.Data.DataRow dr) {
            bool flag = false;
            string str = (string) dr["费用名称"];
            if ((str != "施工队伍调遣费") && (((int) dr["控制类型"]) == 2)) {
                flag = ((str.IndexOf("调遣费") == -1) && (str.IndexOf("工程监理费") == -1)) && (str.IndexOf("建设单位管理费") == -1);
            }
            return (flag && !this.m_reader.HasChild(str));
        }

        /// <summary>
        /// Unit price uses the same rule without the substring exclusions. A childless type 2 row
        /// named 工程监理费 therefore allows a unit price but not a quantity.
        /// </summary>
        private bool Check单价列EnableValues(System.Data.DataRow dr) {
            return ((string) dr["费用名称"] != "施工队伍调遣费") && ((((int) dr["控制类型"]) == 2) && !this.m_reader.HasChild((string) dr["费用名称"]));
        }

        /// <summary>
        /// The reader is updated first. Only if it accepts the compensation total is the first row
        /// named 建设用地及综合赔补费 given that total, rounded to 2 decimals, as its 合价.
        /// </summary>
        private void button_PBF_Click(object sender, EventArgs e) {
            brareria.ZennoTo.FeeOfCompensation compensation = new brareria.ZennoTo.FeeOfCompensation();
            if ((DialogResult.OK == compensation.ShowDialog(this)) && this.m_reader.SetCompensationData(compensation.Total)) {
                foreach (System.Data.DataRow row in this.m_dt.Rows) {
                    if (row["费用名称"].ToString().CompareTo("建设用地及综合赔补费") == 0) {
                        row["合价"] = GARLETORMath.Round(compensation.Total, 2);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the survey and design fee dialog and hands the resulting fee to the reader.
        /// Exceptions are swallowed, so a failure leaves no message.
        /// </summary>
        private void buttonKSSJF_Click(object sender, EventArgs e) {
            try {
                CReconnAndDesignFeeCalc calc = new CReconnAndDesignFeeCalc(NorvaNia.Tool.ConnectionProject, GlobalVariant.m_nCurrentSPID);
                if (calc.DoOpenDlg()) {
                    this.m_reader.SaveKCSJF(calc.ReconnAndDesignFee);
                }
            } catch {
            }
        }

        /// <summary>
        /// Cells that the enable checks allow editing are repainted with the window background,
        /// standing out from the read-only background. The focused selected row is skipped so its
        /// selection highlight stays.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.CellValue != null) {
                if ((e.RowHandle == this.gridView1.FocusedRowHandle) && this.gridView1.IsRowSelected(e.RowHandle)) {
                    return;
                }
                bool flag = false;
                if ((e.Column == this.col数量) && (this.gridView1.GetDataRow(e.RowHandle) != null)) {
                    flag = this.Check数量列EnableValues(this.gridView1.GetDataRow(e.RowHandle));
                } else if ((e.Column == this.col单价) && (this.gridView1.GetDataRow(e.RowHandle) != null)) {
                    flag = this.Check单价列EnableValues(this.gridView1.GetDataRow(e.RowHandle));
                }
                if (flag) {
                    e.Handled = true;
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Each time focus moves, the quantity and unit price columns are made read-only or
        /// editable according to the focused row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            System.Data.DataRow dataRow = this.gridView1.GetDataRow(e.FocusedRowHandle);
            if (dataRow != null) {
                brareria.VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col数量, !this.Check数量列EnableValues(dataRow));
                brareria.VelvaFen.TabControl_Table2Info.SetXtraGridColumnsReadOnly(this.col单价, !this.Check单价列EnableValues(dataRow));
            }
        }

        /// <summary>
        /// The grid row handle is passed to the reader as its current row before the change is
        /// applied. Remarks and unit go through their own calls. Unit price and quantity are
        /// converted to decimal and passed with the column's field name.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (e.Value != null) {
                DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
                if (dataRow != null) {
                    this.m_reader.SetCurrent(e.RowHandle);
                    if (e.Column == this.col备注) {
                        this.m_reader.TreatRemarkChanged(e.Value.ToString());
                    } else if (e.Column == this.col单位) {
                        this.m_reader.TreatUnitChanged(e.Value.ToString());
                    } else if ((e.Column == this.col单价) || (e.Column == this.col数量)) {
                        this.m_reader.TreatTableChanged(e.Column.FieldName, Convert.ToDecimal(e.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Utility.SetControlImeMode is applied when the calculator editor is entered.
        /// </summary>
        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e) {
            Utility.SetControlImeMode(sender);
        }
    }

    public partial class Panel_Tab5BInfo : panelBaseControl {
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col费用名称;
        private DevExpress.XtraGrid.Columns.GridColumn col单位;
        private DevExpress.XtraGrid.Columns.GridColumn col数量;
        private DevExpress.XtraGrid.Columns.GridColumn col外币单价;
        private DevExpress.XtraGrid.Columns.GridColumn col折合人民币单价;
        private DevExpress.XtraGrid.Columns.GridColumn col外币合价;
        private DevExpress.XtraGrid.Columns.GridColumn col折合人民币合价;
        private DevExpress.XtraGrid.Columns.GridColumn col备注;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit2;
        private System.Windows.Forms.Button button_Del;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button buttonSetOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Button buttonReCal;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Typed dataset whose 单项工程表五乙数据项 table is bound to the grid and written back by SaveData.
        /// </summary>
        private brareria.ZennoTo.Tab5BDataset m_dataset = null;
        /// <summary>
        /// Conversion value for the current SPID. It is read once in the constructor and used by
        /// every ReCalOneDataRow call.
        /// </summary>
        private decimal m_dChange = 0M;

        /// <summary>
        /// Restores the layout under the fixed key "表五乙", which Dispose also uses. Then it prepares
        /// column defaults, reads the conversion value and loads the rows.
        /// </summary>
        public Panel_Tab5BInfo() {
            this.InitializeComponent();
            brareria.ZennoTo.Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView1, "表五乙");
            this.col折合人民币单价.StyleName = this.col外币合价.StyleName = this.col折合人民币合价.StyleName = "自定义";
            DevExpress.Utils.ViewStyle painter = new DevExpress.Utils.ViewStyle();
            this.gridControl1.Styles.Add(this.col折合人民币单价.StyleName, painter);
            painter.BackColor = Utility.m_corlorReadOnlyBK;
            // A step of -1 makes locally added rows take IDs that move downward, while saved rows
            // keep the database IDs.
            this.m_dataset.单项工程表五乙数据项.IDColumn.AutoIncrementStep = -1L;
            // Every non-auto-increment column gets a default: the current SPID for 单项工程ID, an
            // empty string for text, 0 otherwise. New rows therefore start without nulls.
            foreach (System.Data.DataColumn column in this.m_dataset.单项工程表五乙数据项.Columns) {
                if (!column.AutoIncrement) {
                    if (column == this.m_dataset.单项工程表五乙数据项.单项工程IDColumn) {
                        column.DefaultValue = GlobalVariant.m_nCurrentSPID;
                    } else if (column.DataType == typeof(string)) {
                        column.DefaultValue = "";
                    } else {
                        column.DefaultValue = 0;
                    }
                }
            }
            this.GetChangeData();
            this.GetFromDatabase();
            this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
            Utility.ResetDefaultHelp();
        }

        public override void ResetButtonState() {
            this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                brareria.ZennoTo.Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView1, "表五乙");
                this.gridView1.Dispose();
                this.gridControl1.Dispose();
                if (this.m_dataset != null) {
                    this.m_dataset.Dispose();
                }
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the table and fills it with rows for the current SPID, ordered by 序号. A load
        /// error is shown in a message box, and the method still returns true.
        /// </summary>
        public override bool GetFromDatabase() {
            try {
                this.m_dataset.单项工程表五乙数据项.Clear();
                System.Data.OleDb.OleDbDataAdapter dataAdapter = NorvaNia.Tool.GetProjectDataAdapter(string.Format("Select * From 单项工程表五乙数据项 Where 单项工程ID = {0} Order by 序号", GlobalVariant.m_nCurrentSPID));
                dataAdapter.Fill(this.m_dataset.单项工程表五乙数据项);
            } catch (Exception exception) {
                MessageBox.Show(this, exception.Message, "错误");
            }
            return true;
        }

        private void GetChangeData() {
            this.m_dChange = brareria.LantaNor.TableTreatCls.Get引进工程币转换值(GlobalVariant.m_nCurrentSPID);
        }

        private void button_Save_Click(object sender, EventArgs e) {
            this.SaveData();
        }

        private void EndAllEditor() {
            try {
                this.gridView1.CloseEditor();
                CurrencyManager manager = (CurrencyManager) this.BindingContext[this.m_dataset.单项工程表五乙数据项];
                manager.Position = manager.Position;
            } catch {
            }
        }

        /// <summary>
        /// Ends pending edits before testing the table, so a value still in the editor counts as a
        /// modification.
        /// </summary>
        public override void CheckEdit() {
            try {
                this.EndAllEditor();
                base.IsModified = Utility.IsDataTableModified(this.m_dataset.单项工程表五乙数据项);
            } catch (Exception exception) {
                MessageBox.Show(this, exception.Message, "CheckEdit");
            }
        }

        /// <summary>
        /// The DataRow objects are collected before any is deleted, because deleting through row
        /// handles would shift the handles still to be read. Deleted rows are only marked and leave
        /// the database at the next save.
        /// </summary>
        private void button_Del_Click(object sender, EventArgs e) {
            try {
                int[] selectedRows = this.gridView1.GetSelectedRows();
                if (selectedRows != null) {
                    string strMsg = "确定删除选中的费用数据吗?";
                    if (DialogResult.OK == this.AskForDeleteItem(strMsg)) {
                        this.gridView1.BeginUpdate();
                        System.Collections.ArrayList list = new System.Collections.ArrayList(selectedRows.Length);
                        foreach (int num in selectedRows) {
                            DataRow dataRow = this.gridView1.GetDataRow(num);
                            if (dataRow != null) {
                                list.Add(dataRow);
                            }
                        }
                        foreach (DataRow row3 in list) {
                            row3.Delete();
                        }
                        this.gridView1.EndUpdate();
                    }
                }
            } catch (Exception exception) {
                MessageBox.Show(this, exception.Message, "错误");
            }
        }

        /// <summary>
        /// Rewrites 序号 as 1, 2, 3 and so on, in the order rows currently appear in the grid. Groups
        /// are expanded first so every data row has a handle. Group rows return null from
        /// GetDataRow and are skipped.
        /// </summary>
        private void buttonSetOrder_Click(object sender, EventArgs e) {
            try {
                if (this.gridView1.RowCount != 0) {
                    if (MessageBox.Show(this, "确认修改输出顺序吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        this.gridView1.BeginSort();
                        this.gridView1.ExpandAllGroups();
                        System.Collections.ArrayList list = new System.Collections.ArrayList();
                        for (int i = 0; i < this.gridView1.RowCount; i++) {
                            DataRow item = this.gridView1.GetDataRow(i);
                            if (item != null) {
                                list.Add(item);
                            }
                        }
                        int num2 = 1;
                        foreach (System.Data.DataRow row2 in list) {
                            row2[this.m_dataset.单项工程表五乙数据项.序号Column] = num2++;
                        }
                        this.gridView1.EndSort();
                    }
                }
            } catch (Exception exception) {
                MessageBox.Show(this, exception.Message, "错误");
            }
        }

        /// <summary>
        /// A quantity or foreign unit price of zero or less is painted green to flag it. Null and
        /// DBNull cells are left to default drawing.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.CellValue != null && e.CellValue != DBNull.Value) {
                if ((e.Column == this.col数量) || (e.Column == this.col外币单价)) {
                    if (Convert.ToDecimal(e.CellValue) <= new decimal(0)) {
                        e.Handled = true;
                        e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                        e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Quantity and foreign unit price are rounded to 3 digits first, so the derived values are
        /// built from rounded inputs. The yuan total is computed from the already-rounded foreign
        /// total. BeginEdit and EndEdit make the five assignments one row edit.
        /// </summary>
        private void ReCalOneDataRow(System.Data.DataRow dr) {
            dr.BeginEdit();
            dr["外币单价"] = GARLETORMath.Round(dr["外币单价"], 3);
            dr["数量"] = GARLETORMath.Round(dr["数量"], 3);
            dr["折合人民币单价"] = GARLETORMath.Round(this.m_dChange, dr["外币单价"], 2);
            dr["外币合价"] = GARLETORMath.Round(dr["数量"], dr["外币单价"], 3);
            dr["折合人民币合价"] = GARLETORMath.Round(this.m_dChange, dr["外币合价"], 2);
            dr.EndEdit();
        }

        /// <summary>
        /// Only edits to quantity or foreign unit price trigger recalculation. The converted
        /// columns are derived and never recomputed from themselves.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (e.Value != null) {
                if ((e.Column == this.col数量) || (e.Column == this.col外币单价)) {
                    System.Data.DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
                    if (dataRow != null) {
                        this.ReCalOneDataRow(dataRow);
                    }
                }
            }
        }

        public override bool UpdateDatabase() {
            return this.SaveData();
        }

        /// <summary>
        /// The generator writes the table with ID as the auto-increment key. Then the TA_22100
        /// display table is refreshed, and a failed refresh throws so everything rolls back.
        /// TA_21009 follows when Utility.自动全部生成 is set. IsModified is cleared even when nothing
        /// needed saving.
        /// </summary>
        public override bool SaveData() {
            System.Data.OleDb.OleDbTransaction trans = null;
            this.button_Save.Enabled = false;
            try {
                using (new WaitCursor(base.FindForm())) {
                    try {
                        this.EndAllEditor();
                        if (Utility.IsDataTableModified(this.m_dataset.单项工程表五乙数据项)) {
                            trans = NorvaNia.Tool.ConnectionProject.BeginTransaction();
                            LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(this.m_dataset.单项工程表五乙数据项);
                            generator.AutoIncField = "ID";
                            generator.SetAutoIncFieldAsPKField();
                            generator.Execute(trans, true);
                            brareria.LantaNor.TableTreatCls cls = new brareria.LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);
                            cls.m_trans = trans;
                            if (!cls.UpdateSingleTable(TREEITEMDATA.TA_22100_TABLE5_AREP2)) {
                                throw new Exception("存显示表出错");
                            }
                            if (Utility.自动全部生成) {
                                cls.UpdateSingleTable(TREEITEMDATA.TA_21009_TABLE1);
                            }
                            trans.Commit();
                        }
                        base.IsModified = false;
                    } catch (Exception exception2) {
                        // A failing rollback is swallowed so the message shows the original error.
                        Exception exception = exception2;
                        try {
                            if (trans != null) {
                                trans.Rollback();
                            }
                        } catch {
                        }
                        CommonForm.ShowExceptionInfoForm(0x74, "表五乙数据保存处理出错！", exception.Message);
                        return false;
                    }
                }
            } finally {
                this.button_Save.Enabled = true;
            }
            // The base save runs only after this panel's own save has succeeded.
            return base.SaveData();
        }

        /// <summary>
        /// A new row's 序号 is set from the count of the bound DataView. It is left alone when the
        /// grid's source is not a DataView.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e) {
            DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
            if (dataRow != null) {
                DataView dataSource = this.gridView1.DataSource as DataView;
                if (dataSource != null) {
                    dataRow["序号"] = dataSource.Count;
                }
            }
        }

        /// <summary>
        /// Validation is delegated to the shared handler in Tab3ASectionForm, together with this
        /// grid view.
        /// </summary>
        private void repositoryItemTextEdit1_Validating(object sender, CancelEventArgs e) {
            brareria.ZennoTo.Tab3ASectionForm.repositoryItemTextEdit_Validating(this.gridView1, sender, e);
        }

        /// <summary>
        /// Recalculates every row through a new DataView. Its default row state filter leaves out
        /// deleted rows, whose fields could not be read. The grid is held in update and released in
        /// finally even if a row fails.
        /// </summary>
        private void buttonReCal_Click(object sender, EventArgs e) {
            try {
                this.gridControl1.BeginUpdate();
                System.Data.DataView view = new System.Data.DataView(this.m_dataset.单项工程表五乙数据项);
                foreach (System.Data.DataRowView view2 in view) {
                    this.ReCalOneDataRow(view2.Row);
                }
            } catch (Exception exception) {
                MessageBox.Show(this, exception.Message, "错误");
            } finally {
                this.gridControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Utility.SetControlImeMode is applied when the calculator editor is entered.
        /// </summary>
        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e) {
            Utility.SetControlImeMode(sender);
        }
    }
}
