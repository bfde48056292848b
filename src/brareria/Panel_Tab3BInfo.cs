/*
 * Shows and edits the machine quantity rows of the current single project (单项工程) in a DevExpress
 * grid, and saves them in one OleDb transaction. The rows are filled from 机械数量表 on Load, and
 * AddDataToTable appends copies of quota rows. Changing 计算数量, 单价 or 定额数量 recomputes the derived
 * totals. UpdateDatabase first back-fills changed and deleted rows into 机械数量初始表, then writes
 * 机械数量表, then rebuilds the display tables. When the lock checkbox is clear, moving focus looks up
 * the focused quota's section and raises the two events; save and delete set the lock for their
 * duration.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace brareria
{
	/// <summary>
	/// Panel_Tab3BInfo 的摘要说明。
	/// </summary>
	public partial class Panel_Tab3BInfo : panelBaseControl
	{
		#region "velletor" 定义刷新定额索引事件
		//定义刷新定额索引事件
		public delegate void BookNoduleIndexChanged(object sender, GARLETORBookNoduleIDChangedArgs e); 		
		/// <summary>
		/// Raised only from the focus handler, with the 小节ID found in 标准定额表 for the focused row's
		/// 定额编号, and always just before OnIdentityIndexChanged.
		/// </summary>
		public event BookNoduleIndexChanged OnBookNoduleIndexChanged ;

		//表示预算编辑相关性
		public delegate void IdentityIndexChanged(object sender,GARLETORIdentityChangedArgs e);
		/// <summary>
		/// Raised right after OnBookNoduleIndexChanged, carrying the focused row's 定额编号 as text.
		/// </summary>
		public event IdentityIndexChanged OnIdentityIndexChanged ;
		#endregion
	
		private DevExpress.XtraGrid.GridControl gridControl_Machine;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_Machine;
		private DevExpress.XtraGrid.Columns.GridColumn col部标编码;
		private DevExpress.XtraGrid.Columns.GridColumn col机械名称;
		private DevExpress.XtraGrid.Columns.GridColumn col定额编号;
		private DevExpress.XtraGrid.Columns.GridColumn col定额名称;
		private DevExpress.XtraGrid.Columns.GridColumn col定额数量;
		private DevExpress.XtraGrid.Columns.GridColumn col单位;
		private DevExpress.XtraGrid.Columns.GridColumn col计算数量;
		private DevExpress.XtraGrid.Columns.GridColumn col总数量;
		private DevExpress.XtraGrid.Columns.GridColumn col单价;
		private DevExpress.XtraGrid.Columns.GridColumn col合价;
		private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn col标志;
		/// <summary>
		/// While checked, focus changes skip the quota lookup and raise no events; the constructor
		/// checks it, and save and delete check it temporarily and restore the previous value.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxLock;
		private System.Windows.Forms.Button button_Del;
		private System.Windows.Forms.Button button_Save;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
		private System.Windows.Forms.ImageList imageList1;
		//定义实体管理器		
		private brareria.ZennoTo.Tab3bDataset m_dataset;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Panel_Tab3BInfo()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
					
			// Needs the designer-created grid and buttons, so it must follow InitializeComponent.
			ResetButtonState();
			//=====================================            
			this.m_dataset.机械数量表.IDColumn.AutoIncrementStep = -1;
			//设置新加行默认值
			foreach(DataColumn col in m_dataset.机械数量表.Columns)
			{               
				// The two named columns get fixed defaults, and continue skips the type-based
				// rules below. After that, string columns default to "" and other
				// non-auto-increment columns to 0, so only the auto-increment ID is left without a
				// default.
				switch(col.ColumnName)
				{	
					case "标志":
						col.DefaultValue = 0;
						continue;
					case "单项工程ID":
						// Read once when the panel is built, so every row added later is stamped
						// with the project that was current at that time.
						col.DefaultValue = GlobalVariant.m_nCurrentSPID;
						continue;
				}
                
				if ( col.DataType == typeof(string) )
				{
					col.DefaultValue = "";
					continue;
				}

				if ( col.AutoIncrement == false )
				{
					col.DefaultValue = 0;
					continue;
				}
			}
			
			
			//窗口的锁-默认锁住
			this.checkBoxLock.Checked = true;
			//
			//	恢复Grid	标头
			//
			ZennoTo.Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView_Machine,"表三乙机械") ;
			Utility.CurrentHelp = "5-3" ;
			
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The focus handler is detached before the layout is saved under "表三乙机械", the same key
			// the constructor restores from, and before the grid is disposed.
			if( disposing )
			{
				//===============================================================
				this.gridView_Machine.FocusedRowChanged -=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
				//
				//	保存Grid	标头
				//
				ZennoTo.Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView_Machine,"表三乙机械") ;

				this.gridView_Machine.Dispose() ;
				this.gridControl_Machine.Dispose() ;            

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region 用户自定义函数
		//通过定额小节获得相关小节数据
		public override bool AddDataToTable(DataRow row)
		{           
			// The focus handler is removed here while the new row is added and focused, so focusing
			// the new row raises no quota-index events.
			this.gridView_Machine.FocusedRowChanged -=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);
			this.gridView_Machine.BeginUpdate();           
			// Sorting and filters are cleared so the new row is visible and sits in its default
			// place, where the search loop below can find its handle.
			this.gridView_Machine.ClearSorting();
			this.gridView_Machine.ClearColumnsFilter();
			// Commits any open cell edit before the table changes.
			this.gridView_Machine.CloseEditor();         

			Panel_Tab3AInfo.CheckAddDataToTable(this.gridView_Machine);
            
			// The new row starts with the constructor's defaults, so 计算数量, 总数量 and 合价 stay 0 until
			// the user edits a cell. The source row must have every copied column, or the indexer
			// throws.
			DataRow newRow = m_dataset.机械数量表.NewRow();
			//
			// ID 存储该记录在 数据库源表中的ID号 用于删除
			//单项工程ID 单位Id，节ID,标志  
			#region 同 材料设计相同项赋值
			newRow["定额编号"] = row["定额编号"];
			newRow["定额名称"] = row["定额名称"];
			newRow["部标编码"]=row["部标编码"];
			newRow["国标编码"]=row["国标编码"];
			newRow["机械名称"]=row["机械名称"];
			newRow["规格型号"]=row["规格型号"];
			newRow["定额数量"]=row["定额数量"];
			newRow["单位"]=row["单位"];
			newRow["单价"]=row["单价"];
			newRow["备注"]=row["备注"];
			#endregion    		
			
			//===============================================================            
			m_dataset.机械数量表.Rows.Add(newRow);

			// 切换排序到默认
			DataView dataView = this.gridView_Machine.DataSource as DataView ;

			// Falls back to the last DataView position if the loop finds no grid row whose DataRow
			// is the new row itself.
			int newRecordPos = dataView.Count-1 ;
			int gridRowCnt = gridView_Machine.RowCount ;
			for(int i=0; i<gridRowCnt; i++ )
			{
				DataRow dr = gridView_Machine.GetDataRow(i) ;
				if (dr == newRow)
				{
					newRecordPos = i ;
					break ;
				}
			}

			this.gridView_Machine.FocusedRowHandle = newRecordPos ;
			// Focus goes to 计算数量 so the user can type the quantity at once; CellValueChanged then
			// derives 总数量 and 合价.
			this.gridView_Machine.FocusedColumn = col计算数量;
			this.gridView_Machine.EndUpdate();
			this.gridControl_Machine.Focus();

			this.gridView_Machine.MakeRowVisible(newRecordPos, true);
			this.gridView_Machine.ShowEditor();
			this.gridView_Machine.FocusedRowChanged +=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Machine_FocusedRowChanged);

			return true ;           
		}

		//重置按钮
		public override void ResetButtonState()
		{            
			// Read-only mode disables grid editing and both buttons.
			this.gridView_Machine.OptionsBehavior.Editable = !GlobalVariant.m_bReadOnly;
			this.button_Del.Enabled = this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
		}
   
		//结束所有编辑
		private void EndAllEditor()
		{
			// Errors are swallowed, so callers go on even if the pending edit could not be
			// committed.
			try
			{
				this.gridView_Machine.CloseEditor();
				CurrencyManager cm = (CurrencyManager)BindingContext[m_dataset.机械数量表];
				cm.Position = cm.Position;
			}
			catch{}			
		}


		//更新数据库
		public override bool UpdateDatabase()
		{
			bool bViewUpdated = false;
			// The lock is forced on so focus changes during the save raise no quota lookups, and
			// Save is disabled while the save runs; the finally block restores both.
			bool OldLockValue = this.checkBoxLock.Checked;
			this.checkBoxLock.Checked = true;
			this.button_Save.Enabled = false;

			// Pending cell edits must reach the DataTable before the modification check below.
			this.EndAllEditor();

			OleDbTransaction trans = null;
			try
			{
				//放在using里前后分别有Begin Commit 自动加入事务管理
				using(new WaitCursor(this.FindForm()))
				{
					OleDbConnection conn = NorvaNia.Tool.ConnectionProject;
					// The back-fill, the generated commands, the 备注 update and the display-table
					// rebuild all run in this one transaction.
					trans = conn.BeginTransaction();
					//==============================================
					//
					//	机械数据
					//	
					if (Utility.IsDataTableModified((DataTable)m_dataset.机械数量表) )
					{						
						gridView_Machine.BeginUpdate();
						// Records that EndUpdate is still owed, so the catch block can balance
						// BeginUpdate if a step fails.
						bViewUpdated = true;

						// Must run before the generator, while the rows still carry the row states
						// and Original values it reads.
						SetDataBackToMaterialIniTab(trans) ;

						LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(m_dataset.机械数量表) ;
						gen.AutoIncField = "ID" ;
						gen.SetAutoIncFieldAsPKField() ;
						gen.Execute(trans, true) ;
						gridView_Machine.EndUpdate();
						bViewUpdated = false ;


						//对于可能的null值做处理
						//设为''
						OleDbCommand cmd = NorvaNia.Tool.GetProjectCommand("Update 机械数量表 Set 备注='' Where 备注 Is Null");
						cmd.Transaction = trans;
						cmd.ExecuteNonQuery();
						//---------------
						//
						//	更新显示表
						//
						LantaNor.TableTreatCls t = new LantaNor.TableTreatCls(GlobalVariant.m_nCurrentSPID);
						t.m_trans = trans;
						// A false result throws, so the whole save rolls back and nothing is
						// committed.
						if (!t.UpdateSingleTable(TREEITEMDATA.相应小节表数据项机械数量表))
						{
							throw new Exception("存显示表出错");
						}
						// When 自动全部生成 is set, TreatAllTable is also run with the 表四 information
						// item inside the same transaction.
						if (Utility.自动全部生成)
						{
							//更新该单项工程表三还有表四和表五的
							t.TreatAllTable(TREEITEMDATA.相应单项工程表四信息);
						}
					}

					// Also commits when nothing was modified; IsModified is cleared only after a
					// successful commit.
					trans.Commit();
					this.IsModified = false;				
				}
			}
			catch (System.Exception e)
			{
				if (trans != null)
				{
					try
					{
						// A failed rollback is ignored, so the original error is the one reported.
						trans.Rollback();
					}
					catch (System.Exception)
					{
					}
				}

				if (bViewUpdated)
					gridView_Machine.EndUpdate();

				// Reports the error and returns false; the finally block still runs.
				CommonForm.ShowExceptionInfoForm(35, "表三乙表单更新数据处理出错！", e.Message);

				return false;
			}
			finally
			{
				this.button_Save.Enabled = true;
				this.checkBoxLock.Checked = OldLockValue;
			}
			return true;
		}
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			// The result is ignored, because failures are already reported inside UpdateDatabase.
			this.SaveData();
			
		}

		public override bool SaveData()
		{
			return this.UpdateDatabase();
		}

		public override void CheckEdit()
		{
			try
			{
				this.EndAllEditor();
				// If this throws, IsModified keeps its previous value.
				this.IsModified = Utility.IsDataTableModified((DataTable)m_dataset.机械数量表);
			}
			catch (System.Exception)
			{

			}
		}

		#endregion

		#region "Grid" 事件
        
		private void Panel_Tab3BInfo_Load(object sender, System.EventArgs e)
		{
			try
			{
				//-----------------------------------
				//定义各个记录行的显示形式
				this.col部标编码.StyleName = this.col标志.StyleName = this.col合价.StyleName = this.col总数量.StyleName = "自定义";             
				DevExpress.Utils.ViewStyle style = new DevExpress.Utils.ViewStyle();
				this.gridControl_Machine.Styles.Add(this.col总数量.StyleName, style);
				style.BackColor = Utility.m_corlorReadOnlyBK;
				//---------------------------
				string sqlString = string.Format("Select * From 机械数量表 Where 单项工程ID={0} Order By 标志",GlobalVariant.m_nCurrentSPID);				
				NorvaNia.Tool.GetProjectDataAdapter(sqlString).Fill(m_dataset.机械数量表);               
			}
			catch (System.Exception ex)
			{
				// On failure the error is shown and the grid stays on whatever the table already
				// held.
				MessageBox.Show(this,ex.Message,"错误");
			}
		}   
   

		private void gridView_Machine_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if( e.CellValue == null )
				return ;

			// On rows whose 标志 is not false, 定额编号 and 定额数量 are painted with the read-only
			// background, matching the columns the focus handler locks. The return skips the green
			// check below for these cells.
			if( e.Column == this.col定额编号 ||
				e.Column == this.col定额数量 )
			{
				DataRow dr = gridView_Machine.GetDataRow(e.RowHandle) ;
				if( dr!=null && dr["标志"].Equals(false)==false )
				{
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Handled = true;
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Graphics.FillRectangle(gridControl_Machine.Styles[this.col总数量.StyleName].BackBrush,((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Bounds);
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Style.DrawString(((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Graphics, e.DisplayText, ((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Bounds);
					return ;
				}
			}

			// Values of zero or less are drawn on green, such as the 0 计算数量 of a row just added by
			// AddDataToTable.
			if( e.Column == this.col定额数量 ||
				e.Column == this.col计算数量 ||
				e.Column == this.col单价 )
			{
				DataRow dr = gridView_Machine.GetDataRow(e.RowHandle) ;
				if( dr!=null && Convert.ToDecimal(dr[e.Column.FieldName])<= 0 )
				{
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Handled = true;
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Graphics.FillRectangle(Brushes.Green,((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Bounds);
					((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Style.DrawString(((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Graphics, e.DisplayText, ((DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs)e).Bounds);
				}
			}

		}

		private void gridView_Machine_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRow dr = gridView_Machine.GetDataRow(e.FocusedRowHandle) ;

			// Rows with no data or a 标志 that is not false have their quota number and quota quantity locked;
			// the quantity column copies the same options below.
			if( dr==null || dr["标志"].Equals(false)==false )
			{
				//标准项
				col定额编号.Options &=~(DevExpress.XtraGrid.Columns.ColumnOptions.CanEdit | DevExpress.XtraGrid.Columns.ColumnOptions.CanFocus);
				col定额编号.Options |= DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly;
			}
			else
			{
				//虚拟项
				col定额编号.Options |=DevExpress.XtraGrid.Columns.ColumnOptions.CanEdit | DevExpress.XtraGrid.Columns.ColumnOptions.CanFocus;
				col定额编号.Options &=~(DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly);
			}

			// 定额数量 always takes the same edit options as 定额编号.
			col定额数量.Options = col定额编号.Options ;

			if( dr==null) 
				return ;

			// The lookup runs only when the lock is clear and the row has data; the row's 标志 does
			// not matter here.
			if (this.checkBoxLock.Checked == true)
				return ;

			// The quota connection is opened on first use.
			if (NorvaNia.Tool.ConnectionRation.State != System.Data.ConnectionState.Open)
				NorvaNia.Tool.OpenRationConnection();

			// 定额编号 is passed as a parameter; 定额库ID is read for the current project.
			OleDbCommand command = NorvaNia.Tool.GetRationCommand(string.Format("SELECT 小节ID From 标准定额表 Where 定额编号 = ?  And 定额库ID = {0}",
				GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID)));
			command.Parameters.AddWithValue("定额编号", dr["定额编号"].ToString());

			object idValue = command.ExecuteScalar();

			// Events fire only when a section is found; the value is cast directly to int.
			if (idValue != null && idValue != DBNull.Value)
			{
				OnBookNoduleIndexChanged(this, new GARLETORBookNoduleIDChangedArgs((int)idValue));                
				OnIdentityIndexChanged( this, new GARLETORIdentityChangedArgs( dr["定额编号"].ToString() )) ;
				
			}
		}

		private void gridView_Machine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			//如果数字为零 ～
			if (e.Value == null)
				return;

			if (e.Column == this.col计算数量 ||
				e.Column == this.col单价 ||
				e.Column == this.col定额数量)
			{
				DataRow dr = gridView_Machine.GetDataRow(e.RowHandle) ;
				if( dr==null )
					return ;
				
				// Grouping the two writes commits them to the row together.
				dr.BeginEdit() ;
				// 总数量 is derived from 定额数量 and 计算数量 to 3 decimals first, because 合价 is then
				// derived from 单价 and that new 总数量 to 2 decimals.
				dr["总数量"] = GARLETORMath.Round(dr["定额数量"],dr["计算数量"],3);
				dr["合价"] = GARLETORMath.Round(dr["单价"],dr["总数量"],2);
				dr.EndEdit() ;
			}
			
		}

		private void button_Del_Click(object sender, System.EventArgs e)
		{
			bool OldLockValue = this.checkBoxLock.Checked ;
			try
			{				
				// Keeps the focus changes caused by removing rows from querying the quota
				// database.
				this.checkBoxLock.Checked = true;
				//
				//	获得当前选中的机械数据
				//
				int [] gridRowHandles = gridView_Machine.GetSelectedRows() ;

				if( gridRowHandles == null )
					return ;
				
				string strMsg = "确定删除选中的机械数据吗?";                
				if( System.Windows.Forms.DialogResult.OK != this.AskForDeleteItem(strMsg))
					return;
				//====================
				gridView_Machine.BeginUpdate();

				// Rows are collected before any is deleted, because deleting shifts the grid's row
				// handles.
				ArrayList rowSet = new ArrayList(gridRowHandles.Length) ;
				foreach( int index in gridRowHandles )
				{
					DataRow dr = gridView_Machine.GetDataRow(index) ;
					if( dr==null )
						continue ;

					rowSet.Add(dr) ;
				}

				foreach( DataRow dr in rowSet )
				{
					// Marks loaded rows Deleted and removes added ones outright; the database
					// changes only when the panel is saved.
					dr.Delete() ;
				}
				
				gridView_Machine.EndUpdate();
				//----------------------
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			finally
			{
				this.checkBoxLock.Checked = OldLockValue;
			}
		}
		#endregion

		#region "velletor" "回填功能" 代码
		//生成组合字符串
		private string GetCombinationString(System.Collections.Specialized.StringCollection strs ,DataRow row)
		{
			// Deleted and modified rows are matched by the values they had when loaded; rows with
			// no Original version, such as added ones, use their current values.
			DataRowVersion version = DataRowVersion.Original ;
			if( !row.HasVersion(DataRowVersion.Original) )
				version = DataRowVersion.Current ;

			return Utility.GetCombinationString(strs, row , version) ;
		}

		//回填数据到初始表
		private bool SetDataBackToMaterialIniTab(OleDbTransaction trans)
		{
			//填充原始数据
			DataTable			table = new DataTable("TAB");
			// Fetches the initial-table rows of this project whose 标志 is not false, through the
			// open transaction.
			OleDbDataAdapter	sourceAdapter = new OleDbDataAdapter("Select * From 机械数量初始表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID.ToString() + " And 标志 <> " + GlobalVariant.GetBoolString(false), NorvaNia.Tool.ConnectionProject) ;
			sourceAdapter.SelectCommand.Transaction = trans;
			sourceAdapter.Fill(table);

			#region 回填
			//回填数据
			System.Collections.Specialized.StringCollection strs = new System.Collections.Specialized.StringCollection();
			// These names serve both as the match key and as the fields copied into matched rows.
			strs.AddRange( NorvaNia.Tool.GetStringArray(8) );
            
			foreach( DataRow row in  m_dataset.机械数量表.Rows )
			{
				// Only changed or deleted rows that existed at load are handled, so added rows
				// never reach the initial table.
				if ( row.RowState != DataRowState.Unchanged &&
					row.RowState != DataRowState.Added && 
					row.HasVersion(DataRowVersion.Original) )
				{
					//非新增标志代表标准项
					if ( row.RowState == DataRowState.Deleted && 
						Convert.ToBoolean(row["标志",DataRowVersion.Original]) == false )
						continue ;

					string combinativeString = GetCombinationString(strs, row);
					// Searches only rows that are not deleted, so a row deleted earlier in this
					// loop is not matched again.
					DataRow [] rows = table.Select(combinativeString,"",DataViewRowState.Unchanged|DataViewRowState.Added|DataViewRowState.ModifiedCurrent) ;
					if( row.RowState == DataRowState.Deleted )
					{
						foreach( DataRow iRow in rows )
						{
							iRow.Delete() ;
						}
					}
					else if( row.RowState == DataRowState.Modified )
					{
						foreach( DataRow iRow in rows )
						{
							iRow.BeginEdit() ;
							foreach( string name in strs)
							{
								// Matching used the Original values but the Current values are
								// copied, so a changed key field moves the initial row to the new
								// key.
								iRow[name] = row[name] ;
							}

							//含价表额外字段
							iRow["合价"] = GARLETORMath.Round(iRow["单价"],iRow["总数量"],2) ;

							iRow.EndEdit() ;
						}
					}
				}
			}
			#endregion

			LANBERIO.OleDbCommandGenerator gen = new LANBERIO.OleDbCommandGenerator(table,"机械数量初始表") ;

			gen.AutoIncField = "ID" ;
			gen.SetAutoIncFieldAsPKField() ;
			// Writes the initial table's changes under 机械数量初始表 in the caller's transaction.
			gen.Execute(trans, false) ;

			// Always returns true; failures surface as exceptions, which roll back the caller's
			// transaction.
			return true ;
		}
		#endregion

		private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
		{
			// Adjusts the input mode of the calculator editor when it gets focus.
			Utility.SetControlImeMode(sender);
		}
	}
}
