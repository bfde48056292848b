/*
 * A WinForms user control showing the instrument-usage quantity and rate rows for the current
 * 工程归类码 (project classification code) in an editable grid. Initial builds a fixed DataTable of
 * rows for many codes, filters it to the current code, and fills each visible row from values in
 * GlobalVariant.g_variantTmp. RefreshTableData re-filters after the code changes and resets rates
 * from the fee bank. SaveData writes the grid back to that store and to a caller's DataRow. The
 * variable names in varList and varFeeList are matched to visible rows purely by position.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using NorvaNia;
using DevExpress.XtraGrid.Views.Grid;
namespace brareria.VelvaFen
{
    /// <summary>
    /// Call Initial once after construction; until then m_dt and m_dv are null and RefreshTableData
    /// or SaveData would fail.
    /// </summary>
    internal sealed class ApplianceTable : System.Windows.Forms.UserControl
    {
        private GARLETORDataGrid dataGrid_Table;
        /// <summary>
        /// The style's MappingName "TAB" matches the DataTable name set in CreateDataTableData; if
        /// the two differ, the grid falls back to default columns.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Name;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Num;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Unit;
        private GARLETORTextBoxColumn dataGridTextBoxColumn_Fee;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds rows for every code. Only m_dv narrows them to the current one.
        /// </summary>
        private DataTable m_dt;
        private DataView m_dv = null;

        /// <summary>
        /// Per-row caches, indexed by position in m_dv. No code in the table has more than five
        /// rows (207 and 208 have exactly five), so five slots are enough.
        /// </summary>
        private decimal[] dcsList = new decimal[5];
        private decimal[] dcsFeeList = new decimal[5];

        /// <summary>
        /// Set by dt_ColumnChanged on any cell change and cleared after each load, refresh and
        /// save.
        /// </summary>
        private bool bModified = false;
        private string[] varList;
        private string[] varFeeList;
        /// <summary>
        /// Four-digit, zero-padded form of the project code used as a fee-bank lookup key, for
        /// example 207 becomes "0207".
        /// </summary>
        private string m_strProjectCode = "0101";
        private int m_nFeeID;

        public ApplianceTable()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// When bApplyAll is true, the column's CheckCellEnabled event is routed to
        /// SetEnableValues, which disables every cell in that column.
        /// </summary>
        private void SetIndexOfColumn(GARLETORTextBoxColumn column, bool bApplyAll)
        {

            if (bApplyAll)
            {
                column.CheckCellEnabled += new EnableCellEventHandler(this.SetEnableValues);
            }
        }

        private void SetEnableValues(object sender, DataGridEnableEventArgs e)
        {
            e.EnableValue = false;
        }

        private void dt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            bModified = true;
        }

        //创建数据表
        private void CreateDataTableData()
        {
            // 工程归类码 and 计费标准 have no grid column style, so they are never displayed. They exist
            // only for filtering and for the fee lookup.
            m_dt = new DataTable("TAB");
            m_dt.Columns.Add(new DataColumn("工程归类码", typeof(int)));
            m_dt.Columns.Add(new DataColumn("参数名称", typeof(string)));
            m_dt.Columns.Add(new DataColumn("数量", typeof(decimal)));
            m_dt.Columns.Add(new DataColumn("单位", typeof(string)));
            m_dt.Columns.Add(new DataColumn("费率", typeof(decimal)));
            m_dt.Columns.Add(new DataColumn("计费标准", typeof(string)));

            int[] anVariants = { 102, 103, 104, 106, 108 };
            // Each of these codes gets the same two rows: at or below 24 cores, and above 24
            // cores.
            foreach (int nVariant in anVariants)
            {
                m_dt.Rows.Add(new object[] { nVariant, "24芯以下", 0, "芯公里", 0, "计费标准A" });
                m_dt.Rows.Add(new object[] { nVariant, "24芯以上", 0, "芯公里", 0, "计费标准B" });
            }

            m_dt.Rows.Add(new object[] { 205, "终端站、枢纽站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 205, "分路站、转接站", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 205, "中继站", 0, "站", 0, "计费标准C" });

            m_dt.Rows.Add(new object[] { 210, "终端站、枢纽站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 210, "分路站、转接站", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 210, "中继站", 0, "站", 0, "计费标准C" });

            m_dt.Rows.Add(new object[] { 212, "终端站、枢纽站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 212, "分路站、转接站", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 212, "中继站", 0, "站", 0, "计费标准C" });

            m_dt.Rows.Add(new object[] { 203, "终端站、枢纽站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 203, "分路站、转接站", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 203, "中继站", 0, "站", 0, "计费标准C" });

            m_dt.Rows.Add(new object[] { 209, "终端站、枢纽站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 209, "分路站、转接站", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 209, "中继站", 0, "站", 0, "计费标准C" });

            m_dt.Rows.Add(new object[] { 207, "天线直径6m以下", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 207, "天线直径8m以下", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 207, "天线直径13m以下", 0, "站", 0, "计费标准C" });
            m_dt.Rows.Add(new object[] { 207, "天线直径20m以下", 0, "站", 0, "计费标准D" });
            m_dt.Rows.Add(new object[] { 207, "天线直径30m以下", 0, "站", 0, "计费标准E" });

            m_dt.Rows.Add(new object[] { 208, "天线直径6m以下", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 208, "天线直径8m以下", 0, "站", 0, "计费标准B" });
            m_dt.Rows.Add(new object[] { 208, "天线直径13m以下", 0, "站", 0, "计费标准C" });
            m_dt.Rows.Add(new object[] { 208, "天线直径20m以下", 0, "站", 0, "计费标准D" });
            m_dt.Rows.Add(new object[] { 208, "天线直径30m以下", 0, "站", 0, "计费标准E" });

            m_dt.Rows.Add(new object[] { 204, "基站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 206, "基站", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 201, "市话局", 0, "门（线）", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 201, "长途局", 0, "路端", 0, "计费标准B" });

            m_dt.Rows.Add(new object[] { 202, "市话局", 0, "门（线）", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 202, "长途局", 0, "路端", 0, "计费标准B" });

            m_dt.Rows.Add(new object[] { 211, "终端站、光再生站（OT站）", 0, "站", 0, "计费标准A" });
            m_dt.Rows.Add(new object[] { 211, "光放站", 0, "站", 0, "计费标准B" });

            // The code is read before GetPreInfo reads it again. Only this local value drives the
            // row filter below.
            int nProjectCode = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID);
            this.GetPreInfo();
            this.varList = Tool.GetStringArray(5);
            this.varFeeList = Tool.GetStringArray(6);
            for (int i = 0; i < 5; i++)
            {
                this.dcsList[i] = 0.0M;
                this.dcsFeeList[i] = 0.0M;
            }

            this.m_dv = new DataView(m_dt, "工程归类码 = " + nProjectCode.ToString(), "", DataViewRowState.CurrentRows);
            int nIndex = 0;
            // With an empty sort string the view keeps insertion order. For code 207, the "6m以下"
            // row therefore pairs with varList[0] and the "30m以下" row with varList[4].
            foreach (DataRowView drv in this.m_dv)
            {
                this.dcsList[nIndex] = GlobalVariant.g_variantTmp.GetDecimalValue(this.varList[nIndex], GlobalVariant.m_nCurrentSPID);
                this.dcsFeeList[nIndex] = GlobalVariant.g_variantTmp.GetDecimalValue(this.varFeeList[nIndex], GlobalVariant.m_nCurrentSPID);
                drv.BeginEdit();
                drv["数量"] = this.dcsList[nIndex];
                drv["费率"] = this.dcsFeeList[nIndex];
                drv.EndEdit();
                nIndex++;
            }
            this.dataGrid_Table.AllowSorting = false;
            // If the current code matches no rows, the whole control is disabled and SaveData
            // writes nothing.
            this.Enabled = (this.m_dv.Count > 0);
            dataGrid_Table.DataSource = m_dv;
            this.m_dv.AllowDelete = false;
            this.m_dv.AllowNew = false;
            this.m_dv.AllowEdit = true;

            this.bModified = false;
        }

        //根据全局变量将信息栏的一些参数传入形成该表的一些参数
        private void GetPreInfo()
        {
            // Also sets the fee library ID used by GetDefaultFee, so it must run before any rate
            // lookup.
            this.m_nFeeID = GlobalVariant.g_variantTmp.GetIntValue("费率库ID", GlobalVariant.m_nCurrentSPID);
            int nProjectCode = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID);
            this.m_strProjectCode = nProjectCode.ToString("0000");
        }

        //得到默认的各费率
        private decimal GetDefaultFee(string strFeeStandard)
        {

            DataTable dt = null;
            // The key is the item name, the four-digit project code and the row's 计费标准, for
            // example ("仪表使用费", "0207", "计费标准C").
            dt = brareria.FeeBank.FeeBankQuery.QueryItem2("通信建设工程其他直接费", this.m_nFeeID, new object[] { "仪表使用费", this.m_strProjectCode, strFeeStandard });

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is used. Its value is parsed with the current
                // culture.
                return Decimal.Parse(dt.Rows[0]["费率值"].ToString());
            }

            // Returns zero when no fee table comes back or it has no rows.
            return 0M;

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid_Table = new GARLETORDataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn_Name = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_Num = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_Unit = new GARLETORTextBoxColumn();
            this.dataGridTextBoxColumn_Fee = new GARLETORTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Table)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid_Table
            // 
            this.dataGrid_Table.CaptionBackColor = System.Drawing.SystemColors.Info;
            this.dataGrid_Table.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid_Table.CaptionText = "仪器仪表数据";
            this.dataGrid_Table.ColumnWidthFixed = false;
            this.dataGrid_Table.DataMember = "";
            this.dataGrid_Table.DefaultFilter = "";
            this.dataGrid_Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid_Table.FullRowSelect = true;
            this.dataGrid_Table.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid_Table.Name = "dataGrid_Table";
            this.dataGrid_Table.NeedFilter = false;
            this.dataGrid_Table.RowHeaderWidth = 7;
            this.dataGrid_Table.RowHeightFixed = true;
            this.dataGrid_Table.Size = new System.Drawing.Size(292, 150);
            this.dataGrid_Table.TabIndex = 0;
            this.dataGrid_Table.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.dataGrid_Table.TreatDblClickRow = false;
            this.dataGrid_Table.TreatEnterToTab = true;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.DataGrid = this.dataGrid_Table;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn_Name,
            this.dataGridTextBoxColumn_Num,
            this.dataGridTextBoxColumn_Unit,
            this.dataGridTextBoxColumn_Fee});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "TAB";
            this.dataGridTableStyle1.RowHeaderWidth = 7;
            // 
            // dataGridTextBoxColumn_Name
            // 
            this.dataGridTextBoxColumn_Name.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn_Name.Col = 0;
            this.dataGridTextBoxColumn_Name.Format = "";
            this.dataGridTextBoxColumn_Name.FormatInfo = null;
            this.dataGridTextBoxColumn_Name.HeaderText = "参数名称";
            this.dataGridTextBoxColumn_Name.MappingName = "参数名称";
            this.dataGridTextBoxColumn_Name.NullText = "";
            this.dataGridTextBoxColumn_Name.ReadOnly = true;
            this.dataGridTextBoxColumn_Name.Width = 140;
            // 
            // dataGridTextBoxColumn_Num
            // 
            this.dataGridTextBoxColumn_Num.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.dataGridTextBoxColumn_Num.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn_Num.Col = 1;
            this.dataGridTextBoxColumn_Num.Format = "G0";
            this.dataGridTextBoxColumn_Num.FormatInfo = null;
            this.dataGridTextBoxColumn_Num.HeaderText = "数量";
            this.dataGridTextBoxColumn_Num.MappingName = "数量";
            this.dataGridTextBoxColumn_Num.NullText = "0.00000000000000";
            this.dataGridTextBoxColumn_Num.Width = 65;
            // 
            // dataGridTextBoxColumn_Unit
            // 
            this.dataGridTextBoxColumn_Unit.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn_Unit.Col = 2;
            this.dataGridTextBoxColumn_Unit.Format = "";
            this.dataGridTextBoxColumn_Unit.FormatInfo = null;
            this.dataGridTextBoxColumn_Unit.HeaderText = "单位";
            this.dataGridTextBoxColumn_Unit.MappingName = "单位";
            this.dataGridTextBoxColumn_Unit.NullText = "";
            this.dataGridTextBoxColumn_Unit.ReadOnly = true;
            this.dataGridTextBoxColumn_Unit.Width = 55;
            // 
            // dataGridTextBoxColumn_Fee
            // 
            this.dataGridTextBoxColumn_Fee.BrushColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            this.dataGridTextBoxColumn_Fee.Col = 3;
            this.dataGridTextBoxColumn_Fee.Format = "g0";
            this.dataGridTextBoxColumn_Fee.FormatInfo = null;
            this.dataGridTextBoxColumn_Fee.HeaderText = "费率";
            this.dataGridTextBoxColumn_Fee.MappingName = "费率";
            this.dataGridTextBoxColumn_Fee.NullText = "0.00000000000";
            this.dataGridTextBoxColumn_Fee.Width = 65;
            // 
            // ApplianceTable
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGrid_Table});
            this.Name = "ApplianceTable";
            this.Size = new System.Drawing.Size(292, 150);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Table)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //刷新表格中的数据，用于计算器显示部分和数据表的数据同步
        public void RefreshTableData()
        {
            int nProjectCode = GlobalVariant.g_variantTmp.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID);
            // Re-filters the existing view so the grid follows a project code changed elsewhere.
            m_dv.RowFilter = "工程归类码 = " + nProjectCode.ToString();
            this.Enabled = (m_dt.Select("工程归类码 = " + nProjectCode.ToString()).Length > 0);

            this.GetPreInfo();

            // Existing rates are overwritten with fee-bank defaults. Quantities are kept.
            foreach (DataRowView drv in this.m_dv)
            {
                drv["费率"] = this.GetDefaultFee(drv["计费标准"].ToString());
            }

            // The grid is redrawn only while the control is shown.
            if (this.Visible)
            {
                dataGrid_Table.Refresh();
            }

            // The reverse of the load loop: each visible row's quantity and rate go back into the
            // global store under the positionally matched names.
            for (int i = 0; i < m_dv.Count; i++)
            {
                this.dcsList[i] = (decimal)m_dv[i]["数量"];
                GlobalVariant.g_variantTmp.Add(this.varList[i], this.dcsList[i], DataType.FLOAT, GlobalVariant.m_nCurrentSPID);
                this.dcsFeeList[i] = (decimal)m_dv[i]["费率"];
                GlobalVariant.g_variantTmp.Add(this.varFeeList[i], this.dcsFeeList[i], DataType.FLOAT, GlobalVariant.m_nCurrentSPID);
            }
            // Writing rates above fires ColumnChanged and sets the flag. Clearing it here keeps a
            // refresh from counting as a user edit.
            this.bModified = false;
        }

        /// <summary>
        /// Reports whether any cell changed since the last load, refresh or save.
        /// </summary>
        public bool IsModified
        {
            get { return this.bModified; }
        }

        /// <summary>
        /// Returns whether the table had changed before this save, then clears the flag, even when
        /// the control is disabled.
        /// </summary>
        public bool SaveData(DataRow row)
        {
            bool bModifiedOld = bModified;
            if (Enabled)
            {
                // Ends any edit still in progress in the grid before values are read, so the cell
                // being typed into is included.
                dataGrid_Table.EndEditDataGrid();
                for (int i = 0; i < m_dv.Count; i++)
                {
                    this.dcsList[i] = (decimal)m_dv[i]["数量"];
                    GlobalVariant.g_variantTmp.Add(this.varList[i], this.dcsList[i], DataType.FLOAT, GlobalVariant.m_nCurrentSPID);
                    this.dcsFeeList[i] = (decimal)m_dv[i]["费率"];
                    GlobalVariant.g_variantTmp.Add(this.varFeeList[i], this.dcsFeeList[i], DataType.FLOAT, GlobalVariant.m_nCurrentSPID);
                    // The caller's row must have columns named after every entry used from varList
                    // and varFeeList.
                    row[this.varList[i]] = this.dcsList[i];
                    row[this.varFeeList[i]] = this.dcsFeeList[i];
                }
                // Runs after every row has been written, so the transfer sees this save's values.
                this.TransAllPreDefinedValue();
            }
            this.bModified = false;
            return bModifiedOld;
        }

        public void TransAllPreDefinedValue()
        {
            LantaNor.TableTreatCls.TransVariant(GlobalVariant.g_variantTmp, GlobalVariant.m_nCurrentSPID, -1);
        }

        internal void Initial()
        {
            try
            {
                // Failures while building the table are swallowed. The panel then comes up empty
                // and disabled, with no error shown, and SaveData skips it.
                CreateDataTableData();
            }
            catch
            {
                // m_dt may still have been created before the failure, so the lines below run
                // either way.
                this.Enabled = false;
            }

            // Name and unit cells are disabled through the event; quantity and rate stay editable.
            SetIndexOfColumn(dataGridTextBoxColumn_Name, true);
            SetIndexOfColumn(dataGridTextBoxColumn_Unit, true);

            // The input method is turned off for the numeric columns, so typed digits go straight
            // into the cell.
            this.dataGridTextBoxColumn_Num.TextBox.ImeMode = ImeMode.Disable;
            this.dataGridTextBoxColumn_Fee.TextBox.ImeMode = ImeMode.Disable;

            // Subscribed only after the table is filled, so loading the initial values does not
            // mark the table modified.
            m_dt.ColumnChanged += new DataColumnChangeEventHandler(dt_ColumnChanged);
        }
    }
}
