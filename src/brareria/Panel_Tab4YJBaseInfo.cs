/*
 * Loads, edits and saves one imported material and equipment table for the current single project,
 * picking a table ID from 12 to 17 from the tree item it is built with. The load handler fills the
 * section table, the material table, the rate table and, when the table has a child level, the
 * child table inside one OLE DB transaction, then rebuilds the section selectors. Users edit a
 * master-detail grid where quantity and price edits are rounded and totals recomputed, and changes
 * to a parent quantity flow down to its child rows. Sections are edited in a dialog on copies of
 * the section and rate tables, and the row states of those copies are then replayed onto the bound
 * tables. SaveData writes the four tables in a fixed order and regenerates display tables, all in
 * one transaction that is committed or rolled back as a whole.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LANBERIO;
using NorvaNia;
using brareria.VelvaFen;
using brareria.LantaNor;
using brareria.ZennoTo;

namespace brareria
{
	/// <summary>
	/// 内容:引进材料设备表四乙材料设备基础数据
	/// </summary>
	public partial class Panel_Tab4YJBaseInfo : panelBaseControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Piece;
		private System.Windows.Forms.Button button_SetPiece;
		private System.Windows.Forms.Button button_Del;
		private System.Windows.Forms.Button button_Save;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Tree item the panel was built for; it picks m_nTableID, is passed to UpdateSingleTable
		/// on save, and chooses the full regeneration target.
		/// </summary>
		TREEITEMDATA m_treeType;
		/// <summary>
		/// Table ID from 12 to 17; it filters every load query, is the default 表格ID of new rows,
		/// keys the saved grid layout and is passed to the section dialog.
		/// </summary>
		int m_nTableID;
		/// <summary>
		/// Last position at which col段ID was visible, so Fill分段组合框 can put the column back there
		/// after hiding it; starts at 0.
		/// </summary>
		int m_nSectionVisibleIndex = 0;
		private DevExpress.XtraGrid.Columns.GridColumn col部标编码;
		private DevExpress.XtraGrid.Columns.GridColumn col计算数量;
		private DevExpress.XtraGrid.Columns.GridColumn col名称;
		private DevExpress.XtraGrid.Columns.GridColumn col外文名称;
		private DevExpress.XtraGrid.Columns.GridColumn col规格型号;
		private DevExpress.XtraGrid.Columns.GridColumn col单位;
		private DevExpress.XtraGrid.Columns.GridColumn col外币单价;
		private DevExpress.XtraGrid.Columns.GridColumn col外币合价;
		private DevExpress.XtraGrid.Columns.GridColumn col段ID;
		private DevExpress.XtraGrid.Columns.GridColumn col备注;
		private Tab4BDataset m_dataset = null; 
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditNormal;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn col输出顺序;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit输出顺序;
		private System.Windows.Forms.Button buttonSetOrder;
        private System.Windows.Forms.Button button_CopyMove;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn col下级计算数量;
		private DevExpress.XtraGrid.Columns.GridColumn col下级名称;
		private DevExpress.XtraGrid.Columns.GridColumn col下级外文名称;
		private DevExpress.XtraGrid.Columns.GridColumn col下级规格型号;
		private DevExpress.XtraGrid.Columns.GridColumn col下级单位;
		private DevExpress.XtraGrid.Columns.GridColumn col下级外币单价;
		private DevExpress.XtraGrid.Columns.GridColumn col下级外币合价;
		private DevExpress.XtraGrid.Columns.GridColumn col下级输出顺序;
		private DevExpress.XtraGrid.Columns.GridColumn col下级备注;
		private DevExpress.XtraGrid.Columns.GridColumn col下级部标编码;
        private DevExpress.XtraGrid.Columns.GridColumn col下级总数量;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Cleared only for 境内材料_预算价. When false, the child table is not loaded, detail expansion
		/// is switched off, the quantity cascade and child copying are skipped, and cells are
		/// coloured by the simpler rule.
		/// </summary>
		bool m_b有下级 = true;
		/// <summary>
        /// 构造函数
		/// </summary>
		/// <param name="treeType"></param>
		public Panel_Tab4YJBaseInfo(TREEITEMDATA treeType)
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			// In read-only mode the Save button starts disabled; ResetButtonState applies the same
			// rule again later.
			button_Save.Enabled = !GlobalVariant.m_bReadOnly;
			m_treeType = treeType;

			#region 设置表格格式
			// Each of six tree types maps to one table ID; any other type throws, so the panel
			// cannot be built for an unrelated tree item.
			switch(m_treeType)
			{
				case TREEITEMDATA.材料设备表4乙境外材料_原价:
					m_nTableID = 12;
					break;
				case TREEITEMDATA.材料设备表4乙境外材料_预算价:
					m_nTableID = 13;
					break;
				case TREEITEMDATA.材料设备表4乙境内材料_原价:
					m_nTableID = 14;
					break;
                case TREEITEMDATA.材料设备表4乙境内材料_预算价:
					m_nTableID = 15;
					// Table 15 has no child rows, so empty details may not be expanded and the
					// expand buttons are hidden.
					m_b有下级 = false;
					this.gridView1.OptionsDetail.AllowExpandEmptyDetails = false;
					this.gridView1.OptionsView.ShowDetailButtons = false;
					break;
				case TREEITEMDATA.材料设备表4乙国内设备_原价:
					m_nTableID = 16;
					break;
				case TREEITEMDATA.材料设备表4乙国内设备_预算价:
					m_nTableID = 17;
					break;
				default:
					throw new Exception("错误的表四乙类型!");
			}
			// Layout is keyed by table ID, e.g. table 13 uses "表四乙材料设备13"; Dispose saves under the
			// same key, so each of the six tables keeps its own layout.
			Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView1,String.Format("表四乙材料设备{0}",m_nTableID));
			// The spec column is removed from both views after the layout is restored, so a saved
			// layout cannot bring it back; the rows still hold 规格型号, which AddDataToTable fills
			// and cell drawing reads.
			this.gridView1.Columns.Remove(this.col规格型号);
			this.gridView2.Columns.Remove(this.col下级规格型号);
			#endregion

			Utility.ResetDefaultHelp();
		}

		public override void ResetButtonState()
		{
			this.button_Save.Enabled = !GlobalVariant.m_bReadOnly;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The layout is saved first, while gridView1 still exists, because the grid is
				// disposed a few lines below.
				Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView1, String.Format("表四乙材料设备{0}", m_nTableID));
				// Handlers are detached before their controls are disposed so no event reaches a
				// half-disposed panel.
				this.comboBox_Piece.SelectedIndexChanged -= new EventHandler(comboBox_Piece_SelectedIndexChanged);
				this.comboBox_Piece.Dispose();
				this.gridControl1.KeyboardFocusViewChanged -= new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControl1_KeyboardFocusViewChanged);
                gridControl1.Dispose();
                m_dataset.Dispose();
                if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 保存修改数据

		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// //保存修改的数据
		/// </summary>
		public override bool SaveData()
		{
			// Stays null until the transaction starts, so the catch block rolls back only when one
			// was actually begun.
			OleDbTransaction trans = null;
			this.button_Save.Enabled = false;
			try
			{
				using (new WaitCursor(this.FindForm()))
				{
					// Pending cell edits must be pushed into the DataRows first, or
					// IsDataTableModified would miss them.
					EndAllEditor();
					trans = Tool.ConnectionProject.BeginTransaction();
					bool bTableChanged = false;
					// Sections are written first. The relation added for the duration of the write
					// brings a foreign key constraint whose default cascade rule copies any change
					// to a section's IID into the 段ID of its material rows, so the material write
					// that follows carries the stored section IDs.
					if (Utility.IsDataTableModified(this.m_dataset.引进材料设备分段表))
					{
						bTableChanged = true;
						//刷新外键
						System.Data.DataColumn dc = this.m_dataset.引进材料设备分段表.IIDColumn;
						System.Data.DataColumn dcChild = this.m_dataset.引进材料设备表.段IDColumn;
						System.Data.DataRelation dr = this.m_dataset.Relations.Add(dc, dcChild);
						try
						{
							OleDbCommandGenerator dtCmd = new OleDbCommandGenerator(this.m_dataset.引进材料设备分段表);
							dtCmd.AutoIncField = "IID";
							dtCmd.SetAutoIncFieldAsPKField();
							dtCmd.Execute(trans, true);
						}
						finally
						{
							// Removing the relation leaves its constraint on the material table,
							// so the constraint is also removed, looked up by the relation's name;
							// the finally block restores the dataset's shape even when the write
							// throws.
							this.m_dataset.Relations.Remove(dr);
							this.m_dataset.引进材料设备表.Constraints.Remove(this.m_dataset.引进材料设备表.Constraints[dr.RelationName]);
						}
					}
					// Rates are written before materials, and materials before child rows, so each
					// table is saved after the table it points to.
					if (Utility.IsDataTableModified(this.m_dataset.引进费率库))
					{
						bTableChanged = true;
						OleDbCommandGenerator dtCmd = new OleDbCommandGenerator(
							this.m_dataset.引进费率库);
						dtCmd.AutoIncField = "IID";
						dtCmd.SetAutoIncFieldAsPKField();
						dtCmd.Execute(trans, true);
					}
					if (Utility.IsDataTableModified(this.m_dataset.引进材料设备表))
					{
						bTableChanged = true;
						OleDbCommandGenerator dtCmd = new OleDbCommandGenerator(
							this.m_dataset.引进材料设备表);
						dtCmd.AutoIncField = "IID";
						dtCmd.SetAutoIncFieldAsPKField();
						dtCmd.Execute(trans, true);
					}
					// Child changes are tracked apart from the others: they refresh the single
					// display table but never trigger full regeneration.
					bool bTableChanged2下级 = false;
					if (Utility.IsDataTableModified(this.m_dataset.引进材料设备下级表))
                    { 
						bTableChanged2下级 = true;
						OleDbCommandGenerator dtCmd = new OleDbCommandGenerator(
							this.m_dataset.引进材料设备下级表);
						dtCmd.AutoIncField = "IID";
						dtCmd.SetAutoIncFieldAsPKField();
						dtCmd.Execute(trans, true);
					}
					//开始生成相关显示表
					TableTreatCls tableTreat = new TableTreatCls(GlobalVariant.m_nCurrentSPID);
					tableTreat.m_trans = trans;
					if (bTableChanged || bTableChanged2下级)
					{
						if (!tableTreat.UpdateSingleTable(this.m_treeType)) //存显示表
						{
							throw new Exception("存显示表出错");
						}
					}
					if (bTableChanged && Utility.自动全部生成) //有修改
					{
						// Table 15 regenerates from 安装工程; every other table regenerates from 预算表.
						tableTreat.TreatAllTable(m_treeType==TREEITEMDATA.材料设备表4乙境内材料_预算价?TREEITEMDATA.安装工程:TREEITEMDATA.预算表);
					} 
					//生成结束

					trans.Commit();

					// Cleared only after a successful commit, so a failed save leaves the panel
					// marked as modified.
					base.IsModified = false;
				}	
			}
			catch (Exception ee)
			{
				try
				{
					if (trans != null) 
						trans.Rollback();
				}
				catch{}

				CommonForm.ShowExceptionInfoForm(222,"表四乙数据保存处理出错！",ee.Message);
				// A failed save returns false, after rolling back and showing the error.
				return false;
			}
			finally
			{
				// Runs after success and failure alike, so the button is enabled again in both
				// cases.
				this.button_Save.Enabled = true;
			}

			// On success the result comes from the base class.
			return base.SaveData();
		}
		#endregion

		#region  //使目的表变成和源表完全一样
		//使目的表变成和源表完全一样
		private void PerformTableChange(DataTable dtSrc,string strFilter,DataTable dtDes)
		{
			DataRow[] drSrc = dtSrc.Select(strFilter,"",DataViewRowState.CurrentRows);
			PerformTableChange(drSrc,dtDes);	
			drSrc = dtSrc.Select(strFilter,"",DataViewRowState.Deleted);
			PerformTableChange(drSrc,dtDes);	
		}

		/// <summary>
		/// Replays each source row on the rows of dt that share its IID: Added becomes a new copied
		/// row, Deleted deletes the matches, and Modified overwrites them. Unchanged and Detached
		/// rows are skipped. This relies on both tables coming from Copy(), so their IIDs line up.
		/// </summary>
		private void PerformTableChange(DataRow[] drsSrc,DataTable dt)
		{
			foreach(DataRow drSrc2 in drsSrc )
			{
				if(drSrc2.RowState != DataRowState.Unchanged
					&& drSrc2.RowState != DataRowState.Detached)
				{
					switch( drSrc2.RowState )
					{
						case DataRowState.Added:
						{
							DataRow drNew = dt.NewRow();
							
							Panel_Tab4AllMaterialBase.CopyDataRow(drNew,drSrc2);
							dt.Rows.Add(drNew);
							break;
						}
						case DataRowState.Deleted:
						{
							// A deleted row only gives access to its Original version, so the IID
							// is read from that version.
							object obj对应相同555 = drSrc2["IID",DataRowVersion.Original];
							DataRow[] drs = dt.Select("IID="+obj对应相同555,"",DataViewRowState.CurrentRows);
							foreach(DataRow dr00 in drs)
							{
								dr00.Delete();
							}
							break;
						}
						case DataRowState.Modified:
						{
							DataRow[] drs = dt.Select("IID="+drSrc2["IID"],"",DataViewRowState.CurrentRows);
							foreach(DataRow dr00 in drs)
							{
								dr00.BeginEdit();
								Panel_Tab4AllMaterialBase.CopyDataRow(dr00,drSrc2);
								dr00.EndEdit();
							}
							break;
						}
					}
				}
			}
		}
		#endregion

		#region  分段编辑操作
		/// <summary>
		/// Changing the section combo's binding inside Fill分段组合框 could raise this handler
		/// mid-update, so it is detached here and attached again in finally.
		/// </summary>
		private void button_SetPiece_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.comboBox_Piece.SelectedIndexChanged -= new EventHandler(comboBox_Piece_SelectedIndexChanged);

				// The dialog works on copies, so Cancel leaves the bound tables untouched; only OK
				// replays the copies' row states.
				DataTable dtSection = this.m_dataset.引进材料设备分段表.Copy();
				DataTable dt费率库 = this.m_dataset.引进费率库.Copy();
				Tab4bSectionForm dlg = new Tab4bSectionForm(dtSection,dt费率库,m_nTableID);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ArrayList alDeletedSectionRow = new ArrayList();
                    foreach (DataRow drSection in dtSection.Rows)
                    {
                        switch (drSection.RowState)
                        {
                            case DataRowState.Unchanged:
                                {
                                    // An unchanged section can still have changed rates under it,
                                    // so its rates are replayed as well.
                                    PerformTableChange(dt费率库, "段ID=" + drSection["IID"], this.m_dataset.引进费率库);
                                    continue;
                                }

                            case DataRowState.Added:
                                {
                                    //增加
                                    DataRow drNew = this.m_dataset.引进材料设备分段表.NewRow();
                                    // The new bound row has its own IID, so the copied rates get
                                    // their 段ID from that row and not from the dialog's copy.
                                    Panel_Tab4AllMaterialBase.CopyDataRow(drNew, drSection);
                                    this.m_dataset.引进材料设备分段表.Rows.Add(drNew);
                                    //插入其下级
                                    DataRow[] dr费率 = dt费率库.Select("段ID=" + drSection["IID"], "", DataViewRowState.CurrentRows);
                                    foreach (DataRow dr0 in dr费率)
                                    {
                                        DataRow drNew2 = this.m_dataset.引进费率库.NewRow();
                                        Panel_Tab4AllMaterialBase.CopyDataRow(drNew2, dr0);
                                        //形成分段关系表单
                                        drNew2["段ID"] = drNew["IID"];
                                        this.m_dataset.引进费率库.Rows.Add(drNew2);
                                    }

                                    continue;
                                }
                            // The section is deleted in the bound table, and its material rows are
                            // set aside to be moved to a remaining section after the loop.
                            case DataRowState.Deleted:
                                {
                                    //同时删除其下级	
                                    object objID = drSection["IID", DataRowVersion.Original];
                                    DataRow[] drs = this.m_dataset.引进材料设备分段表.Select("IID=" + objID, "", DataViewRowState.CurrentRows);
                                    foreach (DataRow dr00 in drs)
                                    {
                                        dr00.Delete();
                                    }

                                    //保存要删除的下级
                                    DataRow[] drsE = this.m_dataset.引进材料设备表.Select("段ID=" + objID, "", DataViewRowState.CurrentRows);
                                    if (drsE.Length > 0)
                                    {
                                        alDeletedSectionRow.Add(drsE);
                                    }
                                    continue;
                                }
                            case DataRowState.Modified:
                                {
                                    //修改
                                    DataRow[] dr = this.m_dataset.引进材料设备分段表.Select(
                                        "IID=" + drSection["IID"], "", DataViewRowState.CurrentRows);
                                    foreach (DataRow dr00 in dr)
                                    {
                                        dr00.BeginEdit();
                                        Panel_Tab4AllMaterialBase.CopyDataRow(dr00, drSection);
                                        dr00.EndEdit();
                                        //修改相关的IID
                                        PerformTableChange(dt费率库, "段ID=" + dr00["IID"], this.m_dataset.引进费率库);

                                    }
                                    continue;
                                }
                        }
                    }
                    //group outside the iterator
                    foreach (DataRow[] drs0 in alDeletedSectionRow)
                    {
                        DataRow drNew;
                        // Target section: the unchanged row with the lowest IID, else the modified
                        // row with the lowest IID, else the first added row. For example, if
                        // sections 3 (unchanged) and 7 (modified) remain, the orphaned materials
                        // move to 3.
                        DataRow[] drs = this.m_dataset.引进材料设备分段表.Select("", "IID", DataViewRowState.Unchanged);
                        if (drs.Length > 0)
                        {
                            drNew = drs[0];
                        }
                        else
                        {
                            DataRow[] drs2 = this.m_dataset.引进材料设备分段表.Select("", "IID", DataViewRowState.ModifiedCurrent);
                            if (drs2.Length > 0)
                            {
                                drNew = drs2[0];
                            }
                            else
                            {
                                drNew = this.m_dataset.引进材料设备分段表.Select("", "", DataViewRowState.Added)[0];
                            }
                        }
                        foreach (DataRow dr in drs0)
                        {
                            dr["段ID"] = drNew["IID"];
                        }
                    }
                }
                // Runs even when the dialog is cancelled, so the section selectors are always
                // rebuilt.
                Fill分段组合框();
			}
			catch(Exception ee)
			{
				MessageBox.Show(this,ee.Message,"错误");
			}
			finally
			{
				this.comboBox_Piece.SelectedIndexChanged += new EventHandler(comboBox_Piece_SelectedIndexChanged);
			}
		}
		#endregion

		/// <summary>
		/// 数据库更新标记
		/// </summary>
		public override bool UpdateDatabase() 
		{
			// Writing to the database is the same operation as a save.
			return SaveData();
		}

		/// <summary>
		/// 把选中的定额添加到数据库
		/// </summary>
		/// <param name="row">选中的定额</param>
		/// <returns></returns>
		public override bool AddDataToTable(DataRow row)
		{
			try
			{
				gridView1.BeginUpdate();
				// Sorting and filters are cleared so the new row cannot be hidden or placed out of
				// view.
				gridView1.ClearSorting();//清除分组排序条件
				gridView1.ClearColumnsFilter();
				gridView1.CloseEditor();

				DataRow drNew = m_dataset.引进材料设备表.NewRow();
				drNew["部标编码"] = row["部标编码"];
				drNew["名称"] = row["名称"];
				drNew["外文名称"] = row["外文名称"];
				drNew["规格型号"] = row["规格型号"];
				drNew["单位"] = row["单位"];
				drNew["外币单价"] = row["外币单价"];
				drNew["备注"] = row["备注"];
				// The category is copied only when the source row has a 类别 column.
				if(row.Table.Columns.Contains("类别"))
				{
					drNew["类别ID"] = row["类别"];
				}
				DataView dv = gridView1.DataSource as DataView;
				// The row is placed after everything visible; with 10 rows shown it gets 11.
				drNew["输出顺序"] = dv.Count +1 ;
				m_dataset.引进材料设备表.Rows.Add(drNew);
				// The last index is only a fallback; the loop below looks for the row's actual
				// handle.
				int nNewRow = dv.Count-1;
				int nRowCount = this.gridView1.RowCount;
				for (int index = 0; index < nRowCount; index++)
				{
					if (gridView1.GetDataRow(index) == drNew)
					{
						nNewRow = index;
						break;
					}
				}
				gridView1.FocusedRowHandle = nNewRow;
				// Focus goes to the quantity cell with its editor open, so the user can type the
				// amount at once.
				gridView1.FocusedColumn = col计算数量;
				gridView1.EndUpdate();
				this.gridControl1.Focus();
				gridView1.MakeRowVisible(nNewRow,true);
				gridView1.ShowEditor();
				
			}
			catch(System.Exception ee)
			{
				MessageBox.Show(this,ee.Message,"错误");
				return false;
			}
			return true;
		}

		#region  //结束各控件的编辑状态
		private void EndAllEditor()
		{
			try
			{
				gridView1.CloseEditor() ;
				// 使用表示绑定管理器状态的索引属性和当前位置接受对绑定数据所做的挂起更改，并将这些更改发送到绑定数据源。
				CurrencyManager currencymanager = (CurrencyManager)this.BindingContext[m_dataset.引进材料设备表]; 
				currencymanager.Position = currencymanager.Position;	
				// When the table has a child level, an open editor in a focused detail view is
				// closed too, and the section table's pending edits are committed.
				if(m_b有下级)
				{
					GridView gv = this.gridControl1.KeyboardFocusView as GridView;
					if(gv != this.gridView1 && gv != null)
					{
						gv.CloseEditor() ;
					}
					currencymanager = (CurrencyManager)this.BindingContext[m_dataset.引进材料设备分段表]; 
					currencymanager.Position = currencymanager.Position;	
				}
			}
			catch{}
		}
		#endregion

		/// <summary>
		/// 检查数据是否修改
		/// </summary>
		public override void CheckEdit()
		{
			// Only sets IsModified to true once any of the four tables has changes; it never sets
			// it back to false.
			try
			{
				EndAllEditor();
				DataTable[] tables = new DataTable[]
				{
					this.m_dataset.引进材料设备分段表,
					this.m_dataset.引进费率库,
					this.m_dataset.引进材料设备表,
					this.m_dataset.引进材料设备下级表
				};
				foreach (DataTable dt in tables)
				{
					if (Utility.IsDataTableModified(dt))
					{
						base.IsModified = true;
						break;
					}
				}
			}
			catch(Exception ee)
			{
				MessageBox.Show(this,ee.Message,"CheckEdit");
			}
		}

		private void button_Del_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The DataRows are collected before any delete, because deleting rows shifts the
				// handles of the rows still to be read.
				int[] rowHandles = gridView1.GetSelectedRows();
				if(rowHandles == null)
				{
					return ;
				}
				string strHint = "确定删除选中的数据吗?";
				if (DialogResult.OK != AskForDeleteItem(strHint))
					return;
  				gridView1.BeginUpdate();
				ArrayList al = new ArrayList(rowHandles.Length);
				foreach (int rowHandle in rowHandles)
				{
					DataRow dr = this.gridView1.GetDataRow(rowHandle);
					if (dr !=null)
						al.Add(dr);
				}
				//统一删数据源行,而不是一次删一行,因为GridView有自动更新草稿.而自动的地方已经Close了,无法Update
				foreach (DataRow dr in al)
					dr.Delete();
				gridView1.EndUpdate();
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		#region 列操作
		/// <summary>
		/// The chosen section becomes the default 段ID for new material and rate rows. Fill分段组合框
		/// calls this directly with null arguments to set the defaults after rebinding.
		/// </summary>
		private void comboBox_Piece_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_dataset.引进材料设备表.段IDColumn.DefaultValue = comboBox_Piece.SelectedValue;
			m_dataset.引进费率库.段IDColumn.DefaultValue = comboBox_Piece.SelectedValue;
		}
		#endregion

		#region 数据载入处理
		/// <summary>
		/// Fills dt from the database table of the same name, limited to the current project and
		/// table ID; for a table named 引进材料设备表 with table ID 12, {2} becomes that name and {1}
		/// becomes 12.
		/// </summary>
		void FillTable(DataTable dt, OleDbTransaction trans)
		{
			OleDbDataAdapter da = 
				Tool.GetProjectDataAdapter(
				string.Format("Select * From {2} Where 单项工程ID={0} And 表格ID={1}",
				GlobalVariant.m_nCurrentSPID,m_nTableID,dt.TableName));
			da.SelectCommand.Transaction = trans;
			da.Fill(dt);
		}

		void Fill分段组合框()
		{
			// The view holds current section rows only, so deleted sections are not offered. The
			// grid combo stores IIDs, and FormatEditValue shows each one as its 描述.
			DataView dv = new DataView(this.m_dataset.引进材料设备分段表,"","",DataViewRowState.CurrentRows);
			repositoryItemComboBox1.Items.BeginUpdate();
			this.repositoryItemComboBox1.Items.Clear();
			foreach(DataRowView drv in dv)
			{
				this.repositoryItemComboBox1.Items.Add(drv["IID"]);
			}
			this.repositoryItemComboBox1.Items.EndUpdate();
			comboBox_Piece.DataSource = dv;
			// With a single section there is nothing to choose, so the combo is disabled.
			comboBox_Piece.Enabled = dv.Count>1 ; 
			this.comboBox_Piece_SelectedIndexChanged(null,null);

			// Remembers where the section column was shown, so it can be restored later.
			if (col段ID.VisibleIndex >= 0)
			{
				m_nSectionVisibleIndex = col段ID.VisibleIndex;
			}
			int nCol段IDVisbleIndex = this.comboBox_Piece.Enabled?m_nSectionVisibleIndex:-1;
			// When grouped by section: with one section the grouping is removed and the column
			// hidden; with several, the grouping stays and the column is kept out of the header
			// row. When not grouped, the column is shown at its remembered position only while
			// there are several sections.
			if (col段ID.GroupIndex >= 0)
			{
				if (nCol段IDVisbleIndex == -1)
				{
					col段ID.GroupIndex = -1;
				}
				else
				{
					nCol段IDVisbleIndex = -1;
				}
			}
			col段ID.VisibleIndex = nCol段IDVisbleIndex;

		}

		/// <summary>
		/// Sets defaults so new rows are complete before they are saved. The order of the checks
		/// matters: a string column always gets "", even if it is named 单项工程ID.
		/// </summary>
		void SetTableColumnDefaultValue(DataTable dt)
		{
			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.AutoIncrement)
				{
					// Temporary IDs of new rows count downward, so they stay apart from IDs loaded
					// from the database until the save replaces them.
					dc.AutoIncrementStep = -1;
					continue;
				}
				if (dc.DataType == typeof(string))
				{
					dc.DefaultValue = "" ; 
					continue;
				}
				if (dc.ColumnName == "单项工程ID")
				{
					dc.DefaultValue = GlobalVariant.m_nCurrentSPID;
					continue;
				}
				if (dc.ColumnName == "表格ID")
				{
					dc.DefaultValue = this.m_nTableID;
					continue;
				}
				dc.DefaultValue = 0 ; 
			}
		}
		#endregion

		private void Panel_Tab4YJBaseInfo_Load(object sender, System.EventArgs e)
		{
			OleDbTransaction trans = null;

			try
			{
				#region 装载数据
				trans = Tool.ConnectionProject.BeginTransaction();

				SetTableColumnDefaultValue(this.m_dataset.引进材料设备分段表);
				SetTableColumnDefaultValue(this.m_dataset.引进材料设备表);
				SetTableColumnDefaultValue(this.m_dataset.引进费率库);		
				SetTableColumnDefaultValue(this.m_dataset.引进材料设备下级表);		
				// Overrides the "" default just set, so new rate rows start with this fee type.
				this.m_dataset.引进费率库.取费标志Column.DefaultValue = "CIF人民币";
                        
                        		
				//分段
				OleDbDataAdapter da = Tool.GetProjectDataAdapter(
					string.Format("Select * From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1}"
					,GlobalVariant.m_nCurrentSPID ,m_nTableID));
				da.SelectCommand.Transaction = trans;
				//fill
				while(m_dataset.引进材料设备分段表.Rows.Count == 0) 
				{
					da.Fill(this.m_dataset.引进材料设备分段表);
					if (m_dataset.引进材料设备分段表.Count > 0)
						break;
					TabControl_LoadAndImportData.Create引进分段信息(trans,m_nTableID);
				}

                da.SelectCommand.CommandText =
					string.Format("Select * From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1} Order By 输出顺序,IID",
					GlobalVariant.m_nCurrentSPID ,m_nTableID);
				da.Fill(this.m_dataset.引进材料设备表);

				// Rates are selected through their sections, since they are limited by 段ID and not
				// by project or table ID.
				da.SelectCommand.CommandText =
					string.Format("Select * From 引进费率库 Where 段ID In (Select IID From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1}) Order By 取费标志",
					GlobalVariant.m_nCurrentSPID ,m_nTableID);
				da.Fill(this.m_dataset.引进费率库);
				if(m_b有下级)
				{
					da.SelectCommand.CommandText =
						string.Format("Select * From 引进材料设备下级表 Where 上级ID In (Select IID From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1}) Order By 输出顺序,IID",
						GlobalVariant.m_nCurrentSPID ,m_nTableID);
					da.Fill(this.m_dataset.引进材料设备下级表);
				}
				Fill分段组合框();
				// trans is cleared after commit so the catch block never tries to roll back a
				// committed transaction.
				trans.Commit();
				trans = null;
				#endregion
				//色规
				this.col下级总数量.StyleName = col下级外币合价.StyleName = col外币合价.StyleName = "自定义";
				DevExpress.Utils.ViewStyle evs = new DevExpress.Utils.ViewStyle();
				this.gridControl1.Styles.Add(col外币合价.StyleName,evs);
				evs.BackColor = Utility.m_corlorReadOnlyBK;

				//综合	
				comboBox_Piece.SelectedIndexChanged += new System.EventHandler(comboBox_Piece_SelectedIndexChanged);
			}
			catch(Exception ee)
			{
				try
				{
					if (trans != null) 
						trans.Rollback();
				}
				catch{}
				MessageBox.Show(this,ee.Message,"错误");
				return;
			}	
		}

		#region 列处理函数
		private void repositoryItemComboBox1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			// Only int values are shown as the section's 描述; other values, and IDs with no current
			// section, pass through unchanged.
			if(e.Value == null)
				return;
			if(e.Value is int )
			{
				DataRow[] dr = m_dataset.引进材料设备分段表.Select("IID="+e.Value,"IID",DataViewRowState.CurrentRows);
				if(dr.Length>0)
				{
					e.Handled = true;
					e.Value = dr[0]["描述"];
				}
			}
		}

		private void repositoryItemComboBox1_DropDownCustomDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
		{
			Tab3ARationTabPage.DropDownCustomDrawItemRepositoryItemComboBox(sender,e,m_dataset.引进材料设备分段表,"描述","IID");
		}

		private void repositoryItemComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Closing the editor commits the chosen section at once, so the row moves to its new
			// group right away.
			this.gridView1.CloseEditor();
		}

		private void buttonSetOrder_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(gridView1.RowCount == 0)
					return;
                // With several sections, renumbering is allowed only when the grid is grouped by
                // section and by nothing else, so that the new order keeps each section's rows
                // together.
                if(this.comboBox_Piece.Items.Count >1)
                {
                    if(this.col段ID.GroupIndex <0 || this.gridView1.GroupedColumns.Count>1)
                    {
                        MessageBox.Show(this,"请先仅按段名称分组后,执行本操作!","提示");
                        return;
                    }
                }
				if(DialogResult.Yes != MessageBox.Show(this,"确认修改输出顺序吗?","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
					return;

				gridView1.BeginSort();
				// Groups are expanded so every data row has a handle; group rows return null and
				// are skipped.
				gridView1.ExpandAllGroups();
				//这样排序快
				ArrayList al = new ArrayList();
				for(int i = 0;i<gridView1.RowCount;i++)
				{
					DataRow dr0 = gridView1.GetDataRow(i);
					if(dr0 != null)
						al.Add(dr0);
				}
				// Rows get 1, 2, 3 and on in displayed order; the rows are collected first so the
				// renumbering cannot move them while the loop is still reading handles.
				int nNewOrder = 1;
				foreach(DataRow dr in al)
				{
                    dr[m_dataset.引进材料设备表.输出顺序Column] = nNewOrder++;
				}
				gridView1.EndSort();
			}
			catch(Exception ee)
			{
				MessageBox.Show(this,ee.Message,"错误");
			}
		}

		private void gridView_CustomDrawCell(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
				// Any value of zero or below is painted on green; e.g. a price of 0 turns green.
				if(Convert.ToDecimal(e.CellValue) <= 0)
				{	
					e.Handled = true;
					e.Graphics.FillRectangle( Brushes.Green, e.Bounds );
					e.Style.DrawString( e.Graphics, e.DisplayText, e.Bounds );
				}
		}

		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if(e.CellValue == null || e.CellValue == DBNull.Value)
				return;
			if(this.m_b有下级)
			{
				// With a child level, a zero or negative price, quantity or total in a row that
				// has a unit or spec is marked green, except the total, which keeps its normal
				// look. In a row with neither, the cell is painted plain and its text is not
				// drawn.
				if((e.Column == this.col外币单价 || e.Column == this.col计算数量 || e.Column == this.col外币合价) && Convert.ToDecimal(e.CellValue) <= 0 )
				{
					DataRow dr = gridView1.GetDataRow(e.RowHandle);
					if(dr != null && ((dr["单位"] as String).Length >0 || (dr["规格型号"] as String).Length >0))
					{
						if(e.Column != col外币合价)
						{
							e.Handled = true;
							e.Graphics.FillRectangle(Brushes.Green,e.Bounds);
							e.Style.DrawString(e.Graphics,e.DisplayText,e.Bounds);
						}
					}
					else
					{
						e.Graphics.FillRectangle(e.Style.BackBrush,e.Bounds);
						e.Handled = true;
					}
				}
			}
			else if(e.Column == col外币单价 || e.Column == this.col计算数量)
			{
				gridView_CustomDrawCell(e);
			}
		}

		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if(e.Value == null)
				return;
			// Only price and quantity edits trigger the recalculation: both are rounded to 3
			// places, and the total is derived from them.
			if(e.Column == col外币单价 || e.Column == this.col计算数量)
			{
				DataRow dr = gridView1.GetDataRow(e.RowHandle);
				if(dr == null)
					return;
				dr.BeginEdit();
				dr["计算数量"] = GARLETORMath.Round(dr["计算数量"],3);
				dr["外币单价"] = GARLETORMath.Round(dr["外币单价"],3);
				dr["外币合价"] = GARLETORMath.Round(dr["外币单价"],dr["计算数量"],3);
				// A parent quantity change flows into each child: 上级数量 takes the new quantity, and
				// 总数量 and the child total are recomputed from it. A parent price change does not
				// touch the children.
				if(this.m_b有下级 && e.Column == this.col计算数量)
				{
					foreach(DataRow dr2 in dr.GetChildRows("引进材料设备表引进材料设备下级表"))
					{
						dr2.BeginEdit();
						dr2["上级数量"] = dr["计算数量"];
						dr2["总数量"] = GARLETORMath.Round(dr2["计算数量"],dr2["上级数量"],3);
						dr2["外币合价"] = GARLETORMath.Round(dr2["总数量"],dr2["外币单价"],3);
						dr2.EndEdit();
					}
				}
				dr.EndEdit();
			}
		}

		private void gridView2_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if(e.CellValue == null || e.CellValue == DBNull.Value)
				return;
			// Columns are matched by field name, because the columns of the view that raises this
			// event need not be gridView2's own column objects.
			if(e.Column.FieldName == this.col外币单价.FieldName || e.Column.FieldName == this.col计算数量.FieldName)
			{
				gridView_CustomDrawCell(e);
			}
		}

		private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if(e.Value == null)
				return;
			// The detail view that raised the event is taken from sender, not from gridView2, so
			// rows are read from the view being edited.
			GridView gv = sender as GridView;
			if(gv == null)
				return;
			if(e.Column.FieldName == this.col外币单价.FieldName || e.Column.FieldName == this.col计算数量.FieldName)
			{
				DataRow dr = gv.GetDataRow(e.RowHandle);
				if(dr == null)
					return;
				dr.BeginEdit();
				dr["计算数量"] = GARLETORMath.Round(dr["计算数量"],3);
				// A child's total quantity comes from its own quantity and its parent's quantity,
				// and its total from that total quantity and its price.
				dr["总数量"] = GARLETORMath.Round(dr["计算数量"],dr["上级数量"],3);
				dr["外币单价"] = GARLETORMath.Round(dr["外币单价"],3);
				dr["外币合价"] = GARLETORMath.Round(dr["总数量"],dr["外币单价"],3);
				dr.EndEdit();
			}
		}

		private void gridView1_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
		{
			DataRow dr = gridView1.GetDataRow(e.RowHandle);
			if(dr == null)
				return;
			DataView dv = gridView1.DataSource as DataView;
			// A new grid row's 输出顺序 is the current row count of the view.
			if(dv != null)
				dr["输出顺序"] = dv.Count ;
		}

		private void gridView2_InitNewRow(object sender, DevExpress.Data.InitNewRowEventArgs e)
		{
			GridView gv = sender as GridView;
			if(gv == null)
				return;
			DataRow dr = gv.GetDataRow(e.RowHandle);
			if(dr == null)
				return;
			// The parent is taken from gridView1's focused row; its quantity becomes 上级数量, and the
			// new child is numbered one past the parent's existing children.
			DataRow dr2 = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if(dr2 == null)
				return;
			dr.BeginEdit();
			dr["上级数量"] = dr2["计算数量"];
			dr["输出顺序"] = dr2.GetChildRows("引进材料设备表引进材料设备下级表").Length +1;
			dr.EndEdit();
		}
        #endregion

		private void button_CopyMove_Click(object sender, System.EventArgs e)
		{
			try
			{
				// At least one row must be selected before the section dialog is opened.
				if(gridView1.SelectedRowsCount == 0)
				{
					MessageBox.Show(this,"请先选择要操作的数据行!","提示");
					return;
				}
				Tab4CopyMoveForm dlg = new Tab4CopyMoveForm(this.m_dataset.引进材料设备分段表,"IID");
				dlg.Text="移动或复制";
				if(dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// Handles are read again after the dialog closes.
					int[] rowHandles = gridView1.GetSelectedRows();
					if(rowHandles == null)
						return;
					int nNewID = Convert.ToInt32(dlg.listBoxSection.SelectedValue);
					bool bCopy = dlg.radioButtonCopy.Checked;
					gridView1.BeginSort();
					ArrayList altemp = new ArrayList();
					foreach(int nRow in rowHandles)
					{
						DataRow dr = gridView1.GetDataRow(nRow);
						if(dr != null)
							altemp.Add(dr);
					}
					int nOderNew = 1;
					DataView dv = gridView1.DataSource as DataView;
					if(dv != null)
						nOderNew = dv.Count+1;
					DataColumn dc = this.m_dataset.引进材料设备表.段IDColumn;

					foreach(DataRow dr in altemp)
					{
						if(!bCopy)
						{
							// A move assigns 段ID only when it differs, so rows already in the
							// target section stay unchanged.
							if(!dr[dc].Equals(nNewID))
								dr[dc] = nNewID;
						}
						else
						{
							DataTable dt = dr.Table;
							DataRow drNew = dt.NewRow();
							foreach(DataColumn dc2 in dt.Columns)
							{
								// A copy takes every column except the auto-increment IID and puts
								// it in the target section at the end of the order; copying 2 rows
								// while 20 are shown gives 21 and 22.
								if(dc2.AutoIncrement)
									continue;
								if(dc2 == dc)
								{
									drNew[dc2] = nNewID;
								}
								else
								{
									drNew[dc2] = dr[dc2];
								}
							}
							drNew["输出顺序"] = nOderNew++;
							dt.Rows.Add(drNew);
							// Child rows of the source are cloned under the copy by setting 上级ID
							// to the copy's new IID.
							if(this.m_b有下级)
							{
								object obj = drNew["IID"];
								DataRow[] drs = dr.GetChildRows("引进材料设备表引进材料设备下级表");
								DataTable dtChild = this.m_dataset.引进材料设备下级表;
								foreach(DataRow dr3 in drs)
								{
									DataRow dr4 = dtChild.NewRow();
									Panel_Tab4AllMaterialBase.CopyDataRow(dr4,dr3);
									dr4["上级ID"] = obj;
									dtChild.Rows.Add(dr4);
								}
							}
						}
					}
					gridView1.ExpandAllGroups();
					gridView1.EndSort();
				}
			}
			catch(Exception ee)
			{
				MessageBox.Show(this,ee.Message,"错误");
			}
		}

		private void repositoryItemTextEdit输出顺序_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validation runs on the view that holds keyboard focus; with no such view the edit is
			// cancelled.
			GridView gv = this.gridControl1.KeyboardFocusView as GridView;
			if(gv == null)
			{
				e.Cancel = true;
				return;
			}
			Tab3ASectionForm.repositoryItemTextEdit_Validating(gv,sender,e);
		}

		private void gridControl1_KeyboardFocusViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
		{
			Tab3ARationTabPage.CheckOptionsBehaviorShowEditorOnMouseUp(e,this.gridView1);
		}

		private void gridView1_MasterRowExpanding(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventArgs e)
		{
			DataRow dr = gridView1.GetDataRow(e.RowHandle);
			// Rows with no positive total cannot be expanded to show their child rows.
			if(dr == null || Convert.ToDecimal(dr["外币合价"]) <= 0)
			{
				e.Allow = false;
			}
		}

		private void repositoryItemCalcEdit1_Enter(object sender, System.EventArgs e)
		{
			Utility.SetControlImeMode(sender);
		}

	}
}
