/*
 * Edits an ordered list of preferential methods that is kept as one '|'-separated string. On load
 * the string is split into a two-column grid with one row per piece, numbered from 1. The button
 * in each cell opens Tab4PreferentialForm to pick a value. The OK handler joins the non-empty
 * values back together in sequence order and stores them in m_str优惠字符, where the caller reads the
 * result.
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
using DevExpress.XtraEditors.Controls;

namespace brareria.ZennoTo
{
	/// <summary>
	/// 引进设备、材料的，优惠方式窗口
	/// </summary>
	internal partial class Tab4bPreferentialForm : System.Windows.Forms.Form
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Button buttonCancel;
		protected internal System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonOK;
		private DevExpress.XtraGrid.Columns.GridColumn col优惠顺序;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn col优惠方式;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the input string until the form loads, and the rebuilt string after OK is clicked.
		/// </summary>
		internal string m_str优惠字符;
		public Tab4bPreferentialForm(string str优惠字符)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_str优惠字符 = str优惠字符;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.gridControl1.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The string is rebuilt from scratch. Rows with an empty method are dropped, deleted
			// rows fall outside the state filter, and the remaining rows are taken in numeric 优惠顺序
			// order. For example, rows (2,"B"), (1,"A") and (3,"") give "A|B".
			m_str优惠字符 = "";

			DataView dv = new DataView(gridControl1.DataSource as DataTable, "优惠方式<>''", "优惠顺序", 
			DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged | DataViewRowState.Added );
			foreach (DataRowView v in dv)
			{
				// A separator goes in front of every piece except the first, so the result never
				// starts or ends with '|'.
				if( m_str优惠字符.Length > 0 )
				{
					m_str优惠字符 += "|";
				}

				m_str优惠字符 += v["优惠方式"];
			}

		}

		private void Tab4bPreferentialForm_Load(object sender, System.EventArgs e)
		{
			if( this.Owner != null )
			{
				this.Icon = this.Owner.Icon;
			}
		
			//创建表结构
			DataTable dt = new DataTable();
			dt.Columns.Add("优惠方式");
			dt.Columns.Add("优惠顺序", Type.GetType("System.Int32"));
			// New grid rows start with an empty method rather than DBNull.
			dt.Columns["优惠方式"].DefaultValue = "";
			//分析字符
			int nSeq = 1;

			// Split always returns at least one element, so an empty input still produces one
			// blank row numbered 1. An input of "A|B" gives rows (1,"A") and (2,"B").
			string[] str = m_str优惠字符.Split('|');
			foreach (string s in str)
			{
				DataRow dataRow = dt.NewRow();
				dataRow["优惠顺序"] = nSeq ++;
				dataRow["优惠方式"] = s;
				dt.Rows.Add(dataRow);
			}
			this.gridControl1.DataSource = dt;
		}

		private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				DataTable dt = null;
				DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
				// When no data row is focused, a detached row is built with the next sequence
				// number, which is the view count plus one. It is added to the table only if the
				// picker returns OK.
				if (row == null)
				{
					dt = gridControl1.DataSource as DataTable;
					row = dt.NewRow();
					DataView dv = this.gridView1.DataSource as DataView;
					row["优惠顺序"] = dv.Count + 1;
				}
				object o = row["优惠方式"];
				// DBNull is turned into an empty string before it is handed to the picker.
				Tab4PreferentialForm preferentialForm = new Tab4PreferentialForm( o is System.DBNull? "":(string)o );
				if (preferentialForm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					row["优惠方式"] = preferentialForm.RealValue;
					if (dt != null)
					{
						dt.Rows.Add(row);
					}
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示");
			}

		}

		private void repositoryItemTextEdit1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validation is delegated to the shared routine in Tab3ASectionForm, using this form's
			// grid view.
			Tab3ASectionForm.repositoryItemTextEdit_Validating(gridView1, sender, e);
		}
	}
}
