/*
 * Edits import-rate sections in a master grid and, for the focused section, its rate rows in a
 * detail grid, with both tables joined in a DataSet by IID to 段ID. The detail grid does not show
 * the rate library directly. It shows m_dtCur引进费率库, a schema clone filled with the focused
 * section's rows only. On each focus change, the previous section's added, modified and deleted
 * rows are first written back into the library, and then the working copy is reloaded for the new
 * section. OK performs one last write-back and returns OK or Cancel depending on whether either
 * table changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

using brareria.RenveZa;
using brareria.VelvaFen;
using brareria.LantaNor;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace brareria.ZennoTo
{
	/// <summary>
	/// 引进费率维护的对话框窗体，其中含有分段费用和分段费率
	/// </summary>
	internal partial class Tab4bSectionForm : System.Windows.Forms.Form
	{
		#region 成员变量

		private Tab4BDataset m_dataset = null;
		/// <summary>
		/// Working copy bound to the detail grid. It stays null until the first focus change clones
		/// the library's schema, and it holds one section's rows at a time.
		/// </summary>
		private System.Data.DataTable m_dtCur引进费率库 = null ;

		private System.Data.DataSet m_ds = new DataSet();
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridControlSection;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col描述;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col序号;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colFOB优惠;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCIF优惠;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col段优惠;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col显示段标题;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit序号;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewSection;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private brareria.VelvaFen.ImportGridControl importGridControl1;
		/// <summary>
		/// Full rate library for all sections, linked to sections by 段ID. Edits reach it only
		/// through Pre处理前次的取费信息.
		/// </summary>
		private System.Data.DataTable m_dt引进费率库;

		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit优惠;

		private int m_nTableID;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		protected internal System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col直接按CIF计算;

		#endregion

		#region 构造函数

		public Tab4bSectionForm(System.Data.DataTable dt引进材料设备分段表, DataTable dt引进费率库, int nTableID)
		{
			InitializeComponent();
			m_dataset.Dispose();

			m_dt引进费率库 = dt引进费率库;
			// AcceptChanges marks every row Unchanged, so any Added, Modified or Deleted state
			// seen later comes from edits made in this dialog.
			m_dt引进费率库.AcceptChanges();
			m_nTableID = nTableID;

			dt引进材料设备分段表.AcceptChanges();
			gridControlSection.DataSource = dt引进材料设备分段表;
			// A DataTable can belong to only one DataSet, so Add throws if either table already
			// belongs to another one.
			m_ds.Tables.Add(dt引进材料设备分段表);
			m_ds.Tables.Add(m_dt引进费率库);
			// Because constraints are created, IID must be unique among sections and every library
			// row's 段ID must match an existing section IID.
			m_ds.Relations.Add("关系1", dt引进材料设备分段表.Columns["IID"], m_dt引进费率库.Columns["段ID"], true) ;
            
			if (gridControlSection.Styles.Contains("BandPanel"))
			{
				ViewStyle style = gridControlSection.Styles["BandPanel"];

				style.HAlignment = HorzAlignment.Center;
				style.Font = new Font("宋体", 9, FontStyle.Bold);
			}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				gridViewSection.FocusedRowChanged -=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewSection_FocusedRowChanged);
				this.gridControlSection.Dispose();
				importGridControl1.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void gridViewSection_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
		{
			DataRow parentRow;

			parentRow = gridViewSection.GetDataRow(e.RowHandle);
			if (parentRow == null) return;

			DataView dv = this.gridViewSection.DataSource as DataView;
			if( dv != null)
			{
				// The new section's 序号 is taken from the number of rows currently in the view.
				parentRow["序号"] = dv.Count;
			
				try
				{
					importGridControl1.GridControl.BeginUpdate();
				    //子记录新增事件发生的时候， 母表中的新记录可能尚未保存，所以要然后再插入时指明母表，以免无法找到母表信息
					this.m_dtCur引进费率库.Columns["段ID"].DefaultValue = parentRow["IID"];
					// Clear removes the working rows outright instead of marking them Deleted, so
					// they play no part in any later write-back.
					this.m_dtCur引进费率库.Clear();

					//找到一张不是本次插入记录的其他记录
					DataRow otherRow = null;
					// Any other section serves as a template for the new one.
					foreach (DataRowView rView in dv)
					{
						if (parentRow != rView.Row)
						{
							otherRow = rView.Row;
							break;
						}
					}
					if (otherRow != null)
					{
						// The template's rate rows, sorted by 取费标志, are copied under the new
						// section's IID. Because they are Added rows, the next write-back inserts
						// them into the library.
						DataRow[] childRow = m_dt引进费率库.Select("段ID=" + otherRow["IID"], "取费标志", DataViewRowState.CurrentRows);
						foreach (DataRow r in childRow)
						{
							DataRow newChildRow = this.m_dtCur引进费率库.NewRow();
							Panel_Tab4AllMaterialBase.CopyDataRow(newChildRow, r);
							newChildRow["段ID"] = parentRow["IID"];
							this.m_dtCur引进费率库.Rows.Add(newChildRow);
						}
					}
					importGridControl1.DataSource = m_dtCur引进费率库;
				}
				finally
				{
					importGridControl1.GridControl.EndUpdate();
				}
			}
		}


		private void Pre处理前次的取费信息(int nPrevFocusedRowHandle)
		{
			// If the working copy was never created, nothing has been loaded and there is nothing
			// to write back.
			if (this.m_dtCur引进费率库 == null)
				return;

			DataRow parentRow = gridViewSection.GetDataRow(nPrevFocusedRowHandle);
			if (parentRow == null)
			{
				// Without a previous section the working rows have no owner, so they are
				// discarded.
				m_dtCur引进费率库.Clear();
				return;
			}

			//赋值以前先保存数据
			this.importGridControl1.GridView.CloseEditor();
			// Reassigning Position ends the pending edit on the bound row, so a value still in the
			// editor reaches the DataRow before the row states are read.
			CurrencyManager cur = ((CurrencyManager)this.BindingContext[m_dtCur引进费率库]);
			cur.Position = cur.Position;

			this.importGridControl1.DataSource = null;

			#region 保存编辑后的数据

			foreach (DataRow row in this.m_dtCur引进费率库.Rows)
			{
				// Unchanged rows need no write-back and Detached rows are not in the table. Every
				// other row is matched to library rows by IID.
				if (row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Detached)
					continue;

				switch (row.RowState)
				{
					case DataRowState.Added: //添加了
						// Added rows get a new library row with all fields copied, including 段ID,
						// which the working copy's default set to the section's IID.
						DataRow newRow = m_dt引进费率库.NewRow();
						Panel_Tab4AllMaterialBase.CopyDataRow(newRow, row);
						m_dt引进费率库.Rows.Add(newRow);
						break;
					case DataRowState.Deleted: //删除了
                      
						// The current values of a Deleted row cannot be read, so its IID comes
						// from the Original version. Every current library row with that IID is
						// marked deleted; for example, IID 12 gives the filter "IID=12".
						object oIID = row["IID", DataRowVersion.Original];
						DataRow[] oldRows = m_dt引进费率库.Select("IID=" + oIID, "", DataViewRowState.CurrentRows);
						foreach (DataRow r in oldRows)
						{
							 r.Delete();
						}
						break;
					case DataRowState.Modified: //修改了
					{
						// Modified rows overwrite the matching library rows field by field inside
						// BeginEdit/EndEdit.
						DataRow[] curRows = m_dt引进费率库.Select("IID=" + row["IID"], "", DataViewRowState.CurrentRows);
						foreach (DataRow r in curRows)
						{
							r.BeginEdit() ;
							Panel_Tab4AllMaterialBase.CopyDataRow(r, row);
							r.EndEdit() ;
						}
						break;
					}
				}
			}

			#endregion


			// Emptying the working copy lets the next section load into a blank table.
			m_dtCur引进费率库.Clear();
		}

		private void gridViewSection_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			importGridControl1.GridControl.BeginUpdate();
			try
			{
			    //先处理前面一笔记录
				Pre处理前次的取费信息(e.PrevFocusedRowHandle);

				DataRow r = gridViewSection.GetDataRow(e.FocusedRowHandle);
				if (r ==null)
					return;

				if (this.m_dtCur引进费率库 == null)
					this.m_dtCur引进费率库 = this.m_dt引进费率库.Clone();

				//根据母表信息过滤，得到子表需要的结果
				DataRow[] ds= this.m_dt引进费率库.Select("段ID=" + r["IID"], "取费标志", DataViewRowState.CurrentRows);
				foreach (DataRow rchild in  ds)
				{
					// For example, an IID of 5 selects rows with the filter "段ID=5".
					this.m_dtCur引进费率库.ImportRow(rchild);
				}
				// AcceptChanges makes every loaded row Unchanged, so only edits made in the detail
				// grid are written back at the next focus change.
				m_dtCur引进费率库.AcceptChanges();
				// New detail rows then default their 段ID to the focused section's IID.
				this.m_dtCur引进费率库.Columns["段ID"].DefaultValue = r["IID"];
				importGridControl1.DataSource = m_dtCur引进费率库;
			}
			finally
			{
				importGridControl1.GridControl.EndUpdate();
			}
		}


		private void Tab4bSectionForm_Load(object sender, System.EventArgs e)
		{
			if( this.Owner != null )
			{
				this.Icon = this.Owner.Icon;
			}
		}

		private void repositoryItemButtonEdit优惠_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				DataRow row = gridViewSection.GetDataRow(this.gridViewSection.FocusedRowHandle);
				if (row == null)
				{
					return;
				}
				// The field comes from the focused column, so this handler serves every column
				// that uses the editor. DBNull is passed to the dialog as an empty string.
				object o= row[gridViewSection.FocusedColumn.FieldName];
				Tab4bPreferentialForm preferentialForm = new Tab4bPreferentialForm(o is System.DBNull? "":(string)o);
				if (preferentialForm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// The value is stored only on OK and is the '|'-joined string built by
					// Tab4bPreferentialForm.
					row[gridViewSection.FocusedColumn.FieldName] = preferentialForm.m_str优惠字符;
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示");
			}
		
		}

		private void gridControlSection_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
		{
			Tab3ASectionForm.gridControl_EmbeddedNavigator_ButtonClick(this.gridViewSection, e);
		}

		private void repositoryItemTextEdit序号_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Tab3ASectionForm.repositoryItemTextEdit_Validating(gridViewSection, sender, e);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Row handle 0 is the first row in the grid; if there is none, there are no sections
			// at all.
			DataRow r = gridViewSection.GetDataRow(0);
			if (r == null)
			{
				MessageBox.Show(this, "不能没有分段信息", "提示");

				return;
			}

			DataTable dt = this.gridControlSection.DataSource as DataTable;

			// This commits a pending cell edit into the section row, in the same way Pre处理前次的取费信息
			// does.
			this.gridViewSection.CloseEditor();
			CurrencyManager cur = ((CurrencyManager)this.BindingContext[dt]);
			cur.Position = cur.Position;

			// Only current rows are counted, so a table whose sections have all been deleted is
			// rejected as well.
			DataView dvSection = new DataView(dt, "", "", DataViewRowState.CurrentRows);
			if (dvSection.Count == 0)
			{
				MessageBox.Show(this, "不能没有分段信息", "提示");
				return;
			}

			// The focused section's rate edits are written back before the tables are checked for
			// changes.
			Pre处理前次的取费信息(this.gridViewSection.FocusedRowHandle);

			// OK is returned only when Utility reports either the section table or the rate
			// library as modified; otherwise Cancel is returned.
			if (Utility.IsDataTableModified(dt) == false && Utility.IsDataTableModified(this.m_dt引进费率库) == false)
			{
				//有数据输入切换前后是否相等
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				this.DialogResult = DialogResult.OK;
			}
			this.Close();
		}

		private void repositoryItemButtonEdit优惠_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode(sender) ;
		}
	}
}
