/*
 * Shows a grid where each table belonging to the current info ID can be matched to a print-control
 * entry, and saves those choices. The constructor reads infoID once and puts it into every query,
 * then builds an adapter and an empty bound DataTable, then the two column styles with their
 * lookup tables. No rows appear until GetFromDatabase runs the adapter. Picking a combo value sets
 * bModified once bLoaded is true. UpdateDatabase then writes dt back to 单项工程打印设置控制表 inside one
 * transaction.
 */
namespace brareria.VelvaFen
{
    using brareria;
    using brareria.RenveZa;
    using NorvaNia;
    using LANBERIO;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ProjPrintTemplate : panelBaseControl
    {
        private GARLETORDataGrid dataGrid_Table;
        private DataGridTableStyle dataGridTableStyle_PrintTable;
        private DataGridTextBoxCol dataGridTextBoxColumn_MName;
        private DataGridComboBoxColumn dataGridTextBoxColumn_SName;
        private OleDbDataAdapter da;
        private System.Data.DataTable dt;
        private System.Data.DataTable dtNameList;
        private System.Data.DataTable dtPCLib;
        /// <summary>
        /// Changing this after construction does not affect the adapter or lookup lists, which were
        /// already built from it.
        /// </summary>
        public int infoID;
        private IContainer components = null;

        public ProjPrintTemplate()
        {
            this.dtPCLib = null;
            this.dtNameList = null;
            // Must be set before SetupDataInfo and RebuildDataGridStyles, since both put it into
            // their SQL text.
            this.infoID = GlobalVariant.m_nCurrentSPID;
            this.InitializeComponent();
            this.SetupDataInfo();
            this.RebuildDataGridStyles();
        }

        /// <summary>
        /// Both arguments are ignored. A change made while bLoaded is false leaves bModified as it
        /// was.
        /// </summary>
        private void ComboBox_SelChanged(int rowChanging, ref object newValue)
        {
            if (this.bLoaded)
            {
                this.bModified = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool GetFromDatabase()
        {
            if (this.dt != null)
            {
                // Clearing first keeps Fill from appending a second copy of the rows when the
                // table has no primary key.
                this.dt.Clear();
            }
            // Always returns true. An error from Fill propagates to the caller.
            this.da.Fill(this.dt);
            return true;
        }

        private void InitializeComponent()
        {
            this.dataGrid_Table = new GARLETORDataGrid();
            this.dataGridTableStyle_PrintTable = new DataGridTableStyle();
            this.dataGrid_Table.BeginInit();
            base.SuspendLayout();
            this.dataGrid_Table.CaptionText = "打印控制列表";
            this.dataGrid_Table.DataMember = "";
            this.dataGrid_Table.Dock = DockStyle.Fill;
            this.dataGrid_Table.HeaderForeColor = SystemColors.ControlText;
            this.dataGrid_Table.Name = "dataGrid_Table";
            this.dataGrid_Table.RowHeaderWidth = 7;
            this.dataGrid_Table.Size = new Size(0x1bf, 0x162);
            this.dataGrid_Table.TabIndex = 1;
            this.dataGrid_Table.TableStyles.AddRange(new DataGridTableStyle[] { this.dataGridTableStyle_PrintTable });
            this.dataGridTableStyle_PrintTable.AllowSorting = false;
            this.dataGridTableStyle_PrintTable.DataGrid = this.dataGrid_Table;
            this.dataGridTableStyle_PrintTable.GridColumnStyles.AddRange(new DataGridColumnStyle[0]);
            this.dataGridTableStyle_PrintTable.HeaderForeColor = SystemColors.ControlText;
            this.dataGridTableStyle_PrintTable.MappingName = "TAB";
            this.dataGridTableStyle_PrintTable.PreferredRowHeight = 0x12;
            this.dataGridTableStyle_PrintTable.RowHeaderWidth = 7;
            base.Controls.AddRange(new Control[] { this.dataGrid_Table });
            base.Name = "ProjPrintTemplate";
            base.Size = new Size(0x1bf, 0x162);
            this.dataGrid_Table.EndInit();
            base.ResumeLayout(false);
        }

        private void RebuildDataGridStyles()
        {
            // The lookup fills below need the connection, so it is opened here if it is not
            // already open.
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
            {
                NorvaNia.Tool.OpenRationConnection();
            }
            this.dataGridTextBoxColumn_MName = new DataGridTextBoxCol();
            this.dataGridTextBoxColumn_MName.BrushColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            this.dataGridTextBoxColumn_MName.Col = 0;
            this.dataGridTextBoxColumn_MName.Format = "";
            this.dataGridTextBoxColumn_MName.FormatInfo = null;
            this.dataGridTextBoxColumn_MName.HeaderText = "表格名称";
            this.dataGridTextBoxColumn_MName.MappingName = "表格ID";
            this.dataGridTextBoxColumn_MName.NullText = "";
            this.dataGridTextBoxColumn_MName.ReadOnly = true;
            this.dataGridTextBoxColumn_MName.Width = 280;
            // Clearing first means a second call replaces the two columns instead of adding
            // duplicates.
            this.dataGridTableStyle_PrintTable.GridColumnStyles.Clear();
            this.dataGridTableStyle_PrintTable.GridColumnStyles.Add(this.dataGridTextBoxColumn_MName);
            // DropDownList restricts entries to the rows of dtPCLib. Each selection goes through
            // ComboBox_SelChanged.
            this.dataGridTextBoxColumn_SName = new DataGridComboBoxColumn(new ComboValueChanged(this.ComboBox_SelChanged), ComboBoxStyle.DropDownList, null);
            this.dataGridTextBoxColumn_SName.Format = "";
            this.dataGridTextBoxColumn_SName.FormatInfo = null;
            this.dataGridTextBoxColumn_SName.HeaderText = "打印控制名称";
            this.dataGridTextBoxColumn_SName.MappingName = "打印控制ID";
            this.dataGridTextBoxColumn_SName.NullText = "";
            this.dataGridTextBoxColumn_SName.Width = 180;
            this.dataGridTableStyle_PrintTable.GridColumnStyles.Add(this.dataGridTextBoxColumn_SName);
            this.dtPCLib = new DataTable("TAB");
            // 信息ID is aliased to 打印控制ID so the combo's value member matches the grid column's
            // mapping name.
            NorvaNia.Tool.GetRationDataAdapter("Select 打印控制名称,信息ID as 打印控制ID From 打印设置控制表").Fill(this.dtPCLib);
            this.dataGridTextBoxColumn_SName.ColumnComboBox.DataSource = this.dtPCLib.DefaultView;
            this.dataGridTextBoxColumn_SName.ColumnComboBox.DisplayMember = "打印控制名称";
            this.dataGridTextBoxColumn_SName.ColumnComboBox.ValueMember = "打印控制ID";
            this.dtNameList = new DataTable("TAB");
            // Only the table names for the current infoID are loaded. They are shown in place of
            // the 表格ID values.
            NorvaNia.Tool.GetRationDataAdapter("Select 表格名称,表格ID From 概预算表格编号 Where 信息ID = " + this.infoID.ToString()).Fill(this.dtNameList);
            this.dataGridTextBoxColumn_MName.SetDisAndSourceValue(this.dtNameList.DefaultView, "表格名称", "表格ID");
            // Passing true hooks SetEnableValues, which sets EnableValue to false for every cell
            // in the name column.
            this.SetIndexOfColumn(this.dataGridTextBoxColumn_MName, true);
        }

        private void SetEnableValues(object sender, DataGridEnableEventArgs e)
        {
            e.EnableValue = false;
        }

        private void SetIndexOfColumn(GARLETORTextBoxColumn column, bool bApplyAll)
        {
            // When bApplyAll is false, nothing is attached.
            if (bApplyAll)
            {
                column.CheckCellEnabled += new EnableCellEventHandler(this.SetEnableValues);
            }
        }

        private void SetupDataInfo()
        {
            this.Text = "表格打印控制信息";
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
            {
                NorvaNia.Tool.OpenRationConnection();
            }
            this.da = NorvaNia.Tool.GetRationDataAdapter("Select * From 单项工程打印设置控制表 Where 信息ID = " + this.infoID.ToString());
            this.dt = new DataTable("TAB");
            this.dataGrid_Table.DataSource = this.dt.DefaultView;
            // With add and delete blocked, the only changes UpdateDatabase can send are edits to
            // existing rows.
            this.dt.DefaultView.AllowDelete = false;
            this.dt.DefaultView.AllowNew = false;
        }

        public override void CheckEdit()
        {
            this.dataGrid_Table.EndEditDataGrid();
        }

        public override bool UpdateDatabase()
        {
            // An unmodified panel counts as a successful save and touches nothing.
            if (!this.IsModified)
            {
                return true;
            }
            OleDbTransaction transaction = null;
            try
            {
                NorvaNia.Tool.OpenRationConnection();
                transaction = NorvaNia.Tool.ConnectionRation.BeginTransaction();
                OleDbCommandGenerator generator = new OleDbCommandGenerator(this.dt, "单项工程打印设置控制表");
                // The rows are identified by 信息ID together with 表格ID.
                generator.AddRangePK(new string[] { "信息ID", "表格ID" });
                generator.Execute(transaction, false);
                transaction.Commit();
                // bModified is cleared only after the commit, so a failed save stays flagged as
                // modified.
                this.bModified = false;
            }
            catch (Exception exception)
            {
                // transaction is still null if opening the connection or BeginTransaction threw.
                // Errors from the rollback are discarded so that the first exception is the one
                // reported.
                if (transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                }
                CommonForm.ShowExceptionInfoForm(0x42, "打印控制信息更新数据库出错！", exception.Message);
                // On a false return the edits stay in dt, so the save can be tried again.
                return false;
            }
            return true;
        }
    }
}
