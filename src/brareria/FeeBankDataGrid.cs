/*
 * A data grid that lists fee banks from an OLE DB table and lets the user rename them and edit
 * their flags. A command builder on the adapter creates the insert, update and delete commands
 * that SaveBankData runs inside a transaction. The row with ID 1 cannot be changed or deleted, the
 * Delete key is blocked, and new rows come only from AddNewBankItem. ReadBankData reloads the
 * table, and the other methods act on the current row of the default view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace brareria
{
	public class FeeBankDataGrid : System.Windows.Forms.DataGrid
	{
		DataTable feeBankTable=null;
		OleDbDataAdapter oleDbDataAdapter1=null;
		private System.Windows.Forms.DataGridTableStyle ts1=null;
		private System.Windows.Forms.DataGridColumnStyle cs1=null;
		private System.Windows.Forms.DataGridColumnStyle cs2=null;
		private System.ComponentModel.Container components = null;

		public FeeBankDataGrid()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// 创建费率库数据集
			feeBankTable=new DataTable("费率库列表");
			// 申请数据适应器
			try
			{
				oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter("Select ID,费率库名称,费率标志,排列序号 from 工程费率库名表 order by 排列序号");
				// The builder derives its commands from the select statement, which includes the
				// ID key column.
				OleDbCommandBuilder cmdBuilder=new OleDbCommandBuilder(oleDbDataAdapter1);
				this.DataSource = feeBankTable;
				this.CaptionText="费率库编辑";
				ts1=new System.Windows.Forms.DataGridTableStyle();
				// Must equal the DataTable's name, or the style does not apply; ID and 排列序号 stay
				// hidden because only two columns are added.
				ts1.MappingName="费率库列表";
				cs1=new System.Windows.Forms.DataGridTextBoxColumn();
				cs1.MappingName="费率库名称";
				cs1.HeaderText="费率库名称";
				cs1.ReadOnly=false;
				cs2=new System.Windows.Forms.DataGridTextBoxColumn();
				cs2.MappingName="费率标志";
				cs2.HeaderText="费率标志";
				cs2.ReadOnly=false;
				ts1.GridColumnStyles.Add(cs1);
				ts1.GridColumnStyles.Add(cs2);
				this.TableStyles.Add(ts1);
				feeBankTable.ColumnChanged += new DataColumnChangeEventHandler(this.FeeBankTable_OnColumnChanged);
				feeBankTable.DefaultView.AllowDelete=true;
				feeBankTable.DefaultView.AllowNew=false;
				// 创建命令构造器，通过命令构造器可自动建立insert,delete,和update命令。
			}
			catch(Exception oe)
			{
				MessageBox.Show(oe.Message);
			}
		}
		

		private void FeeBankTable_OnColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Column 0 is ID. Any edit to row 1 is undone with RejectChanges, which reverts every
			// pending change in that row.
			if(e.Row[0].ToString()=="1")
			{
				e.Row.RejectChanges();
				MessageBox.Show("不能更改“系统费率库”！");
			}
		}
		
		public override bool PreProcessMessage(ref Message msg)
		{
			const int WM_KEYDOWN=0x0100;
			if(msg.Msg==WM_KEYDOWN)
			{
			   // Returning true consumes the key, so Delete never reaches the grid.
			   if(msg.WParam.ToInt32()==(int)Keys.Delete)
			   {
			     MessageBox.Show("请使用\"删除\"按钮删除费率库");
			     return true;
			   }
			} 
			return base.PreProcessMessage(ref msg);
		}	

		public bool ReadBankData()
		{
			try
			{
				// Cleared first so a reload replaces rows instead of appending duplicates.
				this.feeBankTable.Clear();
			   oleDbDataAdapter1.Fill(this.feeBankTable);			   
			   //节点不可编辑
			   this.Controls[0].Enabled=false;
			} 
			catch(System.Data.OleDb.OleDbException oe)
			{
				CommonForm.ShowExceptionInfoForm(205,"读取费率库错误",oe.Message);
				return false;
			}
			return true;
		}
		
		public bool SaveBankData()
		{
			OleDbTransaction trans=null;
			if(this.oleDbDataAdapter1 !=null)
			{
				try
				{
					NorvaNia.Tool.OpenRationConnection();
			        // Any failure rolls back and returns false after showing error 206. With no
			        // adapter, the method returns true without saving.
			        trans=NorvaNia.Tool.ConnectionRation.BeginTransaction();
					oleDbDataAdapter1.SelectCommand.Transaction=trans;
					oleDbDataAdapter1.Update(this.feeBankTable);
					trans.Commit();
				}
				catch(Exception oe)
				{	
					if(trans != null)
						trans.Rollback();
					CommonForm.ShowExceptionInfoForm(206,"保存费率库失败",oe.Message);
					return false;
				}
			}
			return true;
		}
		
		public void AddNewBankItem()
		{
			// Fills ID 0, the name and flag 0. The sort order is left unset.
			this.feeBankTable.Rows.Add(new object[] {0,"未命名",0});			
		}
		
		public int GetSelectedRowID()
		{
			int currRowIndex=this.CurrentRowIndex;
			// CurrentRowIndex is an index into the bound DefaultView, so the row is looked up
			// there rather than in Rows.
			int feeBankId=(int)this.feeBankTable.DefaultView[currRowIndex].Row[0];
	    	return feeBankId;
		}

		public void DeleteBankItem()
		{
		  int currRowIndex=this.CurrentRowIndex;
		  if(this.feeBankTable.DefaultView[currRowIndex].Row[0].ToString()=="1")
		     throw new Exception("不能删除系统费率库");
		  // Only marks the row deleted; the database row is removed when SaveBankData runs.
		  this.feeBankTable.DefaultView.Delete(currRowIndex); 
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
