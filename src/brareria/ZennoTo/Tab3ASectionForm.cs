/*
 * Edits a section table in a DevExpress grid through a dialog. The constructor prepares the
 * caller's table's ID column and default values, then works on a copy held in m_dt, with every row
 * marked unchanged. The grid numbers each new row after the highest existing 序号 and blocks removal
 * of a row when the view reports two rows. OK refuses to close while no current rows remain.
 * Otherwise it returns OK only if the copy was modified and Cancel if not. In read-only mode,
 * editing, the navigator and OK are all turned off.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Frames;
using DevExpress.XtraGrid.Views.Printing;
using Microsoft.Win32;
using DevExpress.XtraGrid.Controls;

namespace brareria.ZennoTo
{
	internal partial class Tab3ASectionForm : System.Windows.Forms.Form
	{
        private Button buttonCancel;
		protected internal System.Windows.Forms.ImageList imageList1;
        private Button buttonOK;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col序号;
        private DevExpress.XtraGrid.Columns.GridColumn col名称;
        private DevExpress.XtraGrid.Columns.GridColumn col打印;
        internal System.Data.DataTable m_dt;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEditNormal;
		
		public Tab3ASectionForm(System.Data.DataTable dt)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
            InitializeComponent();

            // With a step of -1, each generated ID is one lower than the previous one. These
            // settings and the defaults below are set before the copy, so m_dt inherits them.
            dt.Columns["ID"].AutoIncrement = true;
            dt.Columns["ID"].AutoIncrementStep = -1;
            dt.Columns["单项工程ID"].DefaultValue = GlobalVariant.m_nCurrentSPID;
            dt.Columns["序号"].DefaultValue = 1;
            dt.Columns["描述"].DefaultValue = "";
            dt.Columns["显示段标题"].DefaultValue = 1;

            m_dt = dt.Copy();
            m_dt.AcceptChanges();

            if (GlobalVariant.m_bReadOnly)
            {
                gridView1.OptionsBehavior.Editable = false;
                gridControl1.UseEmbeddedNavigator = false;
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Tab3ASectionForm_Load(object sender, System.EventArgs e)
        {
            if (Owner != null)
            {
                Icon = Owner.Icon;
            }

            gridControl1.DataSource = m_dt;
         }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            gridView1.CloseEditor();

            // GetDataRow returns null when the grid has no row at handle 0, meaning the table is
            // empty.
            DataRow dr = gridView1.GetDataRow(0);
            if (dr == null)
            {
                MessageBox.Show(this, "不能没有分段信息", "提示");
                return;
            }
            // Changing the CurrencyManager position ends the current row edit. This pushes pending
            // grid input into m_dt before the checks below.
            System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[m_dt];
            if (dr.RowState == DataRowState.Added)
            {
                cm.Position += 1;
            }
            else
            {
                cm.Position = 0;
            }

            // 检查是否空
            DataView dv = new DataView(m_dt, "", "", DataViewRowState.CurrentRows);
            if (dv.Count == 0)
            {
                MessageBox.Show(this, "不能没有分段信息", "提示");
                return;
            }
            
            // If nothing changed, the dialog returns Cancel, so the caller sees no edit to apply.
            if (!Utility.IsDataTableModified(m_dt))
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
 
			this.Close();
        }

        /// <summary>
        /// Gives each new row a 序号 one above the current maximum. For example, existing values 1, 2
        /// and 5 give 6. An empty view keeps the initial value of 1.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
        {
            // 取得最大序号
            int nMax = 1;

            DataView dv = new DataView(m_dt, "", "序号 DESC", DataViewRowState.CurrentRows);
            if (dv.Count > 0)
            {
                nMax = 1 + (int)dv[0]["序号"];
            }
            
            // 列数据赋初值
            gridView1.SetRowCellValue(e.RowHandle, (col序号), nMax);
        }

        /// <summary>
        /// Static so other grids can share it. If the sender is not a BaseEdit, validation is
        /// cancelled. Blank or whitespace-only input is replaced with the value already stored in
        /// the focused cell, so a cell cannot be cleared to empty.
        /// </summary>
        static internal void repositoryItemTextEdit_Validating(GridView gridView1, object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.BaseEdit be = sender as DevExpress.XtraEditors.BaseEdit;
            if (be == null)
            {
                e.Cancel = true;
                return;
            }

            // 如果编辑为空，就取原始值
            if (be.EditValue.ToString().Trim().Length == 0)
            {   
                be.EditValue = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.FocusedColumn);
            }
        }

        private void repositoryItemTextEdit1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            repositoryItemTextEdit_Validating(gridView1, sender, e);
        }

        /// <summary>
        /// Static so other grids can share it. Only the Remove button is checked; every other
        /// navigator button passes through untouched.
        /// </summary>
        static internal void gridControl_EmbeddedNavigator_ButtonClick(GridView gridView, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // 删除按钮事件 NavigatorButtonType.Remove
            if (e.Button.ButtonType != NavigatorButtonType.Remove)
            {
                return;
            }

            // A row count of exactly 2 is the case treated as the last section. Setting Handled
            // stops the grid from performing the removal.
            if (gridView.RowCount == 2) // 最后行数
            {
                e.Handled = true;
                MessageBox.Show(Form.ActiveForm, "至少应该有一段,所以本行不能删除!,", "提示");
                return;
            }
        }

        private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            gridControl_EmbeddedNavigator_ButtonClick(gridView1, e);
        }
    }
}
