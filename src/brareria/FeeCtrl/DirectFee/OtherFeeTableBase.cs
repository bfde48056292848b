using System;
using System.Data;
using System.Data.OleDb;

namespace brareria.FeeCtrl.DirectFee
{
	#region 其他直接费表基类

	/// <summary>
	/// One other-direct-cost table of the current fee bank. Its stored rows are the rows of 费率表表二
	/// with the 表名ID of strFeeName and 名称 strTableName, in the column order
	/// ID,表名ID,名称,条件,费率值,基数,费率库ID: 条件 holds the project code, 费率值 the rate and 基数 the
	/// rate column (empty for single-rate tables). The grid table folds them into one row per project
	/// kind.
	/// </summary>
	public class OtherFeeTableBase
	{
		protected System.Data.DataTable gridTable = null;
		protected ProjectKind prjknd;
		protected string strFeeName;
		protected string strTableName;
		private System.Data.DataTable feeTable;
		private OleDbDataAdapter oleDbDataAdapter1;

		/// <summary>
		/// The tables of 通信建设工程其他直接费.
		/// </summary>
		public OtherFeeTableBase(ProjectKind pk, string strT) : this("通信建设工程其他直接费", pk, strT)
		{
		}

		/// <summary>
		/// Reads the stored rows of the current fee bank at once.
		/// </summary>
		public OtherFeeTableBase(string strFN, ProjectKind pk, string strT)
		{
			strFeeName = strFN;
			prjknd = pk;
			strTableName = strT;

			// The three ? are bound by position, in the order the parameters are added.
			oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter("Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 where 表名ID=? and 费率库ID=? and 名称=?");
			oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID(strFeeName));
			oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@费率库ID", FeeBankInfo.feeBankID);
			oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@名称", strTableName);
			feeTable = new System.Data.DataTable(strTableName);
			oleDbDataAdapter1.Fill(feeTable);
		}

		/// <summary>
		/// 费率表表二的存储行
		/// </summary>
		protected DataRowCollection Rows
		{
			get { return feeTable.Rows; }
		}

		/// <summary>
		/// Completes the stored rows of every project code the table already holds.
		/// </summary>
		internal void CheckDataForAllProjectCodes()
		{
			System.Collections.ArrayList codes = new System.Collections.ArrayList();
			foreach(DataRow dtr in Rows)
			{
				if(!codes.Contains(dtr[3]))
				{
					codes.Add(dtr[3]);
				}
			}
			foreach(object code in codes)
			{
				CheckDataForProjectCode(code.ToString());
			}
		}

		/// <summary>
		/// 设置表格样式: 序号, 名称 (project kind) and the editable rate.
		/// </summary>
		public virtual void SetGridStyle(System.Windows.Forms.DataGrid dataGrid1)
		{
			dataGrid1.CaptionText = strTableName;

			// MappingName must equal the DataTable name used in GetTableForView.
			System.Windows.Forms.DataGridTableStyle myGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			myGridTableStyle.MappingName = strTableName;
			myGridTableStyle.GridLineColor = System.Drawing.Color.DarkGreen;
			myGridTableStyle.HeaderBackColor = System.Drawing.Color.AliceBlue;
			myGridTableStyle.RowHeadersVisible = false;
			myGridTableStyle.AllowSorting = false;
			dataGrid1.TableStyles.Add(myGridTableStyle);

			System.Windows.Forms.DataGridColumnStyle col1 = new System.Windows.Forms.DataGridTextBoxColumn();
			col1.MappingName = "序号";
			col1.Width = 33;
			col1.HeaderText = "序号";
			col1.ReadOnly = true;
			myGridTableStyle.GridColumnStyles.Add(col1);

			System.Windows.Forms.DataGridColumnStyle cbco = new System.Windows.Forms.DataGridTextBoxColumn();
			cbco.MappingName = "名称";
			cbco.Width = 195;
			cbco.HeaderText = "名称";
			cbco.ReadOnly = true;
			myGridTableStyle.GridColumnStyles.Add(cbco);

			System.Windows.Forms.DataGridColumnStyle colRate = new System.Windows.Forms.DataGridTextBoxColumn();
			colRate.MappingName = "费率值";
			colRate.Width = 65;
			colRate.HeaderText = "费率值";
			colRate.ReadOnly = false; //可编辑
			myGridTableStyle.GridColumnStyles.Add(colRate);
		}

		/// <summary>
		/// 检查数据: a project code without a stored row gets one, with rate 6.
		/// </summary>
		public virtual void CheckDataForProjectCode(string prjcode)
		{
			foreach(DataRow dtr in Rows)
			{
				if(prjcode.Equals(dtr[3]))
				{
					return;
				}
			}
			Rows.Add(new object[]{0,FeeBankInfo.FeeTableID(strFeeName),strTableName,prjcode,6,null,FeeBankInfo.feeBankID});
		}

		/// <summary>
		/// 得到显示用的数据: built once and cached, one row per stored row, named by its project kind.
		/// </summary>
		public virtual System.Data.DataTable GetTableForView()
		{
			if(gridTable == null)
			{
				gridTable = new System.Data.DataTable(strTableName);
				System.Data.DataColumn dc1 = gridTable.Columns.Add("序号", typeof(int));
				dc1.ReadOnly = true;
				System.Data.DataColumn dc2 = gridTable.Columns.Add("名称", typeof(string));
				dc2.ReadOnly = true;
				gridTable.Columns.Add("费率值", typeof(double));

				int i = 1;
				foreach(System.Data.DataRow dadr in Rows)
				{
					gridTable.Rows.Add(new object[]{i, prjknd[dadr[3]], dadr[4]});
					i++;
				}
				gridTable.DefaultView.AllowNew = false;
				gridTable.DefaultView.AllowDelete = false;
				// The loaded values are the baseline for GetChanges.
				gridTable.AcceptChanges();
			}
			return gridTable;
		}

		/// <summary>
		/// 保存输入数据: copies the grid rates back into the stored rows of their project codes.
		/// </summary>
		public virtual void SaveViewData()
		{
			if(gridTable == null) throw new System.Exception("尚未使用过显示数据，初始化");
			foreach(System.Data.DataRow dr in gridTable.Rows)
			{
				string strProjcocde = prjknd.GetKey(prjknd.IndexOfValue(dr[1])).ToString();
				foreach(System.Data.DataRow drfee in Rows)
				{
					if(drfee[3].Equals(strProjcocde))
					{
						drfee[4] = dr[2];
						break;
					}
				}
			}
		}

		/// <summary>
		/// Writes the shown values, then the stored rows, to the ration library in one transaction and
		/// reads the rows back, so added rows carry their new IDs. A failure is rolled back and
		/// reported.
		/// </summary>
		public void SaveToDatabase()
		{
			if(gridTable != null)
			{
				SaveViewData();
			}
			OleDbTransaction trans = null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				trans = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				oleDbDataAdapter1.SelectCommand.Transaction = trans;
				OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
				oleDbDataAdapter1.Update(feeTable);
				trans.Commit();
				trans = null;
				oleDbDataAdapter1.SelectCommand.Transaction = null;
				feeTable.Clear();
				oleDbDataAdapter1.Fill(feeTable);
				if(gridTable != null)
				{
					gridTable.AcceptChanges();
				}
			}
			catch(Exception e)
			{
				if(trans != null)
				{
					trans.Rollback();
				}
				CommonForm.ShowExceptionInfoForm(224, strTableName, e.Message);
			}
		}
	}
	#endregion
}
