/*
 * A ListView of fee banks from 工程费率库名表 with two columns, an ordinal and a name, backed by
 * feeBankTable, which oleDbDataAdapter1 fills in 排列序号 order. Every method finds a bank by its name
 * (column 1), not its ID, so list text and table rows must stay in step. Adding a bank inserts its
 * row, rereads the table to learn the new ID, copies the four 费率表 tables from bank 1 and calls
 * CStakeoutManage.CreateTable, all in one transaction on NorvaNia.Tool.ConnectionRation. Delete,
 * rename and reorder write changed rows back through OleDbCommandBuilder commands, and
 * ReadFromDatabase rebuilds both the table and the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO.Ports;
namespace brareria
{
	public class FeeBankList : ListView
	{
		/// <summary>
		/// Name that ReadFromDatabase selects again after a reload; when it is null, nothing is
		/// selected.
		/// </summary>
		public string strLastSelected;
		/// <summary>
		/// Columns follow the select list: 0 ID, 1 费率库名称, 2 费率标志, 3 排列序号, and the methods index
		/// rows by these positions.
		/// </summary>
		private System.Data.DataTable feeBankTable = null; 
		/// <summary>
		/// Shared by every method; its SelectCommand.Transaction is set for each transactional
		/// operation and cleared again on the rollback paths.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1 = null;
		private System.ComponentModel.Container components = null;

		public FeeBankList()
		{
			//
			// Windows窗体设计器支持所必需的
			//
			InitializeComponent();

			ColumnHeader myHead = new ColumnHeader();
			myHead.Text = "序号";
			myHead.Width = 50;
			myHead.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		
			ColumnHeader myHead2 = new ColumnHeader();
			myHead2.Text = "名称";
			myHead2.Width = 200;
			myHead2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// Column order fixes SubItems[0] as the ordinal and SubItems[1] as the name, which the
			// other methods read.
			Columns.Add(myHead); Columns.Add(myHead2);
			feeBankTable = new DataTable("费率库列表");
			try
			{
				oleDbDataAdapter1=NorvaNia.Tool.GetRationDataAdapter("Select ID,费率库名称,费率标志,排列序号 from 工程费率库名表 order by 排列序号");;
		
				ReadFromDatabase();
			}
			catch(Exception ex)
			{
                // ReadFromDatabase handles OleDbException itself, so this handler sees other
                // exceptions, such as one raised while creating the adapter.
                MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Exact, case-sensitive comparison against each row's name column.
		/// </summary>
		public bool HasFeeBank(string strBankName)
		{
			bool bHas = false;
			foreach(DataRow rw in feeBankTable.Rows)
			{
				if(strBankName.Equals(rw[1].ToString()))
				{
					bHas = true;
					break;
				}
			}
			return bHas ;
		}
		/// <summary>
		/// Maps the single selected item to its ID by matching the shown name; it returns -1 when
		/// zero or several items are selected or no row has that name.
		/// </summary>
		public int GetSelectedBankID()
		{
			if(this.SelectedItems.Count !=1)
				return -1;
			string strSelected = SelectedItems[0].SubItems[1].Text;
			foreach(DataRow rw in feeBankTable.Rows)
			{
				if(strSelected.Equals(rw[1].ToString()))
				{
					return (int)rw[0];
				}
			}
			return -1;
		}
		/// <summary>
		/// For each of 费率表表一 to 表四, inserts copies of bank idSrc's rows with 费率库ID set to idDes,
		/// all under tran1. Filling the destination adapter gives tbl2 its schema, and Rows.Clear
		/// drops the fetched rows without marking them deleted, so Update only inserts. Example:
		/// three source rows in 表一 become three new rows for idDes, and rows idDes already had stay
		/// in place.
		/// </summary>
		public void CopyFeeBank(int idSrc,int idDes,OleDbTransaction tran1)
		{
			if(idSrc == idDes )
			{
                MessageBox.Show("复制定额库错误: 来源和目标ID相同");
				return;
			}
			//复制费率表表一
			string strSrc="select * from 费率表表一 where 费率库ID="+idSrc; 
			string strDes="select * from 费率表表一 where 费率库ID="+idDes; 
			OleDbDataAdapter src1,des1;
			src1 = NorvaNia.Tool.GetRationDataAdapter(strSrc);
			des1 = NorvaNia.Tool.GetRationDataAdapter(strDes);
			OleDbCommandBuilder builder1 = new OleDbCommandBuilder(src1);
			// The builder on des1 supplies the INSERT command that des1.Update runs.
			OleDbCommandBuilder builder2 = new OleDbCommandBuilder(des1);
			// OleDb commands on a connection with a pending transaction must carry it, so both
			// selects are enlisted in tran1.
			src1.SelectCommand.Transaction = tran1; 
			des1.SelectCommand.Transaction = tran1;
			DataTable tbl1 = new System.Data.DataTable();
			src1.Fill(tbl1);
			DataTable tbl2 = new System.Data.DataTable();
			des1.Fill(tbl2);
            tbl2.Rows.Clear();
			// The ordinal comes from the source schema and is applied to the destination row; both
			// tables come from the same select *, so their column orders match.
			int bankIndex = tbl1.Columns["费率库ID"].Ordinal;
			foreach(DataRow rw in tbl1.Rows)
			{
				object[] destItem = new Object[rw.ItemArray.Length] ;
				rw.ItemArray.CopyTo(destItem,0);
				destItem[bankIndex] = idDes ;
				DataRow rw2 = tbl2.NewRow();
				rw2.ItemArray = destItem ;
				tbl2.Rows.Add(rw2);
			}
			des1.Update(tbl2);
			//复制费率表表二
			strSrc="select * from 费率表表二 where 费率库ID="+idSrc; 
			strDes="select * from 费率表表二 where 费率库ID="+idDes; 
			OleDbDataAdapter src2,des2;
			src2 = NorvaNia.Tool.GetRationDataAdapter(strSrc);
			des2 = NorvaNia.Tool.GetRationDataAdapter(strDes);
			builder1 = new OleDbCommandBuilder(src2);
			builder2 = new OleDbCommandBuilder(des2);
			src2.SelectCommand.Transaction = tran1; 
			des2.SelectCommand.Transaction = tran1;
			tbl1 = new System.Data.DataTable();
			src2.Fill(tbl1);
			tbl2 = new System.Data.DataTable();
			des2.Fill(tbl2);
            tbl2.Rows.Clear();
			bankIndex = tbl1.Columns["费率库ID"].Ordinal;
			foreach(DataRow rw in tbl1.Rows)
			{
				object[] destItem = new Object[rw.ItemArray.Length] ;
				rw.ItemArray.CopyTo(destItem,0);
				destItem[bankIndex] = idDes ;
				DataRow rw2 = tbl2.NewRow();
				rw2.ItemArray = destItem ;
				tbl2.Rows.Add(rw2);
			}
			des2.Update(tbl2);
			//复制费率表表三
			strSrc="select * from 费率表表三 where 费率库ID="+idSrc; 
			strDes="select * from 费率表表三 where 费率库ID="+idDes; 
			OleDbDataAdapter src3,des3;
			src3 = NorvaNia.Tool.GetRationDataAdapter(strSrc);
			des3 = NorvaNia.Tool.GetRationDataAdapter(strDes);
			builder1 = new OleDbCommandBuilder(src3);
			builder2 = new OleDbCommandBuilder(des3);
			src3.SelectCommand.Transaction = tran1; 
			des3.SelectCommand.Transaction = tran1;
			tbl1 = new System.Data.DataTable();
			src3.Fill(tbl1);
			tbl2 = new System.Data.DataTable();
			des3.Fill(tbl2);
            tbl2.Rows.Clear();
			bankIndex = tbl1.Columns["费率库ID"].Ordinal;
			foreach(DataRow rw in tbl1.Rows)
			{
				object[] destItem = new Object[rw.ItemArray.Length] ;
				rw.ItemArray.CopyTo(destItem,0);
				destItem[bankIndex] = idDes ;
				DataRow rw2 = tbl2.NewRow();
				rw2.ItemArray = destItem ;
				tbl2.Rows.Add(rw2);
			}
			des3.Update(tbl2);
			//复制费率表表四
			strSrc="select * from 费率表表四 where 费率库ID="+idSrc; 
			strDes="select * from 费率表表四 where 费率库ID="+idDes; 
			OleDbDataAdapter src4,des4;
			src4 = NorvaNia.Tool.GetRationDataAdapter(strSrc);
			des4 = NorvaNia.Tool.GetRationDataAdapter(strDes);
			builder1 = new OleDbCommandBuilder(src4);
			builder2 = new OleDbCommandBuilder(des4);
			src4.SelectCommand.Transaction = tran1; 
			des4.SelectCommand.Transaction = tran1;
			tbl1 = new System.Data.DataTable();
			src4.Fill(tbl1);
			tbl2 = new System.Data.DataTable();
			des4.Fill(tbl2);
            tbl2.Rows.Clear();
			bankIndex = tbl1.Columns["费率库ID"].Ordinal;
			foreach(DataRow rw in tbl1.Rows)
			{
				object[] destItem = new Object[rw.ItemArray.Length] ;
				rw.ItemArray.CopyTo(destItem,0);
				destItem[bankIndex] = idDes ;
				DataRow rw2 = tbl2.NewRow();
				rw2.ItemArray = destItem ;
				tbl2.Rows.Add(rw2);
			}
			des4.Update(tbl2);
		}
		public bool AddNewBankItem(string strNewName)
		{
			// An empty or duplicate name is rejected with a message before any transaction starts.
			strNewName = strNewName.Trim();
			if(strNewName.Length ==0)
			{
                MessageBox.Show("请输入合适的费率库名称");
				return false;
			}
			if(HasFeeBank(strNewName))
			{
                MessageBox.Show("已经存在名成为\""+strNewName+"\"的费率库");
				return false;
			}
            OleDbTransaction tbLocal = null;
            NorvaNia.Tool.OpenRationConnection();
            tbLocal = NorvaNia.Tool.ConnectionRation.BeginTransaction();
			try
			{
				// The new 排列序号 follows the current count: with 5 banks the new one gets 6, which
				// is also its list label; 0 is a placeholder ID.
				int orderID = feeBankTable.Rows.Count+1;
				feeBankTable.Rows.Add(new object[]{0,strNewName,0,orderID});
				OleDbCommandBuilder builder1 = new OleDbCommandBuilder(oleDbDataAdapter1);
				oleDbDataAdapter1.SelectCommand.Transaction = tbLocal;
				oleDbDataAdapter1.Update(feeBankTable);
                // The table is cleared and refilled so that the ID the database assigned can be
                // found by name.
                feeBankTable.Rows.Clear();
                oleDbDataAdapter1.Fill(feeBankTable);
				foreach(DataRow rw in feeBankTable.Rows)
				{
					if(rw[1].Equals(strNewName))
					{
						int newID = (int)rw[0];
						// Bank ID 1 is the source whose rate rows seed the new bank; if no row
						// matches the name, nothing is copied and the commit still happens.
						CopyFeeBank(1,newID,tbLocal);
                        CStakeoutManage.CreateTable(tbLocal.Connection, newID, tbLocal);
						break;
					}
				}
				// The list item is added only after the commit, so on failure the list stays
				// unchanged.
				tbLocal.Commit();
				string[] strItem = new string[2]{orderID.ToString(),strNewName};
				ListViewItem item = new ListViewItem(strItem);
				Items.Add(item);
				return true;
			}
            catch (Exception ex)
            {
                tbLocal.Rollback();
                // Clearing the transaction lets the following Fill run outside the rolled-back
                // transaction; the list itself is not rebuilt here.
                oleDbDataAdapter1.SelectCommand.Transaction = null;
                feeBankTable.Clear();
                oleDbDataAdapter1.Fill(feeBankTable);
                CommonForm.ShowExceptionInfoForm(207, "增加新的库失败", ex.Message);
				return false;
			}
		}
		public bool DeleteBankItem(string strFeeBank)
		{
			// Only this exact name is protected.
			if(strFeeBank == "系统费率库")
			{
                MessageBox.Show("不能删除系统费率库");
				return false;
			}
			OleDbTransaction tbLocal = null;
			try
			{
				bool bFind = false;
				foreach(DataRow rw in feeBankTable.Rows)
				{
					if(rw[1].Equals(strFeeBank))
					{
						// Delete only marks the row; Update below issues the DELETE, and a name
						// with no row returns false without touching the database.
						rw.Delete();
						bFind = true;
						break;
					}
				}
				if(bFind)
				{
					bool bRemoved=false;
                    NorvaNia.Tool.OpenRationConnection();
                    tbLocal = NorvaNia.Tool.ConnectionRation.BeginTransaction();
					OleDbCommandBuilder builder1 = new OleDbCommandBuilder(oleDbDataAdapter1);
					oleDbDataAdapter1.SelectCommand.Transaction = tbLocal;
					oleDbDataAdapter1.Update(feeBankTable);
					foreach(ListViewItem item in Items)
					{
						if(item.SubItems[1].Text == strFeeBank)
						{
							bRemoved= true;
							Items.Remove(item);
						}
					}
					// Commits only when a list item with that name was removed; otherwise it rolls
					// back and reloads, so the table and list match the database again.
					if(bRemoved)
					{
						tbLocal.Commit();
						return true;
					}
					else
					{
						tbLocal.Rollback();
						oleDbDataAdapter1.SelectCommand.Transaction = null;
						ReadFromDatabase();
						return false;
					}
				}
				return false;
			}       
			catch(Exception exp)
			{
				// Skips the rollback when no transaction began, or when Connection is null because
				// the transaction has already ended.
				if(tbLocal != null && tbLocal.Connection != null)
					tbLocal.Rollback();
				oleDbDataAdapter1.SelectCommand.Transaction = null;
				ReadFromDatabase();
                CommonForm.ShowExceptionInfoForm(208, "删除费率失败", exp.Message);
				return false;
			}
		}
		/// <summary>
		/// Numbers the list 1..n in display order, copies each number into the matching row's 排列序号,
		/// then saves the changed rows without a transaction. Example: moving the third item up
		/// gives the two swapped banks 排列序号 2 and 3.
		/// </summary>
		private void ResetOrders()
		{
			for(int i=0;i<Items.Count;i++)
			{
				this.Items[i].SubItems[0].Text = (i+1).ToString();	
				string strName = Items[i].SubItems[1].Text ;
				foreach(DataRow rw in feeBankTable.Rows)
				{
					if(rw[1].Equals(strName))
					{
						rw[3] = i+1;
						break;
					}
				}
			}
			OleDbCommandBuilder builder = new OleDbCommandBuilder(oleDbDataAdapter1);
			oleDbDataAdapter1.Update(feeBankTable);
		}
		public void MoveUpBankItem(string strItem)
		{
			bool bFind = false;
			foreach(ListViewItem item in Items)
			{
				if(item.SubItems[1].Text == strItem)
				{
					// The index is taken before Remove; an item at index 2 is reinserted at 1, and
					// the first item is left where it is.
					int index = item.Index ;
					if(index == 0) return ;
					Items.Remove(item);
					Items.Insert(index-1,item);
					bFind = true;
					break;
				}
			}
			if(bFind)
			{
				ResetOrders();
			}
		}
		public void MoveDownBankItem(string strItem)
		{
			bool bFind = false;
			foreach(ListViewItem item in Items)
			{
				if(item.SubItems[1].Text == strItem)
				{
					int index = item.Index ;
					// The last item cannot move down; an item at index 1 is reinserted at 2.
					if(index == Items.Count-1) return ;
					Items.Remove(item);
					Items.Insert(index+1,item);
					bFind = true;
					break;
				}
			}
			if(bFind)
			{
				ResetOrders();
			}
		}
		
		public bool RenameFeeBank(string strOld,string strNew)
		{
			strNew = strNew.Trim();
			if(strNew.Length ==0)
			{
				System.Windows.Forms.MessageBox.Show("请输入合适的费率库名称");
				return false;
			}
			// Checks run in this order: empty name, no selection, system bank, then a name already
			// taken.
			if( this.SelectedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("请从列表中选择合适的费率库");
				return false;
			}
			if(strOld == "系统费率库")
			{
				System.Windows.Forms.MessageBox.Show("不能更改系统费率库");
				return false;
			}
			bool bHas = false;
			foreach(DataRow rw in feeBankTable.Rows)
			{
				if(strNew.Equals(rw[1].ToString()))
				{
					bHas = true;
					break;
				}
			}
			if(bHas)
			{
				System.Windows.Forms.MessageBox.Show("已经存在名成为\""+strNew+"\"的费率库");
				return false;
			}
			bool bExist=false;
			foreach(DataRow rw in feeBankTable.Rows)
			{
				if(strOld.Equals(rw[1].ToString()))
				{
					rw[1]=strNew;
					bExist = true;
					break;
				}
			}
			if(bExist)
			{
				try
				{
					OleDbCommandBuilder builder1 = new OleDbCommandBuilder(oleDbDataAdapter1);
					oleDbDataAdapter1.Update(feeBankTable);
					// The first selected item's text changes only after the database update
					// succeeds.
					this.SelectedItems[0].SubItems[1].Text = strNew;
					return true;
				}
                catch (Exception ex)
                {
                    CommonForm.ShowExceptionInfoForm(209, "费率库改名失败", ex.Message);
					return false;
				}
			}
			else
			{
				MessageBox.Show("请从列表中选择合适的费率库");
				return false;
			}
			
		}
		/// <summary>
		/// Refills the table and rebuilds the list in fetch order. It returns false only on
		/// OleDbException, and then the list is not rebuilt if Fill was the step that failed.
		/// </summary>
		public bool ReadFromDatabase()
		{
			try
			{
				feeBankTable.Clear();
				oleDbDataAdapter1.Fill(feeBankTable);
				Items.Clear();
				int counter= 0 ;
				foreach(DataRow rw in feeBankTable.Rows)
				{
                    // Pre-increment makes the numbering start at 1.
                    string[] strItem = { (++counter).ToString(), rw[1].ToString() };
					ListViewItem item = new ListViewItem(strItem);
					Items.Add(item);
					if(strLastSelected !=null && strLastSelected.Equals(rw[1].ToString()))
					{
						item.Selected = true;
					}
				}
			}
			catch(System.Data.OleDb.OleDbException )
			{
				return false; 
			}
			return true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is created in InitializeComponent and released only on explicit disposal.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
