/*
 * Builds and runs the dialog that edits the section ("分段") table of a domestic material or
 * domestic equipment fee sheet, with per-section fee rates and discounts shown in a DevExpress
 * banded grid. The constructor edits the caller's table in place: it derives default column values
 * by filling a temporary row from the fee library through GetDefaultPieceData and
 * GetMaterialYJFee. It then binds a copy of that table to the grid. When a rate column gets focus,
 * its drop-down is filled once from the fee library and the label list is cached per field.
 * Formatting, parsing and custom drawing then share that cached list through m_listText. The OK
 * button commits pending edits, copies the equipment-wide discount text into every row, and sets
 * DialogResult to OK only when the copy has been changed.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NorvaNia;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using brareria.FeeBank;


namespace brareria.ZennoTo
{
    internal partial class Tab4SectionForm : Form
    {
        private Button buttonOK;
        protected internal ImageList imageList1;
        private Button buttonCancel;
        private IContainer components;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView_Section;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col序号;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col描述;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col供销部门手续费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col光缆类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col电缆类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col钢材类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col塑料类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col木材类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col水泥类运杂费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col包装费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col采购及保管费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col运输保险费费率;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col优惠系数;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col显示段标题;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit序号;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit优惠;
        private DevExpress.XtraGrid.GridControl gridControl_Section;
        /// <summary>
        /// Name of the column in m_dtData that holds a section ID; used to find the data rows that
        /// belong to the focused section.
        /// </summary>
        private string m_strFieldPiece;
        /// <summary>
        /// The caller's section table; its column defaults and ID auto-increment settings are
        /// changed by the constructor.
        /// </summary>
        DataTable m_dtSectionSrc;
        /// <summary>
        /// Working copy bound to the grid; edits go here, not to m_dtSectionSrc.
        /// </summary>
        internal DataTable m_dtSection;
        internal GridView gridView_Parent = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox供销部门手续费;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox光缆类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox电缆类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox钢材类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox塑料类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox木材类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox水泥类;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox包装费;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox采购及保管费;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox运输保险费;
        private Button button_RefreshPiece;
        /// <summary>
        /// True when the dialog edits the material section table, false for equipment; it selects
        /// fee-library categories and which columns are shown.
        /// </summary>
        bool m_bMaterial = false;
        int m_nTypeID = -1;
        /// <summary>
        /// Fee library ID used by every FeeBankQuery.QueryItem call in this form.
        /// </summary>
        int m_nFeeID = -1;
        /// <summary>
        /// Labels drawn by the drop-down of the rate column that has focus; index i labels combo
        /// item i, so it must stay in the same order as the combo items.
        /// </summary>
        ArrayList m_listText = null;
        /// <summary>
        /// Cache of label lists keyed by column field name, so each rate column's drop-down is
        /// built from the fee library only once.
        /// </summary>
        SortedList m_sorted费率2列表 = new SortedList();
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col运杂费费率;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox运杂费;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col段合计后优惠系数;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col段合计后优惠描述;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private TextBox textBox_ZJYHDesc;
        private Label label1;
        private Label label_ZJYH;
        private ButtonEdit textBox_ZJYH;
        DataTable m_dtData;
        /// <summary>
        /// Lazily loaded control-info rows for the current single project; loaded at most once per
        /// form instance.
        /// </summary>
        DataTable m_dtSection单项工程表四甲控制信息表 = null;


        
        public Tab4SectionForm(int nTypeID, bool bMaterial, DataTable dtSection, DataTable dtData, string strSectionField)
        {
            InitializeComponent();
            // Kept for 供销部门手续费_Button_Click, which filters m_dtData by this column.
            this.m_strFieldPiece = strSectionField;
            if(gridControl_Section.Styles.Contains("BandPanel"))
            {
                DevExpress.Utils.ViewStyle style = gridControl_Section.Styles["BandPanel"]; 
                style.HAlignment = HorzAlignment.Center;
                style.Font = new Font("宋体", 9, FontStyle.Bold);
            }

            m_nFeeID = GlobalVariant.g_variantList.GetIntValue("费率库ID", GlobalVariant.m_nCurrentSPID);

            m_nTypeID = nTypeID;
            m_bMaterial = bMaterial;
            m_dtSectionSrc = dtSection;
            m_dtData = dtData;
            // New rows get IDs counting down by one, so IDs of rows added here grow more negative.
            m_dtSectionSrc.Columns["ID"].AutoIncrement = true;
            m_dtSectionSrc.Columns["ID"].AutoIncrementStep = -1;

            // A temporary row that is never added to the table; it only collects the default fee
            // rates computed from the fee library, which become column defaults below.
            DataRow row = m_dtSectionSrc.NewRow();
            // Source ID 1 makes 供销部门手续费 default to the 材料费 rate rather than the equipment rate
            // used for source 3.
            GetDefaultPieceData(row , 1);

            foreach(DataColumn col in m_dtSectionSrc.Columns)
            {
                if(!col.AutoIncrement)
                {
                    // Columns are checked in this order, so a column named 序号 that is also a
                    // string still gets 1, and any rate column gets the looked-up rate instead of
                    // 0 or an empty string.
                    if((bMaterial && col.ColumnName == "主要材料")
                       ||(!bMaterial && col.ColumnName == "安装类别"))
                    {
                        col.DefaultValue = m_nTypeID;
                    }
                    else if(col.ColumnName == "单项工程ID")
                    {
                        col.DefaultValue = GlobalVariant.m_nCurrentSPID;
                    }
                    else if(col.ColumnName == "序号" || col.ColumnName =="显示段标题")
                    {
                        col.DefaultValue = 1;
                    }
                    else if(col.ColumnName.EndsWith("费率"))
                    {
                        col.DefaultValue = row[col];
                    }
                    else if(col.DataType == typeof(string))
                    {
                        col.DefaultValue = "";
                    }
                    else
                    {
                        col.DefaultValue = 0;
                    }
                }
            }
            row.Delete();

            // The copy carries the new defaults; AcceptChanges marks every copied row unchanged,
            // so only edits made in this dialog count as modifications at OK time.
            m_dtSection = m_dtSectionSrc.Copy();
            m_dtSection.AcceptChanges();

		    // Columns, bands and controls are removed inside BeginInit/EndInit so the view is
		    // re-laid out once.
		    this.bandedGridView_Section.BeginInit();
            if(bMaterial)
            {
                this.Text = "国内材料分段表";
                // The material sheet uses the six per-category freight rates, so the single 运杂费
                // column and the section-total discount column and controls are removed.
                gridBand3.Columns.Remove(col运杂费费率);
                gridBand4.Columns.Remove(col段合计后优惠系数);
                gridBand4.Columns.Remove(col段合计后优惠描述);
                Controls.Remove(label_ZJYH);
                Controls.Remove(textBox_ZJYH);
                Controls.Remove(label1);
                Controls.Remove(textBox_ZJYHDesc);

                // With this switch set, the material sheet shows no discount column, and new rows
                // cannot be added or removed through the grid.
                if(Utility.表四材料表忽略优惠)
                {
                    gridBand4.Columns.Remove(col优惠系数);
                    bandedGridView_Section.OptionsView.ShowNewItemRow = false;
                    gridControl_Section.EmbeddedNavigator.Buttons.Remove.Visible = false;
                }
            }
            else
            {
                // The section-total discount fields are read from the first row, so the equipment
                // table must already hold at least one row.
                textBox_ZJYH.Text = m_dtSection.Rows[0]["设备段合计后优惠"].ToString();
                textBox_ZJYHDesc.Text = m_dtSection.Rows[0]["设备段合计后优惠描述"].ToString();
                this.Text = "国内设备分段表";
                gridBand3.Caption ="费率";
                bandedGridView_Section.Columns.Remove(col光缆类运杂费费率);
                bandedGridView_Section.Columns.Remove(col电缆类运杂费费率);
                bandedGridView_Section.Columns.Remove(col钢材类运杂费费率);
                bandedGridView_Section.Columns.Remove(col塑料类运杂费费率);
                bandedGridView_Section.Columns.Remove(col木材类运杂费费率);
                bandedGridView_Section.Columns.Remove(col水泥类运杂费费率);
                bandedGridView_Section.Bands.Remove(gridBand2);
            }
		    this.bandedGridView_Section.EndInit();
            // In read-only mode the grid, its navigator and OK are disabled, so the dialog can
            // only be closed without saving.
            if(GlobalVariant.m_bReadOnly)
            {
                bandedGridView_Section.OptionsBehavior.Editable = false;
                gridControl_Section.UseEmbeddedNavigator = false;
                buttonOK.Enabled = false;
            }

            gridControl_Section.DataSource = m_dtSection;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not from finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        private void Tab4SectionForm_Load(object sender, EventArgs e)
        {
            if(Owner != null)
                Icon = Owner.Icon;

            // Each caption is used as the lookup key for its display name, so captions are
            // replaced with the names GlobalVariant returns.
            col包装费费率.Caption = GlobalVariant.Get表四费用名称(col包装费费率.Caption);
            col供销部门手续费费率.Caption = GlobalVariant.Get表四费用名称(col供销部门手续费费率.Caption);
            col运输保险费费率.Caption = GlobalVariant.Get表四费用名称(col运输保险费费率.Caption);
            col采购及保管费费率.Caption = GlobalVariant.Get表四费用名称(col采购及保管费费率.Caption);
        }
        /// <summary>
        /// Shows stored decimal rates as percentages with three decimals, e.g. 0.0125 displays as
        /// 1.250 percent; null and non-decimal values are left to the default formatting.
        /// </summary>
        private void repositoryItemComboBoxFee_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if(e.Value == null)
                return;

            if(e.Value is decimal)
            {
                e.Handled = true;
                e.Value = ((decimal)e.Value).ToString("p03");
            }
        }

        private void repositoryItemComboBoxFee_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Marked handled on every path, so the editor always receives the value computed here.
            e.Handled = true;
            if(e.Value is decimal)
            {
                return;
            }
            // Anything that is neither a decimal nor a string, including null, becomes 0.
            if(e.Value == null || !(e.Value is string))
            {
                e.Value = 0m;
                return;
            }
            string strValue = e.Value as string;
            // Text without a percent sign is read as a fraction, with one as a percentage:
            // "0.0125" gives 0.0125 and "1.25%" gives 1.25 / 100 = 0.0125.
            if(!strValue.EndsWith("%"))
                e.Value = decimal.Parse(strValue);
            else
                e.Value = decimal.Parse(strValue.TrimEnd('%'))/100;
        }

        /// <summary>
        /// Combo items hold bare decimals, so the drop-down draws the label text at the same index
        /// in m_listText instead; indices outside the list are left to the default drawing.
        /// </summary>
        private void repositoryItemComboBoxFee_DropDownCustomDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if(e.Index < 0 || e.Index >= m_listText.Count)
                return;
            string text = m_listText[e.Index] as string;
            if(e.State == System.Windows.Forms.DrawItemState.Selected)
            {
                // The selected item is painted white on blue, and the other items use the style's
                // own brushes.
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(text, e.Style.Font, Brushes.White, e.Bounds);

            }
            else
            {
                e.Graphics.FillRectangle(e.Style.BackBrush, e.Bounds);
                e.Graphics.DrawString(text, e.Style.Font, e.Style.ForeBrush, e.Bounds);
            }

            e.Handled = true;
        }
        private void repositoryItemComboBoxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closing the editor right after a pick writes the chosen rate into the row at once
            // instead of when focus leaves the cell.
            bandedGridView_Section.CloseEditor();
        }
        /// <summary>
        /// Looks up the freight rate for a haul distance and writes it into the row: the material
        /// branch writes the column that matches type, and the equipment branch writes 运杂费费率.
        /// </summary>
        private void GetMaterialYJFee(int dist, DataRow row, string type)
        {
            string strCondition = "";
            string strCondition2 = "";
            // Distance bands are inclusive at the top: 100 gives "100以下", 150 gives "101-200", and
            // 2000 gives "1751-2000".
            if(dist <= 100)
            {
                strCondition = "100以下";
            }
            else if(dist <= 200)
            {
                strCondition = "101-200";
            }
            else if(dist <= 300)
            {
                strCondition = "201-300";
            }
            else if(dist <= 400)
            {
                strCondition = "301-400"; 
            }
            else if(dist <= 500)
            {
                strCondition = "401-500";
            }
            else if(dist <= 750)
            {
                strCondition = "501-750";
            }
            else if(dist <= 1000)
            {
                strCondition = "751-1000";
            }
            else if(dist <= 1250)
            {
                strCondition = "1001-1250";
            }
            else if(dist <= 1500)
            {
                strCondition = "1251-1500";
            }
            else if(dist <= 1750)
            {
                strCondition = "1501-1750";
            }
            else if(dist <= 2000)
            {
                strCondition = "1751-2000";
            }
            else
            {
                // Beyond 2000 the first lookup fetches the per-250 increment, and strCondition2
                // names the 1751-2000 band used as the base.
                strCondition = ">2000每增250";
                strCondition2 = "1751-2000";
            }
            
            DataTable dtFee;
            if(m_bMaterial)
            {
                dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率", strCondition, type});
                DataRowCollection rows = dtFee.Rows;
                // When the library has no row for this band and type, the column keeps the value
                // it had before the call.
                if(rows.Count > 0)
                {
                    switch(type)
                    {
                    case "光缆":
                        row["光缆类运杂费费率"] = rows[0]["费率值"];
                        break;
                    case "电缆":
                        row["电缆类运杂费费率"] = rows[0]["费率值"];
                        break;
                    case "钢材及其他":
                        row["钢材类运杂费费率"] = rows[0]["费率值"];
                        break;
                    case "木材及木制品":
                        row["木材类运杂费费率"] = rows[0]["费率值"];
                        break;
                    case "水泥及水泥制品":
                        row["水泥类运杂费费率"] = rows[0]["费率值"];
                        break;
                    case "塑料及塑料制品":
                        row["塑料类运杂费费率"] = rows[0]["费率值"];
                        break;
                    }
                }

                // Final rate = base rate for 1751-2000 + whole 250 steps × increment, computed
                // with integer division; e.g. a distance of 2600 gives (2600 - 2000) / 250 = 2, so
                // base + 2 × increment, and 2100 gives 0 steps, so only the base.
                if(strCondition2.Length > 0)
                {
                    dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率", strCondition2, type});
                    int nDiv = (dist - 2000)/250;
                    decimal fC = decimal.Parse(nDiv.ToString());

                    DataRowCollection rowsDef = dtFee.Rows;

                    if(rows.Count > 0 && rowsDef.Count > 0)
                    {
                        switch(type)
                        {
                        case "光缆":
                            row["光缆类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["光缆类运杂费费率"];
                            break;
                        case "电缆":
                            row["电缆类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["电缆类运杂费费率"];
                            break;
                        case "钢材及其他":
                            row["钢材类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["钢材类运杂费费率"];
                            break;
                        case "木材及木制品":
                            row["木材类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["木材类运杂费费率"];
                            break;
                        case "水泥及水泥制品":
                            row["水泥类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["水泥类运杂费费率"];
                            break;
                        case "塑料及塑料制品":
                            row["塑料类运杂费费率"] = Convert.ToDecimal(rowsDef[0]["费率值"]) + fC*(decimal)row["塑料类运杂费费率"];
                            break;
                        }
                    }
                }
            }
            else
            {
                // Both columns are zeroed first; 包装费费率 stays 0 for equipment because no lookup
                // follows for it.
                row["运杂费费率"] = 0m; 
                row["包装费费率"] = 0m; 

                // The equipment lookup passes no type condition, so the type argument is not used
                // on this branch.
                dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"运杂费", strCondition, null});
                row["运杂费费率"] = dtFee.Rows[0]["费率值"];
                if(strCondition2.Length > 0)
                {
                    dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"运杂费", strCondition2, null});
                    int nDiv = (dist - 2000)/250;
                    decimal fC = decimal.Parse(nDiv.ToString());
                    // Same base-plus-steps rule as the material branch, using the 运杂费 rows of the
                    // equipment category.
                    row["运杂费费率"] = decimal.Parse(dtFee.Rows[0]["费率值"].ToString()) + fC*(decimal)row["运杂费费率"]; 
                }
            }
        }
        /// <summary>
        /// 默认分段信息
        /// 费率根据国内材料费、包装费、运杂费、采购及保管费及运输保险费
        /// </summary>
        /// <param name="row"></param>
        /// <param name="nMaterialSourceID"></param>
        private void GetDefaultPieceData(DataRow row, int nMaterialSourceID)
        {
            // Every haul distance starts at 100, which falls in the lowest band, and is kept when
            // no stored value replaces it.
            int nOptDistance = 100;
            int nOptiLan = 100;
            int nOptBarrelRope = 100;
            int nOptSteel = 100;
            int nOptPlastic = 100;
            int nWood = 100;
            int nCement = 100;

            bool bEquipFuZhuang = true;
            // In standard mode, distances and the transfer flag come from the project's
            // control-info table; otherwise they come from the project variant list, and the
            // equipment distance stays at 100.
            if(GlobalVariant.m_bStandardGYS)
            {
                if(m_dtSection单项工程表四甲控制信息表 == null)
                {
                    m_dtSection单项工程表四甲控制信息表 = new DataTable();
                    string cmdTxt = string.Format("Select * From 单项工程表四甲控制信息表 Where 单项工程ID = {0}",GlobalVariant.m_nCurrentSPID);
                    Tool.GetProjectDataAdapter(cmdTxt).Fill(m_dtSection单项工程表四甲控制信息表);
                }
                if(m_dtSection单项工程表四甲控制信息表.Rows.Count > 0)
                {
                    DataRow drConvert = m_dtSection单项工程表四甲控制信息表.Rows[0];
                    // Each field is read on its own, so a missing or non-int value keeps only that
                    // distance at its default.
                    try{nOptDistance = (int)drConvert["设备运距"];}catch(Exception){}
                    try{nOptiLan = (int)drConvert["光缆运距"];}catch(Exception){}
                    try{nOptBarrelRope = (int)drConvert["电缆运距"];}catch(Exception){}
                    try{nOptSteel = (int)drConvert["钢材运距"];}catch(Exception){}
                    try{nOptPlastic = (int)drConvert["塑料运距"];}catch(Exception){}
                    try{nWood = (int)drConvert["木材运距"];}catch(Exception){}
                    try{nCement = (int)drConvert["水泥运距"];}catch(Exception){}
                    try{
                        // This flag picks the "二级中转" condition when true and "不需中转" when false for
                        // 供销部门手续费.
                        bEquipFuZhuang = Convert.ToBoolean(drConvert["设备购置费"]);
                    }
                    catch(Exception){}
                }
            }
            else
            {
                nOptiLan = GlobalVariant.g_variantList.GetIntValue("光缆运距", GlobalVariant.m_nCurrentSPID);
                nOptBarrelRope = GlobalVariant.g_variantList.GetIntValue("电缆运距", GlobalVariant.m_nCurrentSPID);
                nOptSteel = GlobalVariant.g_variantList.GetIntValue("钢材运距", GlobalVariant.m_nCurrentSPID);
                nOptPlastic = GlobalVariant.g_variantList.GetIntValue("塑料运距", GlobalVariant.m_nCurrentSPID);
                nWood = GlobalVariant.g_variantList.GetIntValue("木材运距", GlobalVariant.m_nCurrentSPID);
                nCement = GlobalVariant.g_variantList.GetIntValue("水泥运距", GlobalVariant.m_nCurrentSPID);
            }

            if(m_bMaterial)
            {
                // All six freight columns start at 0, so a category with no matching fee-library
                // row ends at 0.
                row["光缆类运杂费费率"] = 0m; 
                row["电缆类运杂费费率"] = 0m;
                row["钢材类运杂费费率"] = 0m;
                row["木材类运杂费费率"] = 0m;
                row["水泥类运杂费费率"] = 0m;
                row["塑料类运杂费费率"] = 0m;

                GetMaterialYJFee(nOptiLan, row, "光缆"); 
                GetMaterialYJFee(nOptBarrelRope, row, "电缆"); 
                GetMaterialYJFee(nOptSteel, row, "钢材及其他"); 
                GetMaterialYJFee(nWood, row, "木材及木制品");
                GetMaterialYJFee(nCement, row, "水泥及水泥制品"); 
                GetMaterialYJFee(nOptPlastic, row, "塑料及塑料制品");

                DataTable dtFee = null;
                if(nMaterialSourceID == 3)
                {
                    string sFeeCond = bEquipFuZhuang ? "二级中转": "不需中转";
                    dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"供销部门手续费", sFeeCond, null});
                    row["供销部门手续费费率"] = dtFee.Rows[0]["费率值"];
                }
                else
                {
                    dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"供销部门手续费", null, null});
                    row["供销部门手续费费率"] = dtFee.Rows[0]["费率值"];
                }
                
                dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"包装费", null, null});
                row["包装费费率"] = dtFee.Rows[0]["费率值"];
                
                if(GlobalVariant.m_bStandardGYS)
                {
                    // In standard mode the classification code is divided by 100 to index the
                    // project-type names, e.g. code 300 gives 300 / 100 - 1 = 2 and selects
                    // "邮政设备安装工程".
                    int nType2 = GlobalVariant.g_variantList.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID)/100 - 1;
                    string[] cond_type2 = {"通信线路工程","通信设备安装工程","邮政设备安装工程",
                                          "通信管道工程","专用房屋建筑及其他","空调设备安装工程","自由归类的通信工程","长线大修工程"};
                    dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"材料采购保管费", cond_type2[nType2], null});
                }
                else
                {
                    // Otherwise the code is offset from 801, e.g. 802 gives index 1 and condition
                    // "0802".
                    int nType2 = GlobalVariant.g_variantList.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID) - 801;
                    string[] cond_type2 = {"0801","0802","0803"};
                    dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"材料采购保管费", cond_type2[nType2], null});
                }
                row["采购及保管费费率"] = dtFee.Rows[0]["费率值"];
                dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"运输保险费", null, null});
                row["运输保险费费率"] = dtFee.Rows[0]["费率值"];
                row["新加"] = 0;
            }
            else
            {
                // Equipment uses one distance and writes 运杂费费率 and a zero 包装费费率; the type string
                // is ignored on that branch.
                GetMaterialYJFee(nOptDistance, row, "设备运距");

                string sFeeCond = bEquipFuZhuang? "二级中转": "不需中转";
                DataTable dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"供销部门手续费", sFeeCond, null});
                row["供销部门手续费费率"] = dtFee.Rows[0]["费率值"];
                // A type ID of 1 selects the "需安装设备" storage rate, and any other ID selects
                // "不需安装设备".
                sFeeCond = this.m_nTypeID == 1 ? "需安装设备":"不需安装设备";
                dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"采购及保管费", sFeeCond, null});
                row["采购及保管费费率"] = dtFee.Rows[0]["费率值"];
                dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"运输保险费", null, null});
                row["运输保险费费率"] = dtFee.Rows[0]["费率值"];
                row["新加"] = 0;
           }
        }
        /// <summary>
        /// Builds a drop-down label of name, tab(s) and the formatted value; names shorter than 8
        /// characters get two tabs so the values line up, e.g. "材料包装费" and 0.01 give "材料包装费", two
        /// tabs, then 1.00 percent.
        /// </summary>
        private string FormatValue(string name, double data, string formatstring)
        {
            return string.Format((name.Length < 8 ? "{0}\t\t{1}" : "{0}\t{1}"), name, data.ToString(formatstring));
        }
        /// <summary>
        /// Fills the column's combo with the rates of hTab in the sorted order of their label keys,
        /// caches that label list under the column's field name, and makes it the current list for
        /// drawing.
        /// </summary>
        private void AddComboxItems(GridColumn col, Hashtable hTab)
        {
            ArrayList listCols = new ArrayList();
            {
                IDictionaryEnumerator _enumerator = hTab.GetEnumerator();	
                while (_enumerator.MoveNext())
                {
                    listCols.Add(_enumerator.Key);
                }
                // Sorting happens before the items are added, so combo item i and label i always
                // refer to the same rate.
                listCols.Sort(new GARLETORSortCompare());
                // The column's editor must be a RepositoryItemComboBox.
                RepositoryItemComboBox com = (col.ColumnEdit as RepositoryItemComboBox);
                com.Items.BeginUpdate();
                com.Items.Clear();
                foreach(string key in listCols)
                {
                    com.Items.Add(Convert.ToDecimal(hTab[key]));
                }
                com.Items.EndUpdate();

                m_sorted费率2列表[col.FieldName] = listCols;
                m_listText = listCols;
            }
        }
        private ArrayList GetFeeList(GridColumn col)
        {
            if(m_sorted费率2列表.Contains(col.FieldName))
            {
                return m_sorted费率2列表[col.FieldName] as ArrayList;
            }
            return null;
        }
        /// <summary>
        /// Builds or reuses the 供销部门手续费 drop-down; for materials it is rebuilt on every focus,
        /// because its rate source depends on the focused section's data rows.
        /// </summary>
        private void 供销部门手续费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(m_bMaterial || list == null)
            {
                DataTable dtFee = null;
                if(m_bMaterial == false && list == null)
                {
                    dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"供销部门手续费", null, null});
                }
                else if(m_bMaterial == true)
                {
                    int nType=1;
                    try
                    {
                        // Any failure inside this block, including a missing focused row value,
                        // leaves nType at 1 and the 材料费 rates.
                        DataRow row = bandedGridView_Section.GetDataRow(bandedGridView_Section.FocusedRowHandle);
                        if(row == null)
                            return;
                        int nPieceID = (int)row["ID"];

                        // Only current rows of m_dtData whose section column equals the focused
                        // section's ID are considered.
                        DataRow[] rows = m_dtData.Select(m_strFieldPiece + "=" + nPieceID,"",DataViewRowState.CurrentRows);
                        int nCount = rows.Length;
                        if(nCount > 0)
                        {
                            int nSource = (int)rows[0]["材料来源ID"];
                            // Type 3 is chosen only when every linked row has source ID 3: sources
                            // 3,3,3 give 3, and 3,1 break out with 1. A single row with source 3
                            // also gives 3, since the loop ends with i equal to nCount.
                            if(nSource == 3)
                            {
                                int i = 1;
                                for(;i<nCount;i++)
                                {
                                    if(!rows[i]["材料来源ID"].Equals(nSource))
                                    {
                                        nType = 1;
                                        break;
                                    }
                                }
                                if(i == nCount)
                                {
                                    nType = 3;
                                }
                            }
                        }
                    }
                    catch(Exception){}
                    if(nType == 1)
                    {
                        dtFee = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"供销部门手续费", null, null});
                    }
                    else
                    {
                        dtFee = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"供销部门手续费", null, null});
                    }

                }

                if(dtFee != null || list == null)
                {
                    Hashtable ht费率 = new Hashtable();
                    string key;
                    double fee;
                    string text;
                    // For materials every label uses the same name, so rows with equal rates give
                    // equal keys, and Hashtable.Add throws on a duplicate key.
                    foreach(DataRow row in dtFee.Rows)
                    {
                        if(m_bMaterial)
                        {
                            key = "供销手续费费率";
                        }
                        else
                        {
                            key = row["条件"].ToString();
                        }
                        fee = (double)row["费率值"];
                        text = FormatValue(key, fee, "p");
                        ht费率.Add(text, (double)row["费率值"]);
                    }
                    {
                        AddComboxItems(col, ht费率);
                    }
                }
            }
            else
            {
                // The cached list becomes current so the drop-down draws the labels that belong to
                // this column.
                m_listText = list;
            }
        }
        /// <summary>
        /// The 包装费 drop-down is filled only for materials; for equipment the combo is left as it
        /// is.
        /// </summary>
        private void 包装费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                Hashtable ht费率 = new Hashtable();
                if(m_bMaterial)
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"包装费", null, null});
                    foreach(DataRow row in dt费率.Rows)
                    {
                        string key = "材料包装费";
                        double fee = (double)row["费率值"];
                        string text = FormatValue(key, fee, "p");
                        ht费率.Add(text, fee);
                    }
                    {
                        AddComboxItems(col, ht费率);
                    }
                }
            }
            else
            {
                m_listText = list;
            }
        }

        /// <summary>
        /// Builds the equipment 运杂费 drop-down from every distance band of the fee library, labelled
        /// by each row's condition text.
        /// </summary>
        private void 运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                if(!m_bMaterial)
                {
                    dt费率 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"运杂费", null, null});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        /// <summary>
        /// The six per-category freight handlers differ only in the category passed as the third
        /// query condition; each lists all distance bands for that category.
        /// </summary>
        private void 光缆类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"光缆"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        private void 电缆类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"电缆"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        private void 钢材类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"钢材及其他"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        private void 塑料类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"塑料及塑料制品"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        private void 木材类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"木材及木制品"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        private void 水泥类运杂费_Button_Click(GridColumn col)
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"器材运杂费率",null,"水泥及水泥制品"});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        /// <summary>
        /// The storage-rate list follows the same rules as GetDefaultPieceData: equipment picks by
        /// type ID, and materials pick the project type from the classification code divided by
        /// 100.
        /// </summary>
        private void 采购及保管费_Button_Click(GridColumn col)   
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                if(!m_bMaterial)
                {
                    if(m_nTypeID == 1)
                    {
                        dt费率 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"采购及保管费", "需安装设备", null});
                    }
                    else
                    {
                        dt费率 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"采购及保管费", "不需安装设备", null});
                    }
                }
                else
                {
                    int nTyep2 = GlobalVariant.g_variantList.GetIntValue("工程归类码", GlobalVariant.m_nCurrentSPID)/100 - 1;
                    string[] cond_type2 = {"通信线路工程","通信设备安装工程","邮政设备安装工程",
                                          "通信管道工程","专用房屋建筑及其他","空调设备安装工程","自由归类的通信工程","长线大修工程"};
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"材料采购保管费",cond_type2[nTyep2],null});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = row["条件"].ToString();
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        /// <summary>
        /// Insurance labels are fixed names, so each label differs only by its formatted rate.
        /// </summary>
        private void 运输保险费_Button_Click(GridColumn col)       
        {
            ArrayList list = GetFeeList(col);
            if(list == null)
            {
                DataTable dt费率 = null;
                if(!m_bMaterial)
                {
                    dt费率 = FeeBankQuery.QueryItem("设备、工器具购置费", m_nFeeID, new object[]{"运输保险费", null, null});
                }
                else
                {
                    dt费率 = FeeBankQuery.QueryItem("材料费", m_nFeeID, new object[]{"运输保险费", null, null});
                }
                Hashtable ht费率 = new Hashtable();
                foreach(DataRow row in dt费率.Rows)
                {
                    string key = "材料保险费率";
                    if(!m_bMaterial)
                    {
                        key = "设备保险费率";
                    }
                    double fee = (double)row["费率值"];
                    string text = FormatValue(key, fee, "p");
                    ht费率.Add(text, fee);
                }
                AddComboxItems(col, ht费率);
            }
            else
            {
                m_listText = list;
            }
        }
        /// <summary>
        /// Dispatches on the newly focused column so its drop-down is ready before the user opens
        /// it; any other column changes nothing.
        /// </summary>
        private void bandedGridView_Section_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            GridColumn col = e.FocusedColumn;
            if(col == col供销部门手续费费率)
            {
                供销部门手续费_Button_Click(col);
            }
            else if(col == col光缆类运杂费费率 )
            {
                光缆类运杂费_Button_Click(col);
            }
            else if(col == col包装费费率)
            {
                包装费_Button_Click(col);
            }
            else if(col == col塑料类运杂费费率 )
            {
                塑料类运杂费_Button_Click(col);
            }
            else if(col == col木材类运杂费费率)
            {
                木材类运杂费_Button_Click(col);
            }
            else if(col == col水泥类运杂费费率)
            {
                水泥类运杂费_Button_Click(col);
            }
            else if(col == col电缆类运杂费费率 )
            {
                电缆类运杂费_Button_Click(col);
            }
            else if(col == col运输保险费费率)
            {
                运输保险费_Button_Click(col);
            }
            else if(col == col采购及保管费费率)
            {
                采购及保管费_Button_Click(col);
            }
            else if(col == col钢材类运杂费费率)
            {
                钢材类运杂费_Button_Click(col);
            }
            else if(col == col运杂费费率)
            {
                运杂费_Button_Click(col);
            }
        }

        private void button_RefreshPiece_Click(object sender, EventArgs e)
        {
            // After the user confirms, every decimal or double column in every row is set to 0,
            // including numeric columns that are not rates.
            if(DialogResult.Yes != MessageBox.Show(this, "该操作将当前费率全置为0！是否继续？", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;
            // The open editor is closed first so a pending cell value cannot overwrite the zeros.
            bandedGridView_Section.CloseEditor();
            foreach(DataRow row in m_dtSection.Rows)
            {
                foreach(DataColumn col in m_dtSection.Columns)
                {
                    if(col.DataType == typeof(decimal) || col.DataType == typeof(double))
                    {
                        row[col] = 0;
                    }
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            bandedGridView_Section.CloseEditor();
            // Row handle 0 returns null when the grid has no rows at all.
            DataRow row = (DataRow)bandedGridView_Section.GetDataRow(0);
            if(row == null)
            {
                MessageBox.Show(this, "不能没有分段信息", "提示");
                return;
            }
            CurrencyManager cmMain = (CurrencyManager)this.BindingContext[m_dtSection];
            // Moving the binding position ends the pending edit, so a row still being entered is
            // added to the table before the rows are counted.
            if(row.RowState == DataRowState.Detached)
            {
                cmMain.Position += 1;
            }
            else
            {
                cmMain.Position = 0;
            }

            // Counts only current rows, so deleted sections do not count toward the
            // at-least-one-section rule.
            DataView dv = new DataView(m_dtSection, "", "", DataViewRowState.CurrentRows);
            if(dv.Count==0)
            {
                MessageBox.Show(this, "不能没有分段信息", "提示");
                return;
            }
            
            if(!m_bMaterial)
            {
                string ss = textBox_ZJYH.Text.Trim();
                string ss2 = textBox_ZJYHDesc.Text.Trim();
                // The equipment section-total discount and its description are stored in every
                // row, and each field is assigned only when it differs, so untouched rows are not
                // marked as edited.
                foreach(DataRowView drv in dv)
                {
                    drv.BeginEdit();
                    if(!drv["设备段合计后优惠"].Equals(ss))
                    {
                        drv["设备段合计后优惠"] = ss;
                    }
                    if(!drv["设备段合计后优惠描述"].Equals(ss2))
                    {
                        drv["设备段合计后优惠描述"] = ss2;
                    }
                    drv.EndEdit();
                }
            }

            // An unmodified table returns Cancel, so callers can skip saving.
            if(!Utility.IsDataTableModified(m_dtSection))
                this.DialogResult = DialogResult.Cancel;
            else
                this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bandedGridView_Section_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
        {
            int nSectionID = 1;
            // The next 序号 is the largest current one plus one, e.g. 1, 2, 5 give 6; an empty table
            // starts at 1.
            DataView dv = new DataView(m_dtSection, "", "序号 DESC", DataViewRowState.CurrentRows);
            if(dv.Count > 0)
            {
                nSectionID = 1 + (int)dv[0]["序号"];
            }
            bandedGridView_Section.SetRowCellValue(e.RowHandle, col序号, nSectionID);
        }
        private void repositoryItemButtonEdit优惠_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                DataRow currentRow = this.bandedGridView_Section.GetDataRow(this.bandedGridView_Section.FocusedRowHandle);
                if(currentRow == null)
                    return;
                // The cell of the focused column is edited, so the same handler serves any column
                // that uses this button editor; DBNull is passed as an empty string.
                object obj = currentRow[this.bandedGridView_Section.FocusedColumn.FieldName];
                Tab4PreferentialForm form = new Tab4PreferentialForm(obj is DBNull? "": (string)obj);
                if(form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // The value is written straight to the DataRow only when the dialog returns
                    // OK; any exception is shown in a message box.
                    currentRow[this.bandedGridView_Section.FocusedColumn.FieldName] = form.RealValue;
                }
            }
            catch(Exception exception)
            {
                MessageBox.Show(this, exception.Message, "提示");
            }
        }

        private void textBox_ZJYH_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Edits only the text box; its value reaches the rows when OK copies it into every
            // current row.
            Tab4PreferentialForm form = new Tab4PreferentialForm(textBox_ZJYH.Text);
            if(form.ShowDialog(FindForm()) == DialogResult.OK)
            {
                textBox_ZJYH.Text = form.RealValue;
            }
        }

        private void repositoryItemTextEdit序号_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validation and navigator handling reuse static helpers of Tab3ASectionForm, passing
            // this form's view.
            Tab3ASectionForm.repositoryItemTextEdit_Validating(bandedGridView_Section, sender, e);
        }

        private void gridControl_Section_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            Tab3ASectionForm.gridControl_EmbeddedNavigator_ButtonClick(bandedGridView_Section, e);
        }

        private void repositoryItemComboBox费率_Enter(object sender, EventArgs e)
        {
            Utility.SetControlImeMode(sender);
        }
    }
}
