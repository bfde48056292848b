/*
 * Lets the user edit the equipment list for one installation category of the current sub-project:
 * a master grid of device rows (设备数量表), a detail grid of sub-items per device (设备数量下级表) and a list
 * of sections (单项工程设备分段表), all held in one typed dataset. The constructor looks up the category ID
 * in the ration database, loads the three tables from the project database in one transaction, and
 * sets column defaults. After that, grid events keep 合价, 总数量 and the children's quantities
 * consistent as cells change. Catalogue data arrives through AddDataToTable, or by typing a code
 * that is matched against the shared static m_dtAllDeviceTable; ReplaceRowData then also pulls
 * sub-items from 标准设备下级表. UpdateDatabase writes sections, then devices, then sub-items, and runs
 * TableTreatCls recalculation, all inside one transaction. While checkBoxLock is set, focus
 * changes stop raising OnIdentityIndexChanged, so bulk operations set it temporarily.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using NorvaNia;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using brareria.LantaNor;

#endregion

namespace brareria
{
    namespace ZennoTo
    {
        public partial class Panel_Tab4AllDeviceBase : panelBaseControl
        {
            /// <summary>
            /// Container for designer components; it is disposed at the end of Dispose, after the
            /// grid and dataset.
            /// </summary>
            private IContainer components = null;
            /// <summary>
            /// Typed dataset holding the device, sub-item and section tables. The grid, the section
            /// combo box and every save or check works on these tables, and Dispose releases the
            /// dataset.
            /// </summary>
            private Tab4DeviceDataset m_dataset = null; //私有dataset
            /// <summary>
            /// Tree node kind this panel was opened for. 设计联系单 removes all section controls in the
            /// constructor, and 国内安装工程 changes which recalculation UpdateDatabase requests.
            /// </summary>
            private TREEITEMDATA m_treeType;
            /// <summary>
            /// Category description used both to look up m_nTypeID and as the key under which the
            /// master grid layout is restored in the constructor and saved in Dispose.
            /// </summary>
            private readonly string m_strDeviceType;
            /// <summary>
            /// ID from 设备安装类别表 for m_strDeviceType. It filters every load query and becomes the
            /// default 安装类别ID of new rows; it stays 0 when the description has no match.
            /// </summary>
            private int m_nTypeID;
            /// <summary>
            /// Last visible position of col段ID, remembered by Fill段描述组合框 so the column can return
            /// to the same place after being hidden while only one section existed.
            /// </summary>
            private int m_nSectionVisibleIndex = 0;
            /// <summary>
            /// Grid holding the master view gridView_Device. In the constructor, the detail view
            /// gridView_NextDevice is registered for the relation 设备数量表设备数量下级表.
            /// </summary>
            private DevExpress.XtraGrid.GridControl gridControl_Device;
            private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit输出顺序;
            /// <summary>
            /// When checked, gridView_Device_FocusedRowChanged stops raising
            /// OnIdentityIndexChanged. Delete and save set it for the duration of their work and
            /// then restore the user's setting.
            /// </summary>
            private System.Windows.Forms.CheckBox checkBoxLock;
            private System.Windows.Forms.Label label1;
            /// <summary>
            /// Section selector bound to a DataView of 单项工程设备分段表. Its selected ID becomes the
            /// default 段ID of new device rows through comboBox_Piece_SelectedIndexChanged.
            /// </summary>
            private System.Windows.Forms.ComboBox comboBox_Piece;
            private System.Windows.Forms.Button button_SetPiece;
            private System.Windows.Forms.Button button_Del;
            private System.Windows.Forms.Button button_Save;
            private System.Windows.Forms.Button button_CopyMove;
            private System.Windows.Forms.Button buttonSetOrder;
            private System.Windows.Forms.ImageList imageList1;
            /// <summary>
            /// Master view of 设备数量表. Its FocusedRowChanged handler is detached during copy/move and
            /// AddDataToTable so bulk focus moves raise no notifications.
            /// </summary>
            private DevExpress.XtraGrid.Views.Grid.GridView gridView_Device;
            /// <summary>
            /// Pattern view for the sub-item level. Its handlers receive the cloned detail view as
            /// sender, which is why they work from the sender and compare columns by FieldName.
            /// </summary>
            private DevExpress.XtraGrid.Views.Grid.GridView gridView_NextDevice;
            private DevExpress.XtraGrid.Columns.GridColumn col部标编码;
            private DevExpress.XtraGrid.Columns.GridColumn col设备名称;
            private DevExpress.XtraGrid.Columns.GridColumn col段ID;
            private DevExpress.XtraGrid.Columns.GridColumn col规格型号;
            private DevExpress.XtraGrid.Columns.GridColumn col单位;
            private DevExpress.XtraGrid.Columns.GridColumn col单价;
            private DevExpress.XtraGrid.Columns.GridColumn col合价;
            private DevExpress.XtraGrid.Columns.GridColumn col备注;
            private DevExpress.XtraGrid.Columns.GridColumn col下级设备名称;
            private DevExpress.XtraGrid.Columns.GridColumn col下级规格型号;
            private DevExpress.XtraGrid.Columns.GridColumn col下级单位;
            private DevExpress.XtraGrid.Columns.GridColumn col下级设备数量;
            private DevExpress.XtraGrid.Columns.GridColumn col下级单价;
            private DevExpress.XtraGrid.Columns.GridColumn col下级合价;
            private DevExpress.XtraGrid.Columns.GridColumn col下级备注;
            private RepositoryItemTextEdit repositoryItemTextEdit编码;
            private RepositoryItemTextEdit repositoryItemTextEditNormal;
            private RepositoryItemCalcEdit repositoryItemCalcEdit1;
            /// <summary>
            /// Cell editor for 段ID in the master grid. Its items are section ID values filled by
            /// Fill段描述组合框; FormatEditValue and the custom drop-down drawing show them as 描述 text.
            /// </summary>
            private RepositoryItemComboBox repositoryItemComboBox段;
            private GridColumn col下级总数量;
            private GridColumn col下级输出顺序;
            private GridColumn col输出顺序;
            private GridColumn col总数量;
            private GridColumn col物资编码;
            /// <summary>
            /// Signature of the notification that passes the 部标编码 of the newly focused device row
            /// to listeners.
            /// </summary>
            public delegate void IdentityIndexChanged(object sender, GARLETORIdentityChangedArgs e);

            /// <summary>
            /// Raised only from gridView_Device_FocusedRowChanged, for a non-null, non-material row
            /// while checkBoxLock is unchecked.
            /// </summary>
            public event IdentityIndexChanged OnIdentityIndexChanged;

            /// <summary>
            /// Catalogue table shared by every instance of this panel. A code typed into 部标编码 is
            /// looked up here; while it is null, typing a code changes nothing else in the row.
            /// </summary>
            public static DataTable m_dtAllDeviceTable = null;

            /// <summary>
            /// Setup runs in a fixed order: control layout, category lookup, a transactional load
            /// of the three tables, binding of the section combo box, column defaults, then
            /// read-only state and the saved grid layout.
            /// </summary>
            public Panel_Tab4AllDeviceBase(string strDeviceType, TREEITEMDATA treeType)
            {
                InitializeComponent();

                // Without the Utility.Has设备物资编码 setting, the 物资编码 column is removed from the view
                // entirely rather than just hidden.
                if (!Utility.Has设备物资编码)
                {
                    gridView_Device.Columns.Remove(col物资编码);
                }

                m_strDeviceType = strDeviceType;
                m_treeType = treeType;
                // A 设计联系单 panel works without sections, so the selector, its label, its button and
                // the 段ID column are all taken away.
                if (treeType == TREEITEMDATA.设计联系单)
                {
                    comboBox_Piece.Visible = false;
                    Controls.Remove(label1);
                    Controls.Remove(button_SetPiece);
                    gridView_Device.Columns.Remove(col段ID);
                }
                try
                {
                    // The ration connection is opened on demand, and only if it is not already
                    // open.
                    if (Tool.ConnectionRation.State != ConnectionState.Open)
                        Tool.OpenRationConnection();
                    // The description is passed as a parameter. The ?? "" sends an empty string
                    // when the type is null, because a null parameter value would not be sent to
                    // OleDb.
                    OleDbCommand cmdGetTypeID = Tool.GetRationCommand("Select ID From 设备安装类别表 Where 设备类别描述=?");
                    cmdGetTypeID.Parameters.Add(new OleDbParameter("设备类别描述", m_strDeviceType ?? ""));
                    Object nTypeID = cmdGetTypeID.ExecuteScalar();
                    // ExecuteScalar returns null when no category matches; Convert.ToInt32 then
                    // yields 0 rather than throwing, so only connection or query errors reach the
                    // catch.
                    m_nTypeID = Convert.ToInt32(nTypeID);
                }
                catch (Exception)
                {
                    // Without a valid category ID no query below can select this panel's rows, so
                    // the application exits.
                    MessageBox.Show(this, "严重错误,找不到系统设备安装类别：" + m_strDeviceType + "！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }

                OleDbTransaction trans = null;
                try
                {
                    {
                        // Loading and the possible insertion of a default section share one
                        // project transaction, so a failure leaves the database unchanged.
                        trans = Tool.ConnectionProject.BeginTransaction();
                        // Negative steps give rows added in memory temporary IDs below zero, so
                        // they can never collide with the positive IDs already loaded from the
                        // database.
                        m_dataset.设备数量表.IDColumn.AutoIncrementStep = -1;
                        m_dataset.设备数量下级表.IDColumn.AutoIncrementStep = -1;
                        m_dataset.单项工程设备分段表.IDColumn.AutoIncrementStep = -1;
                        // The main query text begins with Tool.GetString(8). The current
                        // sub-project ID and m_nTypeID are formatted in, and rows are ordered by
                        // 输出顺序 then ID, the order the grid first shows.
                        string strMainSql = String.Format(Tool.GetString(8) + "{0} And 安装类别ID={1} Order By 输出顺序,ID", GlobalVariant.m_nCurrentSPID, m_nTypeID);
                        OleDbDataAdapter adapter = Tool.GetProjectDataAdapter(strMainSql);
                        // Each command on the project connection is given the open transaction,
                        // since OleDb rejects commands on a connection with a pending local
                        // transaction unless they carry it.
                        adapter.SelectCommand.Transaction = trans;
                        adapter.Fill(m_dataset.设备数量表);
                        // Sub-items for the same sub-project and category are loaded in output
                        // order, so every child that can belong to the loaded parents is in
                        // memory.
                        strMainSql = String.Format("Select * From 设备数量下级表 Where 单项工程ID={0} And 安装类别ID={1} Order By 输出顺序,ID", GlobalVariant.m_nCurrentSPID, m_nTypeID);
                        adapter = Tool.GetProjectDataAdapter(strMainSql);
                        adapter.SelectCommand.Transaction = trans;
                        adapter.Fill(m_dataset.设备数量下级表);
                        // Guarantees at least one section exists: if the fill comes back empty, a
                        // default section row is inserted and the loop fills again, inside the
                        // same transaction.
                        while (true)
                        {
                            // The section table filters on a column named 安装类别 rather than 安装类别ID,
                            // and is ordered by 序号 then ID, the same order the combo box view
                            // uses.
                            adapter = Tool.GetProjectDataAdapter(String.Format("Select * From 单项工程设备分段表 Where 单项工程ID={0} And 安装类别={1} Order By 序号,ID", GlobalVariant.m_nCurrentSPID, m_nTypeID));
                            adapter.SelectCommand.Transaction = trans;
                            adapter.Fill(m_dataset.单项工程设备分段表);
                            // The fill appends to the table, so on the second pass the table holds
                            // just the freshly inserted row and the loop ends.
                            if (m_dataset.单项工程设备分段表.Rows.Count == 0)
                            {
                                // The default section gets the fixed description '第1段'. Its ID
                                // comes from the database and arrives with the next fill.
                                OleDbCommand cmd = Tool.GetProjectCommand(String.Format("Insert Into 单项工程设备分段表 (单项工程ID,安装类别,描述) Values ({0},{1},'第1段')", GlobalVariant.m_nCurrentSPID, m_nTypeID));
                                cmd.Transaction = trans;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                break;
                        }

                        // The transaction only covers loading and the possible default-section
                        // insert; the grid and combo setup below runs after commit.
                        trans.Commit();
                        trans = null;

                        // Only current rows are shown, so deleted sections drop out of the combo
                        // box at once. The sort 序号,ID matches the load order, so index 0 is the
                        // first section.
                        comboBox_Piece.DataSource = new System.Data.DataView(m_dataset.单项工程设备分段表, "", "序号,ID", DataViewRowState.CurrentRows);
                        comboBox_Piece.DisplayMember = "描述";
                        comboBox_Piece.ValueMember = "ID";
                        // Runs after DataSource is set because it reads the bound DataView to
                        // build the grid's section editor items and to decide whether the selector
                        // is enabled.
                        Fill段描述组合框();
                        comboBox_Piece.SelectedIndexChanged += comboBox_Piece_SelectedIndexChanged;
                        // The handler is attached before selecting index 0 so that the first
                        // section becomes the default 段ID for new rows.
                        comboBox_Piece.SelectedIndex = 0;

                        // The relation name links the master level to gridView_NextDevice; the
                        // check keeps it from being registered twice.
                        if (!gridControl_Device.LevelDefaults.Contains("设备数量表设备数量下级表"))
                            gridControl_Device.LevelDefaults.Add("设备数量表设备数量下级表", gridView_NextDevice);
                        // Three columns share one style named 自定义. CustomDrawCell also fetches
                        // this style through col合价.StyleName to paint read-only, material-sourced
                        // cells.
                        col下级合价.StyleName = col合价.StyleName = col下级总数量.StyleName = "自定义";
                        ViewStyle stylereadonly = new ViewStyle();
                        gridControl_Device.Styles.Add(col下级合价.StyleName, stylereadonly);
                        // The background colour is set after the style is added; it still applies,
                        // because the same ViewStyle object stays registered under that name.
                        stylereadonly.BackColor = Utility.m_corlorReadOnlyBK;
                        //给编辑缺省项赋值
                        foreach (DataColumn dc in m_dataset.设备数量表.Columns)
                        {
                            // Auto-increment columns are skipped; they take their negative
                            // temporary values from the step set earlier.
                            if (dc.AutoIncrement)
                                continue;
                            // Resulting defaults for a new device row: the current 单项工程ID, 输出顺序 1,
                            // this panel's 安装类别ID, "" for text and 0 for every other column,
                            // including 段ID until the next call replaces it.
                            if (dc == m_dataset.设备数量表.单项工程IDColumn)
                            {
                                dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
                            }
                            else if (dc == m_dataset.设备数量表.输出顺序Column)
                                dc.DefaultValue = 1;
                            else if (dc == m_dataset.设备数量表.安装类别IDColumn)
                            {
                                dc.DefaultValue = m_nTypeID;
                            }
                            else if (dc.DataType == typeof(string))
                                dc.DefaultValue = "";
                            else
                                dc.DefaultValue = 0;
                        }
                        // Called again here because the column defaults loop above ran after the
                        // selection, and 段ID must point at the selected section.
                        comboBox_Piece_SelectedIndexChanged(null, null);

                        // Sub-item defaults follow the same pattern, except that 设备数量 also
                        // defaults to 1, so a new child counts one per parent unit unless edited.
                        foreach (DataColumn dc in m_dataset.设备数量下级表.Columns)
                        {
                            if (dc.AutoIncrement)
                                continue;
                            if (dc == m_dataset.设备数量下级表.单项工程IDColumn)
                            {
                                dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
                            }
                            else if (dc == m_dataset.设备数量下级表.输出顺序Column || dc == m_dataset.设备数量下级表.设备数量Column)
                                dc.DefaultValue = 1;
                            else if (dc == m_dataset.设备数量下级表.安装类别IDColumn)
                            {
                                dc.DefaultValue = m_nTypeID;
                            }
                            else if (dc.DataType == typeof(string))
                                dc.DefaultValue = "";
                            else
                                dc.DefaultValue = 0;
                        }
                    }
                }
                catch (Exception ce)
                {
                    // trans is null once committed, so a failure during the later UI setup does
                    // not try to roll back a finished transaction.
                    if (trans != null)
                        trans.Rollback();

                    // The error is reported and construction continues, so the panel still opens
                    // with whatever tables were filled before the failure.
                    MessageBox.Show(this, ce.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Applies the global read-only flag to the buttons and both grid views.
                ResetButtonState();

                // Restores the master grid layout saved under this category's name; Dispose writes
                // it back under the same key.
                Tab3ARationTabPage.RestoreGridViewLayoutFromXml(gridView_Device, m_strDeviceType);
                Utility.ResetDefaultHelp();
            }//构造函数

            /// <summary>
            /// Teardown: handlers are detached first, the grid layout is saved while the view still
            /// exists, and then the owned controls and the dataset are disposed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Detaching before the grid is disposed stops teardown focus changes from
                    // sending notifications for a panel that is going away.
                    gridView_Device.FocusedRowChanged -= gridView_Device_FocusedRowChanged;
                    // Must run before gridControl_Device.Dispose below, since the layout is read
                    // from the live view.
                    Tab3ARationTabPage.SaveGridViewLayoutToXml(gridView_Device, m_strDeviceType);

                    comboBox_Piece.SelectedIndexChanged -= comboBox_Piece_SelectedIndexChanged;
                    comboBox_Piece.Dispose();
                    gridControl_Device.KeyboardFocusViewChanged -= new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControl_Device_KeyboardFocusViewChanged);
                    gridControl_Device.Dispose();
                    m_dataset.Dispose();
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Every editing entry point follows GlobalVariant.m_bReadOnly: the copy/move, delete,
            /// save and section buttons, plus new-item rows and in-place editing in both grid
            /// levels.
            /// </summary>
            public override void ResetButtonState()
            {
                button_CopyMove.Enabled = button_Del.Enabled = button_Save.Enabled = button_SetPiece.Enabled = !GlobalVariant.m_bReadOnly;
                gridView_Device.OptionsView.ShowNewItemRow = !GlobalVariant.m_bReadOnly;
                gridView_Device.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;
                gridView_NextDevice.OptionsView.ShowNewItemRow = !GlobalVariant.m_bReadOnly;
                gridView_NextDevice.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;
            }

            /// <summary>
            /// Example: a 设备类别ID of -3 gives true, 5 gives false, and DBNull gives false, so rows
            /// without a category count as ordinary devices.
            /// </summary>
            private bool IsMaterial转Device(DataRow dr)
            {
                // A negative 设备类别ID marks a row brought in from materials; such rows are drawn
                // read-only and are skipped by expansion, copying and reordering.
                return !(dr["设备类别ID"] is DBNull) && Convert.ToInt32(dr["设备类别ID"]) < 0;
            }

            /// <summary>
            /// Also called directly with null arguments from the constructor and after the section
            /// dialog. SelectedValue is the section's ID, or null when nothing is selected.
            /// </summary>
            private void comboBox_Piece_SelectedIndexChanged(object sender, EventArgs e)
            {
                // New device rows take the section currently picked in the combo box.
                m_dataset.设备数量表.段IDColumn.DefaultValue = comboBox_Piece.SelectedValue;
            } //段选项改变所在记录属性段改变

            /// <summary>
            /// Rebuilds the grid's section editor from the combo box's DataView and decides
            /// selector enablement and 段ID column visibility. Called at construction, after the
            /// section dialog and after sections are saved.
            /// </summary>
            private void Fill段描述组合框()
            {
                System.Data.DataView dv = comboBox_Piece.DataSource as System.Data.DataView;
                // Picking a section only makes sense when there is more than one.
                comboBox_Piece.Enabled = dv.Count > 1;
                // Both the repository item and its item list are wrapped in update calls, so the
                // list is cleared and refilled without a redraw for each item.
                repositoryItemComboBox段.BeginUpdate();
                repositoryItemComboBox段.Items.BeginUpdate();
                repositoryItemComboBox段.Items.Clear();
                foreach (DataRowView drv in dv)
                {
                    // Items store the raw ID value. The cell shows the matching 描述 only through
                    // FormatEditValue and DropDownCustomDrawItem.
                    repositoryItemComboBox段.Items.Add(drv["ID"]);
                }
                repositoryItemComboBox段.Items.EndUpdate();
                repositoryItemComboBox段.EndUpdate();

                // The column is removed for 设计联系单, so the layout logic only runs when it is still
                // present.
                if (gridView_Device.Columns.Contains(col段ID))
                {
                    // Remembers the last visible position so the column can be put back there when
                    // sections become selectable again.
                    if (col段ID.VisibleIndex >= 0)
                        m_nSectionVisibleIndex = col段ID.VisibleIndex;
                    // Example: with three sections and the column last seen at position 4, it goes
                    // back to 4; with one section the target becomes -1 and the column is hidden.
                    int nVisibleIndex = comboBox_Piece.Enabled ? m_nSectionVisibleIndex : -1;
                    // When the grid is grouped by section the column stays hidden; grouping is
                    // dropped only when there is a single section and the column should vanish.
                    if (col段ID.GroupIndex >= 0)
                    {
                        if (nVisibleIndex == -1)
                        {
                            col段ID.GroupIndex = -1;
                        }
                        else
                        {
                            nVisibleIndex = -1;
                        }
                    }
                    // Example: grouped by section with two sections, the column stays hidden (-1)
                    // and the grouping is kept; with only one section, the grouping is removed and
                    // the column is hidden too.
                    col段ID.VisibleIndex = nVisibleIndex;
                } //有必要才控制是否可见
            }//填充组合框

            /// <summary>
            /// Drawing of each drop-down entry is handed to a shared helper, together with the
            /// section table and the 描述 column, so that descriptions rather than IDs are listed.
            /// </summary>
            private void repositoryItemComboBox段_DropDownCustomDrawItem(object sender, ListBoxDrawItemEventArgs e)
            {
                Tab3ARationTabPage.DropDownCustomDrawItemRepositoryItemComboBox(sender, e, m_dataset.单项工程设备分段表, "描述");
            } //绘制组合框每一个项目

            private void repositoryItemComboBox段_FormatEditValue(object sender, ConvertEditValueEventArgs e)
            {
                // A null edit value is left to default formatting.
                if (e.Value == null)
                    return;
                if (e.Value is int)
                {
                    // Converts a stored section ID into its description for display; any other
                    // value type is left to the default formatting.
                    DataRow[] rows = m_dataset.单项工程设备分段表.Select("ID=" + e.Value.ToString(), "ID", DataViewRowState.CurrentRows);
                    // An ID not found among current sections, for example one just deleted, falls
                    // through unhandled and shows as its raw value.
                    if (rows.Length > 0)
                    {
                        e.Handled = true;
                        e.Value = rows[0]["描述"];
                    }
                }
            } //输出设备清单段信息修改返回子项

            /// <summary>
            /// Reacts to a pick in the drop-down of the 段ID cell.
            /// </summary>
            private void repositoryItemComboBox段_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Closing the editor right away commits the chosen section so the change is
                // applied without leaving the cell.
                gridView_Device.CloseEditor();
            } //组合框下拉关闭,输入就结束激活EditOnEnter

            /// <summary>
            /// Only DBNull is replaced; any other value comes back as the same object, so a number
            /// stays a number and is not turned into text.
            /// </summary>
            private object ConvertDbNull2String(object objValue)
            {
                if (objValue is DBNull)
                    return "";
                else
                    return objValue;
            }//把object类型还原成string,但避免DBNull

            /// <summary>
            /// Used for both device rows and sub-item rows, since both tables have 单价, 总数量 and 合价
            /// columns.
            /// </summary>
            private void Calculate合价(DataRow dr)
            {
                // 合价 = 单价 × 总数量 rounded to 2 places, e.g. 12.50 × 3 = 37.50.
                dr["合价"] = GARLETORMath.Round(dr["单价"], dr["总数量"], 2);
            }//计算合价

            /// <summary>
            /// Sub-items use exactly the device formula; this wrapper keeps the calls at the
            /// sub-item sites distinct.
            /// </summary>
            private void Calculate下级合价(DataRow dr)
            {
                Calculate合价(dr);
            }//计算合价

            private void Calculate下级总数量(DataRow dr)
            {
                // 总数量 = 设备数量 × 计算数量, where 计算数量 is the parent's total; e.g. 2 per parent × 5
                // parents = 10. Both values must be non-null decimals or the casts throw.
                dr["总数量"] = (decimal)dr["设备数量"] * (decimal)dr["计算数量"];
                // The product is then handed to GARLETORNumberInfo.ConvertDevice together with the
                // 单位 and 总数量 column names, so the stored total is whatever that call leaves.
                GARLETORNumberInfo.ConvertDevice(dr, "单位", "总数量");
            }//计算总数量

            /// <summary>
            /// dr is the device row to fill, and drOld is a catalogue row whose columns are named
            /// 名称 and 类别ID rather than 设备名称 and 设备类别ID. With bAddDrToDataTable set, dr is also
            /// added to 设备数量表. Called with false on code entry and with true from AddDataToTable.
            /// </summary>
            private void ReplaceRowData(DataRow dr, DataRow drOld, bool bAddDrToDataTable)
            {
                // Overwrites the row with catalogue data; the old sub-items are deleted because
                // they belong to the previous code.
                dr.BeginEdit();
                // DBNull catalogue text becomes "" so the string casts in CustomDrawCell and
                // FocusedRowChanged do not fail on these rows.
                dr["部标编码"] = ConvertDbNull2String(drOld["部标编码"]);
                dr["国标编码"] = ConvertDbNull2String(drOld["国标编码"]);
                dr["设备名称"] = ConvertDbNull2String(drOld["名称"]);
                dr["规格型号"] = ConvertDbNull2String(drOld["规格型号"]);
                dr["单位"] = ConvertDbNull2String(drOld["单位"]);
                dr["备注"] = ConvertDbNull2String(drOld["备注"]);
                dr["单价"] = GARLETORMath.Round(drOld["单价"], 2);
                // The catalogue's 类别ID becomes 设备类别ID; a negative value here would make the row
                // count as material-sourced in IsMaterial转Device.
                dr["设备类别ID"] = drOld["类别ID"];
                // The catalogue gives no quantity, so 合价 uses the row's existing 总数量; a new row
                // keeps its default 0 until the user enters a quantity.
                Calculate合价(dr);
                // Existing children are found through the relation before the edit ends; deleting
                // them inside the edit clears sub-items tied to the previous code.
                DataRow[] drChildsAll = dr.GetChildRows("设备数量表设备数量下级表");
                foreach (DataRow drChild in drChildsAll)
                {
                    drChild.Delete();
                }
                dr.EndEdit();

                if (bAddDrToDataTable)
                    m_dataset.设备数量表.Rows.Add(dr);

                // A row not yet in the table gets pushed into the binding by resetting the
                // currency position, so children can be attached to it below.
                if (dr.RowState == DataRowState.Detached)
                {
                    CurrencyManager cmGridDevice = (CurrencyManager)BindingContext[gridControl_Device.DataSource];
                    cmGridDevice.Position = cmGridDevice.Position;
                }//为了启动setparent事件,加子项

                //自动下级
                OleDbDataReader myReader = null;
                try
                {
                    try
                    {
                        if (Tool.ConnectionRation.State != ConnectionState.Open)
                            Tool.OpenRationConnection();
                        // Sub-items are looked up by the parent's 部标编码, passed as a parameter, and
                        // by the 设备库ID setting of the current sub-project, formatted into the
                        // query text.
                        OleDbCommand cmd = Tool.GetRationCommand
                            (String.Format("Select * From 标准设备下级表 Where 主设备部标编码=? And 设备库ID={0}",
                                GlobalVariant.g_variantList.GetIntValue("设备库ID", GlobalVariant.m_nCurrentSPID)));
                        cmd.Parameters.Add(new OleDbParameter("主设备部标编码", dr["部标编码"]));
                        myReader = cmd.ExecuteReader();
                        // Name of the column that holds the price, taken from the project setting
                        // 国内设备单价.
                        string strFeildPrice = GlobalVariant.g_variantList.GetStringValue("国内设备单价", GlobalVariant.m_nCurrentSPID);
                        Tab4DeviceDataset.设备数量下级表DataTable dt = m_dataset.设备数量下级表;
                        // Sub-items are numbered 1, 2, 3… in the order the catalogue returns them.
                        int n = 1;
                        // Children are collected here and added only after the reader is closed.
                        ArrayList list = new ArrayList();
                        while (myReader.Read())
                        {
                            // Each catalogue sub-item becomes a new, still detached row. A DBNull
                            // value in the price column makes Convert.ToDecimal throw before any
                            // child is added, so the parent ends up with no sub-items.
                            DataRow drNew = dt.NewRow();
                            // The child points at the parent through 设备ID; for an unsaved parent
                            // this is its negative temporary ID.
                            drNew["设备ID"] = dr["ID"];
                            drNew[dt.设备名称Column] = ConvertDbNull2String(myReader["名称"]);
                            drNew[dt.规格型号Column] = ConvertDbNull2String(myReader["规格型号"]);
                            drNew[dt.单位Column] = ConvertDbNull2String(myReader["单位"]);
                            // The price column to read is chosen by a project setting, so it is
                            // read by name from the reader.
                            drNew[dt.单价Column] = Convert.ToDecimal(myReader[strFeildPrice]);                        //别的单价
                            drNew[dt.备注Column] = ConvertDbNull2String(myReader["备注"]);
                            // Each child's 计算数量 is the parent's total, so its own total scales
                            // with the parent quantity.
                            drNew[dt.计算数量Column] = Convert.ToDecimal(dr["总数量"]);
                            // The catalogue 数量 is the amount per parent unit and becomes the
                            // child's 设备数量.
                            drNew[dt.设备数量Column] = Convert.ToDecimal(myReader["数量"]);
                            drNew["输出顺序"] = n++;
                            list.Add(drNew);
                        }

                        // All reader rows are buffered and the reader is closed before rows are
                        // added, so no table events fire while the reader is still open.
                        myReader.Close();
                        myReader = null;
                        foreach (DataRow drNew in list)
                        {
                            // The total must be computed before 合价, which reads it. Example: 设备数量
                            // 2 and a parent total of 5 give 总数量 10; with 单价 3.5, 合价 is 35.00.
                            Calculate下级总数量(drNew);
                            Calculate下级合价(drNew);
                            dt.Rows.Add(drNew);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The parent row keeps the catalogue values already written even when
                        // loading sub-items fails.
                        MessageBox.Show(ex.Message);
                    }
                }
                finally
                {
                    // Covers the case where an exception is thrown after ExecuteReader but before
                    // the explicit Close above.
                    if (myReader != null)
                        myReader.Close();
                }
            } //从设备目录数据表拷贝到临时表

            /// <summary>
            /// Runs when keyboard focus moves between the master view and a detail view; the shared
            /// helper receives the event and the master view.
            /// </summary>
            private void gridControl_Device_KeyboardFocusViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
            {
                Tab3ARationTabPage.CheckOptionsBehaviorShowEditorOnMouseUp(e, gridView_Device);
            } //激活的子网格改变要做处理

            /// <summary>
            /// Adjusts which columns accept focus for the focused row, and reports the row's code
            /// to listeners unless locked.
            /// </summary>
            private void gridView_Device_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
            {
                // For the new-item row or an invalid handle this yields null, which is treated
                // like a plain device row.
                DataRow dr = gridView_Device.GetDataRow(e.FocusedRowHandle);

                if (dr == null || !IsMaterial转Device(dr))
                {
                    // Plain device rows and the new-item row open the code column to focus and
                    // selection; the same options are then copied to the other editable columns
                    // below.
                    col部标编码.Options |= ColumnOptions.CanFocused | ColumnOptions.CanSelected;
                    col部标编码.Options = col部标编码.Options & ~(ColumnOptions.TabStopBelowReadOnly);
                    // The lock box stops catalogue navigation from following the grid focus;
                    // delete and save set it temporarily for that reason.
                    if (dr != null && !checkBoxLock.Checked)
                    {
                        // The (string) cast relies on 部标编码 holding text; new rows get "" from the
                        // column defaults set in the constructor.
                        if (OnIdentityIndexChanged != null)
                            OnIdentityIndexChanged(this, new GARLETORIdentityChangedArgs((string)dr["部标编码"]));
                    }
                }
                else
                {
                    // Material-sourced rows, drawn read-only, get the opposite settings.
                    col部标编码.Options = col部标编码.Options & ~(ColumnOptions.CanFocused | ColumnOptions.CanSelected);
                    col部标编码.Options |= ColumnOptions.TabStopBelowReadOnly;
                }
                // All editable columns copy the code column's options, so one read-only state
                // covers the whole row.
                col规格型号.Options = col单价.Options = col单位.Options = col备注.Options = col总数量.Options = col设备名称.Options = col输出顺序.Options = col部标编码.Options;
            } //光标格变化,锁定格改变

            /// <summary>
            /// Dispatches on the edited column: a code fills the row from the catalogue, and
            /// quantity, price or unit recalculate totals.
            /// </summary>
            private void gridView_Device_CellValueChanged(object sender, CellValueChangedEventArgs e)
            {
                // A null new value leaves the row untouched.
                if (e.Value == null) return;
                if (e.Column == col部标编码)
                {
                    // With no shared catalogue table loaded there is nothing to match the code
                    // against.
                    if (m_dtAllDeviceTable == null)
                        return;
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr == null)
                        return;
                    // Single quotes are doubled so a code containing an apostrophe still forms a
                    // valid filter expression.
                    DataView dv = new DataView(m_dtAllDeviceTable, "部标编码='" + dr["部标编码"].ToString().Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
                    // A code with no catalogue match keeps only what the user typed.
                    if (dv.Count == 0)
                        return;
                    // Rows already in the table ask before being overwritten; the new-item row is
                    // filled without a prompt.
                    if (dr.RowState != DataRowState.Detached && DialogResult.Yes != MessageBox.Show("是否替换现有设备数据?", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        return;
                    try
                    {
                        // When several catalogue rows share the code, the first one in the view is
                        // used.
                        DataRow dataRow = dv[0].Row;
                        // The row is not added here; the grid itself adds the new-item row after
                        // editing.
                        ReplaceRowData(dr, dataRow, false);
                    }
                    catch (Exception)
                    {
                    }
                    // Failures while replacing are ignored, and no message is shown.
                    return;
                }

                //用户选择主设备部标编码自动填写设备数据


                if (e.Column == col总数量)
                {
                    //变了要自动计算"输出的设备名称及主要性能(规格型号)、单位数量、单价、合价、备注"
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    // The parent's edit wraps the unit conversion, its own 合价 and every child
                    // update, so the row is committed once at the end.
                    dr.BeginEdit();
                    GARLETORNumberInfo.ConvertDevice(dr, "单位", "总数量");
                    Calculate合价(dr);
                    // Each child is recalculated from the new parent total, so a change in the
                    // parent's quantity carries down to its sub-items.
                    foreach (DataRow childDr in dr.GetChildRows("设备数量表设备数量下级表"))
                    {
                        childDr.BeginEdit();
                        childDr["计算数量"] = dr["总数量"];
                        Calculate下级总数量(childDr);
                        Calculate下级合价(childDr);
                        childDr.EndEdit();
                    }
                    // The parent's own 计算数量 mirrors its total too. Example: total 5 and 单价 12.5
                    // give 合价 62.50, and a child with 设备数量 2 becomes 10.
                    dr["计算数量"] = dr["总数量"];
                    dr.EndEdit();
                    return;
                }

                if (e.Column == col单价)
                {
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    // The price is rounded to 2 places before 合价 is taken, so the stored price and
                    // the total agree.
                    dr.BeginEdit();
                    dr["单价"] = GARLETORMath.Round(dr["单价"], 2);
                    Calculate合价(dr);
                    dr.EndEdit();
                    return;
                }

                // A unit change can alter the quantity through the conversion call.
                if (e.Column == col单位)
                {
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    dr.BeginEdit();
                    // The quantity is recalculated only when the unit conversion reports that it
                    // changed something.
                    if (GARLETORNumberInfo.ConvertDevice(dr, "单位", "总数量"))
                    {
                        // Unlike a 总数量 edit, this branch does not refresh the children's 计算数量.
                        dr["计算数量"] = dr["总数量"];
                        Calculate合价(dr);
                    }
                    dr.EndEdit();
                }
            }//格改变

            /// <summary>
            /// Custom painting covers read-only material rows, zero or negative amounts, and the
            /// material class text in the order column.
            /// </summary>
            private void gridView_Device_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
            {
                // Cells with no value get default painting.
                if (e.CellValue == null) return;
                if (e.Column == col部标编码 || e.Column == col规格型号 || e.Column == col单价
                    || e.Column == col单位 || e.Column == col备注 || e.Column == col总数量
                    || e.Column == col设备名称)
                {
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr != null && IsMaterial转Device(dr))
                    {
                        e.Handled = true;
                        // The brush comes from the 自定义 style registered in the constructor, so
                        // these cells match the read-only colour of 合价.
                        e.Graphics.FillRectangle(gridControl_Device.Styles[col合价.StyleName].BackBrush, e.Bounds);
                        e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                        return;
                    }
                }

                if (e.Column == col单价 || e.Column == col总数量 || e.Column == col合价)
                {
                    // Zero or negative amounts are shown in green when the row has a unit or
                    // specification and so looks like real data; otherwise the cell is left blank.
                    if (Convert.ToDecimal(e.CellValue) <= 0)
                    {
                        DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                        if (dr != null
                            && (((string)dr["单位"]).Length > 0 || ((string)dr["规格型号"]).Length > 0))
                        {
                            // A zero 合价 on a row with data keeps default painting; only price and
                            // quantity turn green.
                            if (e.Column != col合价)
                            {
                                e.Handled = true;
                                e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                                e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                            }
                        }
                        else
                        {
                            // Only the background is filled and no text is drawn, so a zero in an
                            // empty-looking row shows as a blank cell.
                            e.Graphics.FillRectangle(e.Style.BackBrush, e.Bounds);
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Column == col输出顺序)
                {
                    DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                    if (dr != null && IsMaterial转Device(dr))
                    {
                        // A material-sourced row hides its order number behind its class label.
                        e.Handled = true;
                        e.Graphics.FillRectangle(gridControl_Device.Styles[col合价.StyleName].BackBrush, e.Bounds);
                        string strText = "";
                        // Material-sourced rows show their material class in the order column
                        // instead of a number; unlisted classes show nothing.
                        switch (Convert.ToInt32(dr["材料类别"]))
                        {
                            case 1:
                                strText = "主材";
                                break;
                            case 4:
                                strText = "利库";
                                break;
                            case 5:
                                strText = "局供";
                                break;
                            case 6:
                                strText = "自筹";
                                break;
                        }
                        e.Style.DrawString(e.Graphics, strText, e.Bounds);
                    }
                }
            } //格重绘,可能是物资,设备,末行,总数量0
            #region 下级
            /// <summary>
            /// The sender is the detail view clone for the expanded parent, not
            /// gridView_NextDevice, so columns are compared by FieldName rather than by object.
            /// </summary>
            private void gridView_NextDevice_CellValueChanged(object sender, CellValueChangedEventArgs e)
            {
                if (e.Value == null) return;
                GridView view = sender as GridView;
                if (view == null)
                    return;
                if (e.Column.FieldName == col下级设备数量.FieldName)
                {
                    DataRow dr = view.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    dr.BeginEdit();
                    // Changing 设备数量 rescales the child's total from its stored 计算数量 and then
                    // reprices it.
                    Calculate下级总数量(dr);
                    Calculate下级合价(dr);
                    dr.EndEdit();
                }
                else if (e.Column.FieldName == col下级单价.FieldName)
                {
                    DataRow dr = view.GetDataRow(e.RowHandle);
                    if (dr == null)
                    {
                        return;
                    }
                    dr.BeginEdit();
                    // The price is rounded first, then 合价 is recomputed with the unchanged total.
                    dr["单价"] = GARLETORMath.Round(dr["单价"], 2);
                    Calculate下级合价(dr);
                    dr.EndEdit();
                }
            }

            /// <summary>
            /// The parent is taken from the master view's focused row, which is the row whose
            /// detail is being edited.
            /// </summary>
            private void gridView_NextDevice_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
            {
                GridView view = sender as GridView;
                if (view == null)
                    return;

                DataRow dr = view.GetDataRow(e.RowHandle);
                if (dr == null)
                    return;
                // With no focused parent row, the new sub-item keeps only its column defaults.
                DataRow drParent = gridView_Device.GetDataRow(gridView_Device.FocusedRowHandle);
                if (drParent == null)
                    return;
                dr.BeginEdit();
                // A new sub-item starts from the focused parent's total and is numbered after the
                // parent's existing children.
                dr["总数量"] = dr["计算数量"] = drParent["总数量"];
                // Example: a parent that already has 3 child rows gives the new sub-item 输出顺序 4.
                dr["输出顺序"] = drParent.GetChildRows("设备数量表设备数量下级表").Length + 1;
                dr.EndEdit();
            }

            /// <summary>
            /// Sub-items with zero or negative quantity get a green cell so missing quantities
            /// stand out.
            /// </summary>
            private void gridView_NextDevice_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
            {
                // Empty cells, both null and DBNull, get default painting before any decimal
                // conversion.
                if (e.CellValue == null || e.CellValue == DBNull.Value)
                    return;

                if (e.Column.FieldName == col下级设备数量.FieldName && (Convert.ToDecimal(e.CellValue) <= 0))
                {
                    e.Handled = true;
                    e.Graphics.FillRectangle(Brushes.Green, e.Bounds);
                    e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
                }
            }
            #endregion
            /// <summary>
            /// Sets a default output order for a new master row.
            /// </summary>
            private void gridView_Device_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
            {
                DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                if (dr == null) return;
                // Example: with six existing rows, the view counts seven including the new one, so
                // it gets 输出顺序 7.
                System.Data.DataView dv = gridView_Device.DataSource as System.Data.DataView;
                // The new row is already in the view, so Count gives it the last position.
                if (dv != null)
                    dr["输出顺序"] = dv.Count;
            }//新增行缺省有个顺序

            /// <summary>
            /// Blocks expanding a row into its sub-item level unless it qualifies.
            /// </summary>
            private void gridView_Device_MasterRowExpanding(object sender, MasterRowCanExpandEventArgs e)
            {
                DataRow dr = gridView_Device.GetDataRow(e.RowHandle);
                // Only plain device rows with a positive total can be expanded to show sub-items.
                if (dr == null || IsMaterial转Device(dr) || Convert.ToDecimal(dr["合价"]) <= 0)
                {
                    // Example: a row with 合价 0 cannot be expanded, so a device needs a price and a
                    // quantity before sub-items can be added by hand.
                    e.Allow = false;
                }
            }

            /// <summary>
            /// Flushes pending cell edits before a save, a check or section editing; any error
            /// while doing so is ignored.
            /// </summary>
            private void EndAllEditor()
            {
                try
                {
                    gridView_Device.CloseEditor();
                    var v = gridControl_Device.KeyboardFocusView as GridView;
                    // The detail view with keyboard focus has its own active editor, which closing
                    // the master view's editor does not end.
                    if (v != gridView_Device && v != null)
                        v.CloseEditor();
                    // Reassigning Position pushes any pending edits on the bound rows into the
                    // tables before save or check.
                    CurrencyManager curr = (CurrencyManager)this.BindingContext[m_dataset.设备数量表];
                    curr.Position = curr.Position;
                    curr = (CurrencyManager)BindingContext[m_dataset.设备数量下级表];
                    curr.Position = curr.Position;
                }
                catch { }
            }

            /// <summary>
            /// Acts on whichever view has keyboard focus, so it deletes either device rows or
            /// sub-item rows.
            /// </summary>
            private void button_Del_Click(object sender, EventArgs e)
            {
                GridView view = gridControl_Device.KeyboardFocusView as GridView;
                if (view == null)
                    return;
                // The user's lock setting is kept and restored in finally, even after an early
                // return.
                bool bck = checkBoxLock.Checked;
                try
                {
                    // Locked during deletion so the focus moving across rows does not drive the
                    // catalogue view.
                    checkBoxLock.Checked = true;
                    int[] rowHandels = view.GetSelectedRows();
                    if (rowHandels == null)
                        return;
                    string str = "确定删除选中的设备数据吗?";

                    // The user must confirm with OK through the base class prompt before anything
                    // is deleted.
                    if (DialogResult.OK != AskForDeleteItem(str)) return;

                    view.BeginUpdate();
                    // Rows are collected first and deleted afterwards, because deleting changes
                    // the handles of the remaining rows.
                    ArrayList drs = new ArrayList(rowHandels.Length);
                    foreach (int rowHandel in rowHandels)
                    {
                        DataRow dr = view.GetDataRow(rowHandel);
                        if (dr != null)
                            drs.Add(dr);
                    }
                    foreach (DataRow dr in drs)
                    {
                        // A row added since the last save is removed at once; a loaded row is
                        // marked Deleted and removed from the database by the next UpdateDatabase.
                        dr.Delete();
                    }
                    view.EndUpdate();
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
                finally
                {
                    checkBoxLock.Checked = bck;
                }
            }

            /// <summary>
            /// Saving from the button goes through SaveData, the same path the host uses.
            /// </summary>
            private void button_Save_Click(object sender, EventArgs e)
            {
                SaveData();
            }

            /// <summary>
            /// Lets the user add, rename or remove sections in a dialog, then copies those changes
            /// into this panel's section table and moves device rows out of deleted sections.
            /// </summary>
            private void button_SetPiece_Click(object sender, EventArgs e)
            {
                bool bState = false;

                try
                {
                    // Pending cell edits are flushed first, so the dialog sees current section and
                    // device values.
                    EndAllEditor();
                    // The combo box handler is detached while sections are rebuilt and reattached
                    // in finally whatever the outcome.
                    comboBox_Piece.SelectedIndexChanged -= comboBox_Piece_SelectedIndexChanged;
                    // The dialog receives this panel's section table and device table, plus the
                    // name of the device column that refers to sections.
                    Tab4SectionForm form = new Tab4SectionForm(m_nTypeID, false, m_dataset.单项工程设备分段表, m_dataset.设备数量表, "段ID");
                    form.gridView_Parent = gridView_Device;
                    if (form.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        bState = true;
                        gridView_Device.BeginUpdate();
                        // The dialog's working table; its row states describe what the user added,
                        // deleted or modified.
                        DataTable dTmp = form.m_dtSection;
                        ArrayList al = new ArrayList();
                        foreach (DataRow dr in dTmp.Rows)
                        {
                            // Applies the dialog's add, delete and modify changes to this panel's
                            // section table.
                            if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Detached)
                                continue;
                            switch (dr.RowState)
                            {
                                case DataRowState.Added:
                                    DataRow drNew = m_dataset.单项工程设备分段表.NewRow();
                                    Panel_Tab4AllMaterialBase.CopyDataRow(drNew, dr);
                                    m_dataset.单项工程设备分段表.Rows.Add(drNew);
                                    break;
                                case DataRowState.Deleted:
                                    // A deleted row only has an original version, so its ID has to
                                    // be read through DataRowVersion.Original.
                                    object id = dr["ID", DataRowVersion.Original];
                                    DataRow[] drs = m_dataset.单项工程设备分段表.Select("ID=" + id, "", DataViewRowState.CurrentRows);
                                    foreach (DataRow d in drs)
                                    {
                                        d.Delete();
                                    }
                                    // Rows in a deleted section are moved to a remaining section
                                    // below.
                                    drs = m_dataset.设备数量表.Select("段ID=" + id, "", DataViewRowState.CurrentRows);
                                    if (drs.Length > 0)
                                    {
                                        // Affected device rows are only collected here, so the new
                                        // target section is chosen once all deletions are known.
                                        al.Add(drs);
                                    }
                                    break;
                                case DataRowState.Modified:
                                    drs = m_dataset.单项工程设备分段表.Select("ID=" + dr["ID"], "", DataViewRowState.CurrentRows);
                                    foreach (DataRow d in drs)
                                    {
                                        d.BeginEdit();
                                        Panel_Tab4AllMaterialBase.CopyDataRow(d, dr);
                                        d.EndEdit();
                                    }
                                    break;
                            }
                        }
                        if (al.Count > 0)
                        {
                            object nID;
                            // The target is the lowest-ID unchanged section, then a modified one,
                            // then an added one; the dialog has to leave at least one section, or
                            // the last lookup fails.
                            DataRow[] drsTmp = m_dataset.单项工程设备分段表.Select("", "ID", DataViewRowState.Unchanged);
                            if (drsTmp.Length > 0)
                            {
                                nID = drsTmp[0]["ID"];
                            }
                            else
                            {
                                DataRow[] drsModified = m_dataset.单项工程设备分段表.Select("", "ID", DataViewRowState.ModifiedCurrent);
                                if (drsModified.Length > 0)
                                    nID = drsModified[0]["ID"];
                                else
                                    nID = m_dataset.单项工程设备分段表.Select("", "", DataViewRowState.Added)[0]["ID"];
                            }
                            foreach (DataRow[] drsMaterial in al)
                            {
                                foreach (DataRow d in drsMaterial)
                                {
                                    d["段ID"] = nID;
                                }
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
                finally
                {
                    // Only after OK: the combo box and grid editor are rebuilt, the first section
                    // is selected and made the default 段ID, and the grid update opened above is
                    // closed.
                    if (bState)
                    {
                        Fill段描述组合框();
                        comboBox_Piece.SelectedIndex = 0;
                        comboBox_Piece_SelectedIndexChanged(null, null);
                        gridView_Device.EndUpdate();
                    }
                    // Reattached in every case, including Cancel and errors, since it was detached
                    // unconditionally.
                    comboBox_Piece.SelectedIndexChanged += comboBox_Piece_SelectedIndexChanged;
                }
            }

            /// <summary>
            /// Moves selected device rows to another section, or copies them together with their
            /// sub-items.
            /// </summary>
            private void button_CopyMove_Click(object sender, EventArgs e)
            {
                try
                {
                    if (gridView_Device.SelectedRowsCount == 0)
                    {
                        MessageBox.Show(this, "请先选择要操作的设备数据行!", "提示");
                        return;
                    }

                    Tab4CopyMoveForm move = new Tab4CopyMoveForm(m_dataset.单项工程设备分段表);
                    move.Text = "移动或复制设备行";
                    DialogResult result = move.ShowDialog(FindForm());
                    if (result == DialogResult.OK)
                    {
                        var rowHandels = gridView_Device.GetSelectedRows();
                        if (rowHandels == null)
                            return;

                        try
                        {
                            // Handles are sorted so copies are appended in the order shown in the
                            // grid.
                            Array.Sort(rowHandels);
                            // Target section ID chosen in the dialog, and whether to copy instead
                            // of move.
                            int nID = Convert.ToInt32(move.listBoxSection.SelectedValue);
                            bool bCopy = move.radioButtonCopy.Checked;
                            // The focus handler is detached and sorting deferred while rows
                            // change, so the grid is not resorted after every row and listeners
                            // are not notified.
                            gridView_Device.FocusedRowChanged -= gridView_Device_FocusedRowChanged;
                            gridView_Device.BeginSort();
                            ArrayList drs = new ArrayList();
                            foreach (int rowHandle in rowHandels)
                            {
                                DataRow dr = gridView_Device.GetDataRow(rowHandle);
                                if (dr != null)
                                    drs.Add(dr);
                            }
                            int n = 1;
                            var dv = gridView_Device.DataSource as DataView;
                            if (dv != null)
                                n = dv.Count + 1;
                            DataColumn colSectionID = m_dataset.设备数量表.段IDColumn;
                            foreach (DataRow drSelect in drs)
                            {
                                if (!bCopy)
                                {
                                    // Rows already in the target section are left alone, so they
                                    // are not marked Modified.
                                    if (!drSelect[colSectionID].Equals(nID))
                                        drSelect[colSectionID] = nID;
                                }
                                else //复制
                                {
                                    // Material-sourced rows and rows with 标志 set are not copied.
                                    if (!IsMaterial转Device(drSelect)
                                        && !System.Convert.ToBoolean(drSelect["标志"]))
                                    {
                                        //物资自动加载的设备,不复制
                                        DataTable dt = drSelect.Table;
                                        DataRow drNew = dt.NewRow();
                                        foreach (DataColumn dataColumn in dt.Columns)
                                        {
                                            // The auto-increment ID is not copied, so the copy
                                            // gets a new temporary ID of its own.
                                            if (dataColumn.AutoIncrement)
                                                continue;
                                            if (dataColumn == colSectionID)
                                                drNew[dataColumn] = nID;
                                            else
                                                drNew[dataColumn] = drSelect[dataColumn];
                                        }
                                        drNew["输出顺序"] = n++;
                                        dt.Rows.Add(drNew);
                                        // Added rows get a negative temporary ID; the copied
                                        // children are linked to this new ID.
                                        object oldID = drNew["ID"];
                                        // Sub-items are copied through the original's relation and
                                        // re-pointed at the copy's ID.
                                        DataRow[] drsNext = drSelect.GetChildRows("设备数量表设备数量下级表");
                                        DataTable dtNext = m_dataset.设备数量下级表;
                                        foreach (DataRow drNext in drsNext)
                                        {
                                            DataRow drNewNext = dtNext.NewRow();
                                            Panel_Tab4AllMaterialBase.CopyDataRow(drNewNext, drNext);
                                            drNewNext["设备ID"] = oldID;
                                            dtNext.Rows.Add(drNewNext);
                                        }
                                    }
                                }
                            }
                            // Groups are expanded so moved or copied rows are visible before
                            // sorting resumes.
                            gridView_Device.ExpandAllGroups();
                            gridView_Device.EndSort();
                        }
                        finally
                        {
                            gridView_Device.FocusedRowChanged += gridView_Device_FocusedRowChanged;
                        }

                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(this, ee.Message, "错误");
                }
            }

            /// <summary>
            /// Rewrites 输出顺序 as 1, 2, 3… following the grid's current display order.
            /// </summary>
            private void buttonSetOrder_Click(object sender, EventArgs e)
            {
                try
                {
                    if (gridView_Device.RowCount == 0)
                        return;
                    // A single section needs no grouping check; more than one needs grouping by
                    // section alone.
                    if (comboBox_Piece.Items.Count > 1)
                    {
                        // With several sections the reorder only works when the grid is grouped by
                        // section and nothing else, so numbering follows sections in display
                        // order.
                        if (col段ID.GroupIndex < 0
                            || gridView_Device.GroupedColumns.Count > 1)
                        {
                            MessageBox.Show(this, "请先仅按段名称分组后,执行本操作!", "提示");
                            return;
                        }
                    }
                    if (System.Windows.Forms.MessageBox.Show(this, "确认修改输出顺序吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        return;
                    // Sorting is suspended so the walk below keeps the order the user sees while
                    // values change.
                    gridView_Device.BeginSort();
                    gridView_Device.ExpandAllGroups();
                    ArrayList alDevice = new ArrayList();
                    // Handles are walked in display order; group rows return null and are skipped,
                    // and material-sourced rows keep their values.
                    for (int i = 0; i < gridView_Device.RowCount; i++)
                    {
                        DataRow dr = gridView_Device.GetDataRow(i);
                        if (dr != null && !IsMaterial转Device(dr))
                        {
                            alDevice.Add(dr);
                        }
                    }
                    int n = 1;
                    foreach (DataRow dr in alDevice)
                    {
                        // Example: device, material row, device gives the devices 1 and 2, and the
                        // material row keeps its old value.
                        dr[m_dataset.设备数量表.输出顺序Column] = n++;
                    }
                    gridView_Device.EndSort();
                }
                catch (Exception ee)
                {
                    MessageBox.Show(this, ee.Message, "错误");
                }
            }

            /// <summary>
            /// Saving is UpdateDatabase; the result tells the caller whether the commit succeeded.
            /// </summary>
            public override bool SaveData()
            {
                return UpdateDatabase();
            }

            /// <summary>
            /// Saves sections, devices and sub-items in that order, then runs the dependent
            /// recalculations, all in one transaction.
            /// </summary>
            public override bool UpdateDatabase()
            {
                bool bAllowUpdateDetailView = false;
                bool bck = checkBoxLock.Checked;
                // Locked during the save, and the save button disabled so it cannot be pressed
                // again; both are restored in finally.
                checkBoxLock.Checked = true;
                button_Save.Enabled = false;
                // Edits still in open editors are pushed into the tables before any modification
                // check.
                EndAllEditor();
                OleDbTransaction trans = null;
                try
                {
                    // The wait cursor is shown for the whole write and recalculation.
                    using (new WaitCursor(FindForm()))
                    {
                        OleDbConnection conn = Tool.ConnectionProject;
                        trans = conn.BeginTransaction();
                        bool bNeedComputerBuildarea = false;
                        if (Utility.IsDataTableModified(m_dataset.单项工程设备分段表))
                        {
                            bNeedComputerBuildarea = true;
                            DataColumn c1 = m_dataset.单项工程设备分段表.IDColumn;
                            DataColumn c2 = m_dataset.设备数量表.段IDColumn;
                            // A temporary relation lets new section IDs issued by the database
                            // carry over to the 段ID of device rows; it is removed again
                            // afterwards.
                            DataRelation relation = m_dataset.Relations.Add(c1, c2);
                            try
                            {
                            // The command generator is set up with ID as the auto-increment key
                            // and executed within the shared transaction.
                            LANBERIO.OleDbCommandGenerator gen段表 = new LANBERIO.OleDbCommandGenerator(m_dataset.单项工程设备分段表);
                            gen段表.AutoIncField = "ID";
                            gen段表.SetAutoIncFieldAsPKField();
                            gen段表.Execute(trans, true);
                            }
                            finally
                            {
                            m_dataset.Relations.Remove(relation);
                            // Adding the relation created constraints too; they are removed so
                            // later edits are not blocked.
                            m_dataset.设备数量表.Constraints.Remove(m_dataset.设备数量表.Constraints[relation.RelationName]);
                            // All constraints on the section table are cleared as well.
                            m_dataset.单项工程设备分段表.Constraints.Clear();
                            }
                            // Refilled because saving may have replaced section IDs and changed
                            // the set of current sections.
                            Fill段描述组合框();
                        }

                        // Device rows are saved after sections so they reference real section IDs,
                        // and before sub-items for the same reason.
                        if (Utility.IsDataTableModified(m_dataset.设备数量表))
                        {
                            bNeedComputerBuildarea = true;
                            // The grid is frozen while device rows are written;
                            // bAllowUpdateDetailView marks that EndUpdate is still owed if the
                            // write throws.
                            gridView_Device.BeginUpdate();
                            bAllowUpdateDetailView = true;
                            LANBERIO.OleDbCommandGenerator gen设备数量表 = new LANBERIO.OleDbCommandGenerator(m_dataset.设备数量表);
                            gen设备数量表.AutoIncField = "ID";
                            gen设备数量表.SetAutoIncFieldAsPKField();
                            gen设备数量表.Execute(trans, true);
                            gridView_Device.EndUpdate();
                            bAllowUpdateDetailView = false;
                        }

                        bool bComputerDevice = false;
                        if (Utility.IsDataTableModified(m_dataset.设备数量下级表))
                        {
                            bComputerDevice = true;
                            LANBERIO.OleDbCommandGenerator gen设备数量下级表 = new LANBERIO.OleDbCommandGenerator(m_dataset.设备数量下级表);
                            gen设备数量下级表.AutoIncField = "ID";
                            gen设备数量下级表.SetAutoIncFieldAsPKField();
                            gen设备数量下级表.Execute(trans, true);
                        }


                        // The 备注 cleanup on 设备数量表 runs whenever sections or devices were saved.
                        if (bNeedComputerBuildarea)
                        {
                            // Nulls in the 备注 column are turned into empty strings so later reads
                            // that cast the field to string do not fail.
                            OleDbCommand cmdUpdate = Tool.GetProjectCommand("Update 设备数量表 Set 备注='' Where 备注 Is Null");
                            cmdUpdate.Transaction = trans;
                            cmdUpdate.ExecuteNonQuery();
                        }
                        if (bComputerDevice)
                        {
                            // The same 备注 cleanup for sub-items, run only when sub-items were
                            // saved.
                            OleDbCommand cmdUpdate = Tool.GetProjectCommand("Update 设备数量下级表 Set 备注='' Where 备注 Is Null");
                            cmdUpdate.Transaction = trans;
                            cmdUpdate.ExecuteNonQuery();
                        }

                        // Recalculation uses the same transaction, so its changes commit or roll
                        // back together with the saved rows.
                        TableTreatCls cTableTreat = new TableTreatCls(GlobalVariant.m_nCurrentSPID);
                        cTableTreat.m_trans = trans;
                        // The value is read before and after the recalculation; if it changes in a
                        // domestic installation project, only the installation materials are
                        // recomputed instead of everything.
                        decimal dBeforeMaterialToDevice = 0;
                        if (bNeedComputerBuildarea || bComputerDevice)
                        {
                            // A failed single-table update throws, which rolls back the whole
                            // save.
                            if (!cTableTreat.UpdateSingleTable(m_treeType))
                                throw (new Exception("存显示表出错"));
                            if (m_treeType == TREEITEMDATA.国内安装工程)
                            {
                                dBeforeMaterialToDevice = GlobalVariant.g_variantList.GetDecimalValue("国内主要材料费转设备", GlobalVariant.m_nCurrentSPID);
                            }
                        }

                        // A full recalculation runs only when sections or devices changed and the
                        // 自动全部生成 setting is on.
                        if (bNeedComputerBuildarea && Utility.自动全部生成)
                        {
                            cTableTreat.TreatAllTable(
                                m_treeType == TREEITEMDATA.国内安装工程 &&
                                dBeforeMaterialToDevice != GlobalVariant.g_variantList.GetDecimalValue("国内主要材料费转设备", GlobalVariant.m_nCurrentSPID) ?
                                TREEITEMDATA.安装材料 :
                                TREEITEMDATA.全部计算);
                        }
                        // Save, cleanup and recalculation all commit together or all roll back.
                        trans.Commit();
                        // Cleared only after a successful commit, so a failed save leaves the
                        // panel marked as modified.
                        IsModified = false;
                    }
                }
                catch (Exception ce)
                {
                    if (trans != null)
                        trans.Rollback();
                    // If the failure came during the device save, the grid update it started is
                    // closed here.
                    if (bAllowUpdateDetailView)
                        gridView_Device.EndUpdate();
                    MessageBox.Show(this, ce.Message, "错误");
                    // A failure returns false so callers know the data was not committed.
                    return false;
                }
                finally
                {
                    button_Save.Enabled = true;
                    checkBoxLock.Checked = bck;
                }

                return true;
            } //更新数据库

            /// <summary>
            /// Sets IsModified when any of the three tables holds changes; it is reset first, so an
            /// unchanged panel reports false.
            /// </summary>
            public override void CheckEdit()
            {
                try
                {
                    IsModified = false;
                    EndAllEditor();
                    DataTable[] dts = new DataTable[3] { m_dataset.单项工程设备分段表, m_dataset.设备数量表, m_dataset.设备数量下级表 };
                    // The order does not matter here; the loop stops at the first modified table.
                    foreach (var dataTable in dts)
                    {
                        if (Utility.IsDataTableModified(dataTable))
                        {
                            IsModified = true;
                            break;
                        }
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(this, ee.Message, "CheckEdit");
                }
            } //判断是否有修改

            /// <summary>
            /// Entry point for adding a catalogue row: it appends a filled device row, focuses its
            /// quantity cell and opens the editor.
            /// </summary>
            public override bool AddDataToTable(DataRow row)
            {
                try
                {
                    gridView_Device.FocusedRowChanged -= gridView_Device_FocusedRowChanged;
                    // Sorting and filters are cleared so the new row appears and can be found by
                    // walking the rows below.
                    gridView_Device.BeginUpdate();
                    // 先清除全部整理显示
                    gridView_Device.ClearSorting();
                    gridView_Device.ClearColumnsFilter();
                    gridView_Device.CloseEditor();

                    // A shared check on the master view runs before the row is built.
                    Panel_Tab3AInfo.CheckAddDataToTable(gridView_Device);

                    DataRow dr = m_dataset.设备数量表.NewRow();
                    // dv.Count counts existing rows. Example: with 8 rows, the new one gets 输出顺序
                    // 9.
                    DataView dv = gridView_Device.DataSource as DataView;
                    // The new row goes after all existing rows.
                    dr["输出顺序"] = dv.Count + 1;
                    ReplaceRowData(dr, row, true);

                    // If the new row is not found in the grid, focus falls back to the last data
                    // row.
                    int n = dv.Count - 1;
                    // Rows are matched by object identity to find the handle of the new row.
                    int cnt = gridView_Device.RowCount;
                    for (int i = 0; i < cnt; i++)
                    {
                        if (gridView_Device.GetDataRow(i) == dr)
                        {
                            n = i;
                            break;
                        }
                    }
                    // Focus lands on the 总数量 column with an open editor, since the catalogue gave
                    // no quantity.
                    gridView_Device.FocusedRowHandle = n;
                    gridView_Device.FocusedColumn = col总数量;
                    gridView_Device.EndUpdate();
                    gridControl_Device.Focus();
                    gridView_Device.MakeRowVisible(n, true);
                    gridView_Device.ShowEditor();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }
                finally
                {
                    // Reattached after focus has moved, so no identity notification is sent for
                    // the added row.
                    gridView_Device.FocusedRowChanged += gridView_Device_FocusedRowChanged;
                }
                return true;
            } //增添新数据

            /// <summary>
            /// Checks a new output-order value; it is rejected when no grid view has keyboard
            /// focus, and otherwise passed to the shared validator.
            /// </summary>
            private void repositoryItemTextEdit输出顺序_Validating(object sender, CancelEventArgs e)
            {
                GridView view = gridControl_Device.KeyboardFocusView as GridView;
                if (view == null)
                    e.Cancel = true;
                else
                    Tab3ASectionForm.repositoryItemTextEdit_Validating(view, sender, e);
            }

            /// <summary>
            /// When the numeric editor gains focus, the shared helper sets its input method mode.
            /// </summary>
            private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
            {
                Utility.SetControlImeMode(sender);
            } //输入设备数量清单编辑框

            /// <summary>
            /// Returns the data rows behind the master grid's selection, skipping group rows and
            /// any handle without a data row.
            /// </summary>
            private DataRow[] GetSelectRows()
            {
                var rowHandels = gridView_Device.GetSelectedRows();
                if (rowHandels == null || rowHandels.Length == 0)
                    return new DataRow[0];
                ArrayList al = new ArrayList();
                foreach (int rowHandel in rowHandels)
                {
                    DataRow dr = gridView_Device.GetDataRow(rowHandel);
                    if (dr != null)
                        al.Add(dr);
                }
                // Copies the selected data rows into a typed array; an empty selection returns an
                // empty array.
                DataRow[] drs = new DataRow[(uint)al.Count];
                Array.Copy(al.ToArray(), drs, al.Count);
                return drs;
            }

            /// <summary>
            /// Shared handler for both price menu entries; the user enters an adjustment expression
            /// in a dialog.
            /// </summary>
            private void OnAdjust单价(object sender, EventArgs e)
            {
                try
                {
                    using (Tab4PreferentialForm form = new Tab4PreferentialForm("A0.1"))
                    {
                        // Nothing changes on Cancel or when the dialog returns an empty
                        // expression.
                        if (form.ShowDialog(this) == DialogResult.OK && form.RealValue.Length > 0)
                        {
                            try
                            {
                                // Grid painting is suspended while prices change and resumed in
                                // finally.
                                gridControl_Device.BeginUpdate();
                                MenuItem mi = sender as MenuItem;
                                // The menu text tells the two entries apart: "整体" adjusts every
                                // current row, the other only the selected rows.
                                DataRow[] rows = mi.Text.StartsWith("整体") ? m_dataset.设备数量表.Select("", "", DataViewRowState.CurrentRows) : GetSelectRows();
                                foreach (DataRow row in rows)
                                {
                                    row.BeginEdit();
                                    // The unit price is adjusted by the entered expression,
                                    // rounded to 2 places, and the total is recalculated.
                                    row[col单价.FieldName] = GARLETORMath.Round(ParseYHText.CalYHData(form.RealValue, Convert.ToDecimal(row[col单价.FieldName])), 2);
                                    // 合价 is recomputed right after each price change, inside the
                                    // row's edit.
                                    Calculate合价(row);
                                    row.EndEdit();
                                }
                            }
                            finally
                            {
                                gridControl_Device.EndUpdate();
                            }
                        }
                    }
                }
                catch { }
            }

            private void gridView_Device_ShowGridMenu(object sender, GridMenuEventArgs e)
            {
                // Hit testing decides whether the right-click landed on a cell.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridView_Device.CalcHitInfo(e.Point);
                // The price menu is only added when right-clicking a cell in the price column.
                if (hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell
                    || hitInfo.Column != col单价)
                    return;
                // A separator and two entries are appended to the grid's own menu, both wired to
                // OnAdjust单价.
                e.Menu.MenuItems.Add(new MenuItem("-"));
                e.Menu.MenuItems.Add(new MenuItem("整体调整单价", OnAdjust单价));
                e.Menu.MenuItems.Add(new MenuItem("调整选择项单价", OnAdjust单价));
            }
        }
    }
}
