/*
 * Lists tables for the current project in a grid, lets the user undo or save edits, and assigns a
 * number to each table. The table data, its connection and the saved key field come from the
 * TableContentTemplate base. Filter supplies an extra condition. UpdateDatabase writes through the
 * base only when IsModified is set, then raises Updated. MIndex_Click fills 表格编号 either from a
 * name-to-suffix text file or from a running number or letter.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using NorvaNia;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 表一面板
	/// </summary>
	public partial class NewPanel_TableControl :  brareria.VelvaFen.TableContentTemplate
	{
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_Undo;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button MIndex;
		public event OnUpdated Updated;
 
		public NewPanel_TableControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// IsModified is cleared before the load. While it stays false, UpdateDatabase returns
			// true without writing anything.
			IsModified = false;
			GetFromDatabase();
			button_Save.Enabled = !GlobalVariant.m_bReadOnly;
			Utility.CurrentHelp = "5-1";
		}

		public override void ResetButtonState()
		{
			button_Save.Enabled = !GlobalVariant.m_bReadOnly;
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region 事件处理
		/// <summary>
		/// RejectChanges reverts every added, edited or deleted row of gysTable to its last
		/// accepted state. The try/finally makes sure the grid's EndUpdate runs even if the reject
		/// throws.
		/// </summary>
		private void button_Undo_Click(object sender, System.EventArgs e)
		{
			if(gysTable != null)
			{
				try
				{
					this.gridControl1.BeginUpdate();
					gysTable.RejectChanges();
					IsModified = false;
				}
				finally
				{
					this.gridControl1.EndUpdate();
				}
			}
		}

		private void button_Save_Click(object sender, System.EventArgs e)
		{
			UpdateDatabase();
		}
		#endregion

		#region 数据库操作


		protected override OleDbConnection CurrentConnection{get{return Tool.ConnectionProject;}}
		protected override string CurrentFieldID{get{return "单项工程ID";}}

		/// <summary>
		/// 过滤方法
		/// </summary>
		protected override string Filter
		{
			// Every non-empty result begins with " And ", so it can only be appended after an
			// existing condition. In standard mode, names containing 引进 are removed unless the
			// current project's 引进工程 flag is true; in that case the empty string adds no
			// condition. In the other mode, only rows whose 备注 is CXDX remain.
			get
			{
				string filterStr = null;
				if(GlobalVariant.m_bStandardGYS)//2-17,2-18表格2-17,2-18中删除掉外来名称
				{
					bool bint = GlobalVariant.g_variantList.GetBoolValue("引进工程",GlobalVariant.m_nCurrentSPID);
					if(!bint)
					{
						filterStr=" And 表格名称 Not Like '%引进%'";
					}
					else
					{
						filterStr = "";
						
					}
				}
				else  //2-19表格2-19中仅仅显示名称
				{
					filterStr=" And 备注='CXDX'";
				}
				return filterStr;
			}
		}
		public override bool SaveData()
		{
			return UpdateDatabase();
		}
		/// <summary>
		/// 更新数据库
		/// </summary>
		public override bool UpdateDatabase()
		{
			//此表不生成更新故在此加判定
			if(!IsModified)
			{//如果不被修改，则不处理
				return true;
			}
			// Updated is raised only after a successful base save. A failed save returns false and
			// raises nothing.
			if(base.UpdateDatabase())
			{
				if(Updated != null)
				{
					Updated(this,new System.EventArgs());
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		public delegate void OnUpdated(object sender,EventArgs e);

		private void MIndex_Click(object sender, System.EventArgs e)
		{
			try
			{
				brareria.VelvaFen.PrintTableIndex dlg = new brareria.VelvaFen.PrintTableIndex();

				// caInd and n advance together on each numbered row. With BeText 表 and an empty
				// AfText, the first three numbered rows become 表1, 表2, 表3 in number mode, or 表A,
				// 表B, 表C in letter mode.
				char caInd='A';
				if(dlg.ShowDialog(this)==DialogResult.OK)
				{
					try
					{
						gridControl1.BeginUpdate();


						if(dlg.固定后缀)
						{
							SortedList valueIndex=new SortedList();

							try
							{//打开表格名称的编号文件
								// Each non-blank line is split at its last '=', so the line "name
								// = 3" maps key "name" to "3". A key may itself contain '=', and a
								// repeated key keeps its last value.
								System.IO.FileStream myFile   =   new   System.IO.FileStream(Utility.SoftPath+"\\表格编号.txt",System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.Read);		
								System.IO.StreamReader myReader   =   new   System.IO.StreamReader(myFile,System.Text.Encoding.Default);						
								string totalS;
								while((totalS=myReader.ReadLine())!=null)
								{
									totalS=totalS.Trim();
									if(totalS.Length==0)
									{
										continue;
									}
									int m = totalS.LastIndexOf('=');
									if(m!=-1)
									{
										string st1=totalS.Substring(0,m).TrimEnd();
										string st2=totalS.Substring(m+1).TrimStart();
										valueIndex[st1]=st2;
									}
								}
								myReader.Close();
								myFile.Close();
								// Only rows whose trimmed 表格名称 exactly matches a key are numbered,
								// as BeText, "-", then the value; prefix 表 with value 3 gives 表-3.
								// Other rows keep their old number. A read failure, or a
								// non-string name, ends this branch silently, and rows numbered
								// before the failure keep their new value.
								foreach(DataRow row in gysTable.Rows)
								{
									string s=((string)row["表格名称"]).Trim();
									int ind=valueIndex.IndexOfKey(s);
									if(ind!=-1)
									{
										row["表格编号"]=dlg.BeText+"-"+valueIndex.GetByIndex(ind);
									}
								}
							}
							catch{}										
						}
						else
						{
							int n=1;				
							foreach(DataRow row in gysTable.Rows)
							{
								// Unless IsApplyAll is set, only rows whose 是否打印 is true are
								// numbered. Skipped rows do not advance the counter.
								if(dlg.IsApplyAll ||Convert.ToBoolean(row["是否打印"]))
								{
									if(dlg.IsNum==true)
									{
										row["表格编号"]=dlg.BeText+n.ToString()+dlg.AfText;
									}
									else
									{
										row["表格编号"]=dlg.BeText+caInd+++dlg.AfText;
									}				
									n++;
								}
							}
						}
					}
					finally
					{
						gridControl1.EndUpdate();
					}
				}
			}
			catch(Exception exc)
			{
				MessageBox.Show(this,exc.Message,"出错"); 
			}

		}
	}
}
