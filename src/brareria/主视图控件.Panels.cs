/*
 * Turns selections in the bottom-left tree into the data and row filters shown in the bottom-right
 * grid, swaps user controls in the upper-right panel, and shows, hides and sizes the bottom pane
 * per view. SwitchBottomPane saves the bottom panel height of the view being left and restores the
 * height of the new view, both in 下表位置表, then calls FillBottomTreeView. FillBottomTreeView lays
 * out the bottom panel for the node type and fills its left side. FillBottomRightViewAccording
 * maps a selected tree item to grid content, and reuses ration and machine tables cached in sorted
 * lists keyed by library ID or by a composite string. UserReq dispatches request events, and
 * OnPanelControlUpdate recomputes which nodes of the current project are hidden.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	public partial class 主视图控件 : 主视图控件基类
	{
		#region 单项工程节点处理
		/// <summary>
		/// Chooses the grid content from the item type in enumData. It returns false only when
		/// rinfo has the wrong type for a case that checks it. Exceptions inside are shown in a
		/// message box and the method still returns true. Types with no case leave the grid
		/// unchanged.
		/// </summary>
		private bool FillBottomRightViewAccording( object rinfo, TREEITEMDATA enumData )
		{
			try
			{
				// The flag is set before any type check, so it is already true when the method
				// returns false.
				m_bFillBottomRightViewOperated = true;
			
				switch( enumData ) 
				{
					#region 填充定额信息
					case TREEITEMDATA.NODULEOFRATIONTREE:
					{
						// The "is" test is already false for null, so any non-CodeType value, null
						// included, gives false.
						if( rinfo == null || !( rinfo is CodeType ) )
							return false;
					
						CodeType codeTypeSel = rinfo as CodeType;

						// bookIndex stays -1 if no book is found while walking up the tree. For a
						// nodule, chapterAndNoduleIndexes ends up as [chapterID, noduleID]. For a
						// chapter it stays null, because only the chapter ID is needed later.
						int bookIndex = -1;
						ArrayList chapterAndNoduleIndexes = null;
						if( !codeTypeSel.IsBook() )
						{
							if( !codeTypeSel.IsChapter() )
							{
								chapterAndNoduleIndexes = new ArrayList();
								chapterAndNoduleIndexes.Add( codeTypeSel.ID );
							}

							// The walk starts at the selected node itself and climbs until a book
							// node is reached. For example, nodule 12 under chapter 3 under book 1
							// gives the list [12], then [3, 12] when chapter 3 is met, and
							// bookIndex 1.
							for( TreeNode tn_parent = treeView_BottomLeftView.SelectedNode; 
								 tn_parent != null; 
								 tn_parent = tn_parent.Parent )
							{
								CodeType codeType_Parent = tn_parent.Tag as CodeType;
								if( codeType_Parent.IsBook() )
								{
									bookIndex = codeType_Parent.ID;
									break;
								}
								else if( codeType_Parent.IsChapter() && !codeTypeSel.IsChapter() )
									chapterAndNoduleIndexes.Insert( 0, codeType_Parent.ID ); 
							}
						}
						else
							bookIndex = codeTypeSel.ID;
			
						DataTable dataTable = null;
						// Ration tables are cached per book ID. A missing key or a null entry both
						// lead to a load from LoadRationLib.
						int index = m_sortedRationTable.IndexOfKey( bookIndex );
						if( index != -1 )
							dataTable = m_sortedRationTable.GetByIndex( index ) as DataTable;
						if( dataTable == null )
						{
							// The wait cursor set here is restored by ResetCursor in the finally
							// block, even when the load throws.
							this.Cursor = Cursors.WaitCursor;

							dataTable = LoadRationLib( bookIndex );
							UpdateLibID( bookIndex, "", "定额库" );
						}
					
						DataView tableView = dataTable.DefaultView;
						// The filter is cleared only when the grid is rebound to this view. If the
						// grid already shows this view, its current filter is kept.
						if( dataGrid_BottomRightView.DataSource != tableView )
						{
							tableView.RowFilter = "";
					
							Reset_dataGrid_BottomRightView_DataSource( tableView );
						}

						// Picks the grid row to select. A book selects row 0. A chapter or nodule
						// selects the first ration code within that chapter or nodule.
						if( m_bNeedSelectBottomRightGridCtrl )
						{
							int iRow = 0;
							if( !codeTypeSel.IsBook() )
							{
								// A temporary view restricted to the chapter, or to chapter and
								// nodule, supplies the first matching 定额编号. It is then disposed
								// before the full DefaultView is searched.
								if( codeTypeSel.IsChapter() )
									tableView = new DataView( dataTable, 
	                                                          "章ID=" + codeTypeSel.ID.ToString(), 
	                                                          "章ID", 
						  									  DataViewRowState.CurrentRows );
								else
	                                tableView = new DataView( dataTable,
	                                                          "章ID=" + chapterAndNoduleIndexes[0] + " And 节ID=" + chapterAndNoduleIndexes[1],
	                                                          "章ID,节ID",
						  									  DataViewRowState.CurrentRows );

								if( tableView.Count > 0 )
								{
									string s = tableView[0]["定额编号"] as string;
									tableView.Dispose();
				
									tableView = dataTable.DefaultView;
									// DataView.Find matches on the view's Sort key, so this lookup
									// expects DefaultView to be sorted by 定额编号. If no row matches,
									// Find gives -1 and that value goes to
									// SelectBottomRightDataGrid. If the temporary view is empty,
									// iRow stays 0.
									iRow = tableView.Find( s );
								}
							}
			
							SelectBottomRightDataGrid( iRow, false );
						}
					
						break;
					}
					#endregion
					
					#region 填充机械信息
	                case TREEITEMDATA.MACHINENODE:
	                    // The machine library ID and the price column both come from the settings
	                    // of the current project, GlobalVariant.m_nCurrentSPID, so switching
	                    // project can select a different cached table.
	                    int nIDMachineRation = GlobalVariant.g_variantList.GetIntValue("机械库ID", GlobalVariant.m_nCurrentSPID);
	                    int index2 = m_sortedTrueMachineTable.IndexOfKey(nIDMachineRation);
	                    DataTable dataTable_machine = null;

	                    if (index2 == -1)
	                    {
	                        dataTable_machine = new DataTable("标准机械表");
	                        // The empty table is put in the cache before it is filled, under the
	                        // library ID. Later selections find it through IndexOfKey and skip the
	                        // query.
	                        m_sortedTrueMachineTable[nIDMachineRation] = dataTable_machine;

	                        this.Cursor = Cursors.WaitCursor;
	                        if (Tool.ConnectionRation.State != ConnectionState.Open)
	                            Tool.OpenRationConnection();

	                        string s_field6 = GlobalVariant.g_variantList.GetStringValue("机械台班单价", GlobalVariant.m_nCurrentSPID);

	                        OleDbDataAdapter dap = Tool.GetRationDataAdapter
	                            (string.Format("Select 国标编码,部标编码,名称 As 机械名称,规格型号,单位,备注,{0} As 单价 From 标准机械表 Where 机械库ID={1}", s_field6, nIDMachineRation));
	                        dap.Fill(dataTable_machine);
	                    }
	                    else
	                    {
	                        dataTable_machine = m_sortedTrueMachineTable.GetByIndex(index2) as DataTable;
	                    }

	                    DataView dataView_machine = dataTable_machine.DefaultView;
						// The view is made read-only so that grid edits cannot change the cached
						// table.
						dataView_machine.AllowDelete = false;
						dataView_machine.AllowEdit = false;
						dataView_machine.AllowNew = false;	                    
					
						// The grid is rebound only when it is not already showing this view.
						// Selecting the same node again leaves the grid and its state untouched.
						if( dataGrid_BottomRightView.DataSource != dataView_machine )
							Reset_dataGrid_BottomRightView_DataSource( dataView_machine );
					
						break;
					#endregion
	    
					#region 填充仪器仪表信息
	                case TREEITEMDATA.APPARATUSNODE:
	                    // Unlike the machine case, this table is queried again on every selection
	                    // and never cached. The library ID and the price column are fixed here
	                    // rather than read from the project settings.
	                    int nIDApparatusRation = 1;
	                    DataTable dataTable_app = new DataTable("标准机械表");
	                    this.Cursor = Cursors.WaitCursor;
	                    if (Tool.ConnectionRation.State != ConnectionState.Open)
	                        Tool.OpenRationConnection();

	                    string s_field7 = "全国价";

	                    OleDbDataAdapter dap2 = Tool.GetRationDataAdapter
	                        (string.Format("Select 国标编码,部标编码,名称 As 机械名称,规格型号,单位,备注,{0} As 单价 From 标准仪器仪表表 Where 仪器仪表库ID={1}", s_field7, nIDApparatusRation));
	                    dap2.Fill(dataTable_app);

	                    DataView dataView_app = dataTable_app.DefaultView;
	                    dataView_app.AllowDelete = false;
	                    dataView_app.AllowEdit = false;
	                    dataView_app.AllowNew = false;

	                    // The grid is always rebound, because each selection makes a new table and
	                    // therefore a new DefaultView.
	                    Reset_dataGrid_BottomRightView_DataSource(dataView_app);

						break;
					#endregion

					#region 填充定额机械信息
					// The single-item and whole-item views share one path. They differ only in the
					// price column, the library ID and the tables queried, as chosen further down.
					case TREEITEMDATA.NODULEOFMACHINETREEID:	// to view by single item
					case TREEITEMDATA.WHOLEOFMACHINETREEID:		// to view by whole item
					{
						if( rinfo == null || !( rinfo is CodeType ) )
							return false;
						CodeType codeTypeRef = rinfo as CodeType;

						int PBookType = -1;
	                    int PBookType_forAssistTreeView = -1;

						if( !codeTypeRef.IsBook() )
						{
							// Walks up from the selected node to find the book ID, which becomes
							// PBookType. PBookType_forAssistTreeView is overwritten at each
							// chapter passed, so it ends holding the chapter closest to the book.
							// It stays -1 when the selection is itself a chapter.
							for( TreeNode tn_parent = treeView_BottomLeftView.SelectedNode; 
								tn_parent != null; 
								tn_parent = tn_parent.Parent )
							{
								CodeType codeType_Parent = tn_parent.Tag as CodeType;
								if( codeType_Parent.IsBook() )
								{
									PBookType = codeType_Parent.ID;
									break;
								}
	                            else if (codeType_Parent.IsChapter() && !codeTypeRef.IsChapter())
	                                PBookType_forAssistTreeView = codeType_Parent.ID;
							}
						}
						else
							PBookType = codeTypeRef.ID;

	                    string s_field;
	                    int nIDMacRation;

	                    if (enumData == TREEITEMDATA.NODULEOFMACHINETREEID)
	                    {
	                        s_field = GlobalVariant.g_variantList.GetStringValue("机械台班单价", GlobalVariant.m_nCurrentSPID);
	                        nIDMacRation = GlobalVariant.g_variantList.GetIntValue("机械库ID", GlobalVariant.m_nCurrentSPID);
	                    }
	                    else
	                    {
	                        s_field = "全国价";
	                        // In the whole-item view the -1 goes into the cache key, while
	                        // Math.Abs turns it into 1 for the query's 仪器仪表库ID.
	                        nIDMacRation = -1;
	                    }

	                    int nIDRation = GlobalVariant.g_variantList.GetIntValue("定额库ID", GlobalVariant.m_nCurrentSPID);
	
						// The key combines ration library, book, machine library and price column.
						// For example, ration library 5, book 2, machine library 7 and column X
						// give "5-2-7-X". A change in any of these loads a separate table.
						string key = string.Format("{0}-{1}-{2}-{3}", nIDRation, PBookType, nIDMacRation, s_field);

						int pos = m_sortedMachineTable.IndexOfKey( key );
						DataTable tableToAdd = null;
						string strSelect = null;
						if( pos == -1 )
						{
	                        if (enumData == TREEITEMDATA.NODULEOFMACHINETREEID)
	                        {
	                            // Joins machine usage with ration entries, machine prices and the
	                            // book's section and chapter tables. This brings 节ID, 节序号 and 章ID
	                            // into the rows, and the row filters below rely on those columns.
	                            strSelect = string.Format("Select A.定额编号,B.条目名称 As 定额名称,A.名称 As 机械名称,A.规格型号,B.单位 as 单位,A.数量 AS 定额数量,C.部标编码,C.国标编码,C.{0} As 单价,A.备注,D.ID As 节ID,D.节序号,E.ID As 章ID From 定额机械表 A,标准定额表 B,标准机械表 C,定额手册节表 D,定额手册章表 E\r\n" +
	                                                      " Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID And A.定额库ID={1} And C.机械库ID={2} And A.部标编码=C.部标编码 And B.小节ID=D.ID And D.章ID=E.ID And E.手册ID={3} Order By A.定额编号",
	                                                      s_field, nIDRation, nIDMacRation, PBookType);
	                        }
	                        else
	                        {
	                            strSelect = string.Format("Select A.定额编号,B.条目名称 As 定额名称,A.名称 As 机械名称,A.规格型号,B.单位 as 单位,A.数量 AS 定额数量,C.部标编码,C.国标编码,C.{0} As 单价,A.备注,D.ID As 节ID,D.节序号,E.ID As 章ID From 定额仪器仪表表 A,标准定额表 B,标准仪器仪表表 C,定额手册节表 D,定额手册章表 E\r\n" +
	                                                      " Where A.定额编号=B.定额编号 And A.小节ID=B.小节ID And A.定额库ID={1} And C.仪器仪表库ID={2} And A.部标编码=C.部标编码 And B.小节ID=D.ID And D.章ID=E.ID And E.手册ID={3} Order By A.定额编号",
	                                                      s_field, nIDRation, Math.Abs( nIDMacRation ), PBookType);
						    }
						}
						else
							tableToAdd = m_sortedMachineTable.GetByIndex( pos ) as DataTable;

						// tableToAdd is null only on a cache miss, and then strSelect has been
						// built. A cached table skips both the query and the setup of the view.
						if( tableToAdd == null )
						{
							this.Cursor = Cursors.WaitCursor;

							if( Tool.ConnectionRation.State != ConnectionState.Open )
								Tool.OpenRationConnection();

							OleDbDataAdapter dapter = Tool.GetRationDataAdapter( strSelect );

							tableToAdd = new DataTable( "MACHINETABLE" );					
							dapter.Fill( tableToAdd );
			
							// The table is cached before its view is configured. The read-only
							// flags and the sort on 定额编号 are set once here, and every later use of
							// this cached table keeps them.
							m_sortedMachineTable[key] = tableToAdd;
						
							// add only allow view
							DataView dvView = tableToAdd.DefaultView;
							dvView.AllowDelete = false;
							dvView.AllowEdit = false;
							dvView.AllowNew = false;					
						
							dvView.Sort = "定额编号";
						}
					
						DataView tableView = tableToAdd.DefaultView;
						// The filter follows the depth of the selection: a book shows every row, a
						// chapter filters on 章ID, and a nodule filters on 节ID.
						if( codeTypeRef.IsBook() )
							tableView.RowFilter = "";
						else if( codeTypeRef.IsChapter() )
	                        tableView.RowFilter = "章ID=" + codeTypeRef.ID.ToString();
						else if( codeTypeRef.IsNodule() )
	                        tableView.RowFilter = "节ID=" + codeTypeRef.ID.ToString();
						else
						{
							// For an item below the nodule level, the child node IDs are ORed into
							// a 节ID filter. The 节序号 of the first matching row, together with the
							// chapter found earlier, then forms the filter. If there are no
							// children or no match, the filter falls back to the item's own ID as
							// 节ID.
							string p = null;

	                        TreeNodeCollection TRFNodes = treeView_BottomLeftView.SelectedNode.Nodes;
							if( TRFNodes.Count > 0 )
							{
								string strFilter = null;
								foreach( TreeNode tn in TRFNodes )
								{
									CodeType ctMinorType = tn.Tag as CodeType;
									if( strFilter == null )
	                                    strFilter = "节ID=" + ctMinorType.ID.ToString();
									else 
	                                    strFilter += " Or 节ID=" + ctMinorType.ID.ToString();
								}
								if( strFilter != null )
								{
									DataRow[] rows = tableView.Table.Select( strFilter );
									if( rows != null && rows.Length > 0 )
	                                    p = "章ID=" + PBookType_forAssistTreeView + " And 节序号=" + rows[0]["节序号"];
									rows = null;
								}
							}
							if( p != null )
								tableView.RowFilter = p;
							else
	                            tableView.RowFilter = "节ID=" + codeTypeRef.ID.ToString();
						}
						// If the grid already shows this view, only the remembered DefaultFilter
						// is updated. Otherwise the grid is rebound to the filtered view.
						if( dataGrid_BottomRightView.DataSource == tableView )
							dataGrid_BottomRightView.DefaultFilter = tableView.RowFilter;
						else
							Reset_dataGrid_BottomRightView_DataSource( tableView );
						break;
					}
					#endregion
				
					#region 填充设备信息
	                case TREEITEMDATA.ELECTRICAPPARATUSTYPE:		// *.电气仪表设备
	                case TREEITEMDATA.SANITARYTYPE:					// *.卫生器具
	                case TREEITEMDATA.STORAGEEQUIPMENTTYPE:		    // *.给排水(贮水设备)
	                case TREEITEMDATA.PIPEFITTINGSTYPE:				// *.给排水(管道附件)
	                case TREEITEMDATA.DRAINAGEFITTINGSTYPE:			// *.排水设备
	                case TREEITEMDATA.LOWCURRENTDEVICETREEID:		// *.弱电设备

						// Device items carry an int category ID rather than a CodeType.
						if( rinfo == null || !( rinfo is int ) )
							return false;

						DataView dvView_dev = dataGrid_BottomRightView.DataSource as DataView;
						if( dvView_dev != null )
						{
							// The filter is applied only while the grid shows one of the cached
							// device tables. With any other source the selection does nothing
							// here.
							if( m_sortedDeviceTable.ContainsValue( dvView_dev.Table ) )
							{
								dataGrid_BottomRightView.ClearAllFilter();

								// All grid filters are cleared first, so the category filter
								// replaces any earlier one instead of adding to it. It is then
								// stored as DefaultFilter.
								dvView_dev.RowFilter = "类别ID=" + rinfo.ToString();	
								// remember this filter
								dataGrid_BottomRightView.DefaultFilter = dvView_dev.RowFilter;
							}
						}
						break;
					#endregion
					
					#region 填充系统材料信息
	                case TREEITEMDATA.EXCHANGETREEID:				// *.定额换算/调整系数
	                case TREEITEMDATA.CATEGORYTREEID:				// *.系统材料类别
	                case TREEITEMDATA.MAIRPIECETREEID:				// *.材料
	                case TREEITEMDATA.BOOKTREEID:					// *.册
	                case TREEITEMDATA.NUMBERSYSTEM:					// *.费用汇总数据系统
	                case TREEITEMDATA.SUBPARTINFO:					// *.分部分项工程量
	                case TREEITEMDATA.FEERATE:						// *.费率
					
						// rinfo must be an int, but the filter value below is taken from the
						// selected node's Tag, not from rinfo.
						if( rinfo == null || !( rinfo is int ) )
							return false;

						DataView dvView_mat = dataGrid_BottomRightView.DataSource as DataView;
						if( dvView_mat != null )
						{
							if( m_sortedMaterialTable.ContainsValue( dvView_mat.Table ) )
							{
								dataGrid_BottomRightView.ClearAllFilter();

								TreeNode tnCur = treeView_BottomLeftView.SelectedNode;
								string strFilterMat;
								// Filters by depth in the tree. With no selection or at the root,
								// no filter is set. A direct child of the root filters on 主类ID.
								// Anything deeper filters on 类别ID.
								if( tnCur == null || tnCur.Parent == null )
									strFilterMat = "";
								else if( tnCur.Parent != null && tnCur.Parent.Parent == null )
									strFilterMat = "主类ID=" + tnCur.Tag.ToString();
								else
									strFilterMat = string.Format( "类别ID={0}", tnCur.Tag.ToString() );
								dvView_mat.RowFilter = strFilterMat;					
						
								// remember this filter
								dataGrid_BottomRightView.DefaultFilter = dvView_mat.RowFilter;
							}
						}
						break;
					#endregion
				}
			}
			catch( Exception exp )
			{
				MessageBox.Show( exp.Message );
			}
			finally
			{
				this.ResetCursor();
			}

			// Reached both after a normal fill and after an exception was shown, so true does not
			// mean the grid was filled.
			return true;
		}
		#endregion
		
		#region 内部方法
		/// <summary>
		/// Leaves control as the only content of the upper-right panel, apart from panelDummy,
		/// which is kept only when it is the control being shown. Disposed or null controls are
		/// ignored.
		/// </summary>
		private void SwitchUpRightPanel( UserControl control, BorderStyle style )
		{
			if( control == null || control.IsDisposed ) return;

			try
			{
				panel_UpRightView.SuspendLayout();

				// remove any thing of panel
                System.Collections.ArrayList alTobeRemove = new System.Collections.ArrayList();
				// Children are collected first and removed afterwards, because removing from
				// Controls while enumerating it would break the enumeration.
				foreach( Control cui in panel_UpRightView.Controls )
				{
					if( cui != panelDummy &&
						cui != control )
                        alTobeRemove.Add (cui);
				}
                foreach (Control cui in alTobeRemove)
                {
                    // Each replaced control is disposed, so callers cannot show a removed control
                    // again and must create a new one.
                    cui.Dispose();
                    panel_UpRightView.Controls.Remove(cui);
                }

				// apply border style
				panel_UpRightView.BorderStyle = style;

				// Fill docking makes the control take the whole panel once the other children are
				// gone.
				if( control.Dock != DockStyle.Fill )
					control.Dock = DockStyle.Fill;

				// remove dummy
				if( control != panelDummy && panel_UpRightView.Controls.Contains( panelDummy ) )
                    panel_UpRightView.Controls.Remove(panelDummy);


				// attach this control & show if necessary
				if( !panel_UpRightView.Controls.Contains( control ) )
                    panel_UpRightView.Controls.Add(control);
			}
			catch
			{
			}
			finally
			{
				// ResumeLayout and Select run even if a step above threw, because the empty catch
				// discards the error and the finally block still lays out and focuses control.
				panel_UpRightView.ResumeLayout();

				control.Select();
			}
		}

		/// <summary>
		/// Hiding removes the splitter and the bottom panel from tabPage_Project. Showing
		/// reattaches them, keeps one height per view ID in 下表位置表, and then fills the bottom tree
		/// for nodeData.
		/// </summary>
		private void SwitchBottomPane( bool bVisible, TREEITEMDATA nodeData )
		{
			if( !bVisible )
			{
				// remove
				if( tabPage_Project.Controls.Contains( splitter_MainHorizon ) )
				{
					// The presence of the splitter decides whether the pane is currently attached,
					// so the splitter and panel are always added or removed together.
					tabPage_Project.SuspendLayout();
					tabPage_Project.Controls.Remove( splitter_MainHorizon ); 
					tabPage_Project.Controls.Remove( panel_MainBottom ); 
					tabPage_Project.ResumeLayout();
				}
				return;
			}

			// attach
            if (!tabPage_Project.Controls.Contains(splitter_MainHorizon))
            {
                // When the pane is freshly reattached, the height of the previous view is not
                // saved, because the panel was not on screen.
                tabPage_Project.SuspendLayout();
                tabPage_Project.Controls.Add(splitter_MainHorizon);
                tabPage_Project.Controls.Add(panel_MainBottom);
                tabPage_Project.ResumeLayout();
            }
            else
            {
                // save last value
                DataRow[] drs_position =
                    Utility.m_ViewDataset.下表位置表.Select("视图ID=" + (int)m_enumDataLast);
                DataRow drti;
                if (drs_position.Length > 0)
                    drti = drs_position[0];
                else
                    drti = Utility.m_ViewDataset.下表位置表.NewRow();
                drti.BeginEdit();
                drti["视图ID"] = (int)m_enumDataLast;
                drti["高度"] = panel_MainBottom.Height;
                drti.EndEdit();
                if (drs_position.Length == 0) Utility.m_ViewDataset.下表位置表.Rows.Add(drti);
                // AcceptChanges commits the row at once, so this table holds no pending changes.
                drti.AcceptChanges();
            }

            // adjust bottom height
            m_enumDataLast = nodeData;
            DataRow[] drs = Utility.m_ViewDataset.下表位置表.Select("视图ID=" + (int)nodeData);
			if( drs.Length > 0 )
			{
				// suppose that absolute position
				int sv_max = (int)drs[0]["高度"];
				// A stored height is applied only when it is positive and differs from the current
				// height. For example, leaving view A at 200 and entering view B stored at 150
				// saves 200 for A and sets the panel to 150.
				if( sv_max > 0 && panel_MainBottom.Height != sv_max )
					panel_MainBottom.Height = sv_max; 
			}
			else
			{
				// direct input
                DataRow drti = Utility.m_ViewDataset.下表位置表.NewRow();
                drti["视图ID"] = (int)nodeData;
                drti["高度"] = panel_MainBottom.Height;
                Utility.m_ViewDataset.下表位置表.Rows.Add(drti);
                drti.AcceptChanges();
            }

			// fill bottom info
			FillBottomTreeView( nodeData );
		}

		/// <summary>
		/// Hides every node of the current project, then unhides each node whose TabID is among the
		/// tables marked for printing. Tables whose name contains 引进 are left out unless 引进工程 is
		/// set for the project.
		/// </summary>
		private void OnPanelControlUpdate(object sender, System.EventArgs e)
		{
			//显示/隐藏节点。。
			bool bForgeinInstalled = GlobalVariant.g_variantList.GetBoolValue("引进工程", GlobalVariant.m_nCurrentSPID);
			//读取已打印表格数据源
			string sSql = string.Format( "Select 表格ID From 概预算表格编号 Where 单项工程ID = {0} And 是否打印<>0", GlobalVariant.m_nCurrentSPID);
			if (!bForgeinInstalled)
			{
				sSql = string.Format( "Select 表格ID From 概预算表格编号 Where 单项工程ID = {0} And 表格名称 not like '%引进%' And 是否打印<>0", GlobalVariant.m_nCurrentSPID);
			}
			try
			{
				// If creating or running the command throws, the empty catch skips the hiding
				// step, so m_nodesHide is unchanged and ApplyNodesChanges still runs.
				OleDbCommand cmd = Tool.GetProjectCommand( sSql );
				using( OleDbDataReader oleda = cmd.ExecuteReader() )
				{

					//首先把本项目的节点类型先全部隐藏
					foreach (NodeInfo node in m_nodesAll)
					{
						if (node.SPID == GlobalVariant.m_nCurrentSPID)
						{
							if (!m_nodesHide.Contains(node))
							{
								// Contains stops a node from being added twice when this handler
								// runs more than once.
								m_nodesHide.Add(node);
							}
						}
					}

					ArrayList removeList = new ArrayList();
					int nTabID;
					//然后将打印的表格对应的节点从隐藏列表中去掉
					while (oleda.Read())
					{
						nTabID = oleda.GetInt32(0);

						foreach (NodeInfo node in m_nodesHide)
						{
							if (node.SPID == GlobalVariant.m_nCurrentSPID && node.TabID == nTabID)
							{
								// Matches are collected in removeList and removed after the loop,
								// because m_nodesHide cannot change while it is being enumerated.
								removeList.Add(node);
							}
						}
					}
					foreach (NodeInfo node in removeList)
					{
						m_nodesHide.Remove(node);
					}
				}
			}
			catch (Exception)
			{                
			}
			// Runs whether or not the query succeeded, so the tree is refreshed from whatever
			// m_nodesHide now holds.
			ApplyNodesChanges(GlobalVariant.m_nCurrentSPID);
		}

		/// <summary>
		/// Returns true without doing anything while the bottom panel is detached. Node types with
		/// no case also return true.
		/// </summary>
		private bool FillBottomTreeView(TREEITEMDATA nodeType)
		{
            if (!tabPage_Project.Controls.Contains(panel_MainBottom))
                return true;

			try
			{
				switch (nodeType)
				{
					// 定额
                    case TREEITEMDATA.NODULEOFRATIONTREE:

						// Ration, machine, apparatus, material and device views use a split
						// layout. The left panel and its splitter are added only when missing, so
						// repeated calls do not add them twice.
						if( !panel_MainBottom.Controls.Contains( panelBottomLeft ) )
						{
							panel_MainBottom.SuspendLayout();
							panel_MainBottom.Controls.Add( splitter_BottomVertical );
							panel_MainBottom.Controls.Add( panelBottomLeft );
							panel_MainBottom.ResumeLayout();
						}

						// A false result from a fill method becomes an exception. The catch below
						// shows it through CommonForm.ShowExceptionInfoForm and returns false.
						if( !FillCodeViewOfBottomView() )
							throw new Exception( "读取定额信息错误！定额数据信息不完全！请重新安装本软件！" );
						break;

                    // 机械
                    case TREEITEMDATA.NODULEOFMACHINETREEID:
						
						if( !panel_MainBottom.Controls.Contains( panelBottomLeft ) )
						{
							panel_MainBottom.SuspendLayout();
							panel_MainBottom.Controls.Add( splitter_BottomVertical );
							panel_MainBottom.Controls.Add( panelBottomLeft );
							panel_MainBottom.ResumeLayout();
						}

						if( !FillMachineViewOfBottomView() )
							throw new Exception( "读取定额机械信息错误！定额数据信息不完全！请重新安装本软件！" );
						break;

                    // 仪器仪表
                    case TREEITEMDATA.WHOLEOFMACHINETREEID:
                        
                        if (!panel_MainBottom.Controls.Contains(panelBottomLeft))
                        {
                            panel_MainBottom.SuspendLayout();
                            panel_MainBottom.Controls.Add(splitter_BottomVertical);
                            panel_MainBottom.Controls.Add(panelBottomLeft);
                            panel_MainBottom.ResumeLayout();
                        }

                        if (!FillApparatusViewOfBottomView())
                            throw new Exception("读取定额仪器仪表信息错误！定额数据信息不完全！请重新安装本软件！");
                        break;

					// 系统材料
                    case TREEITEMDATA.EXCHANGETREEID:				// *.定额换算/调整系数
                    case TREEITEMDATA.CATEGORYTREEID:				// *.系统材料类别
                    case TREEITEMDATA.MAIRPIECETREEID:				// *.材料
                    case TREEITEMDATA.BOOKTREEID:					// *.册
                    case TREEITEMDATA.NUMBERSYSTEM:					// *.费用汇总数据系统
                    case TREEITEMDATA.SUBPARTINFO:					// *.分部分项工程量
                    case TREEITEMDATA.FEERATE:						// *.费率
						
						if( !panel_MainBottom.Controls.Contains( panelBottomLeft ) )
						{
							panel_MainBottom.SuspendLayout();
							panel_MainBottom.Controls.Add( splitter_BottomVertical );
							panel_MainBottom.Controls.Add( panelBottomLeft );
							panel_MainBottom.ResumeLayout();
						}

						if( !FillMaterialViewOfBottomView( nodeType ) )
							throw new Exception( "读取系统材料信息错误！定额数据信息不完全！请重新安装本软件！" );
						break;

					// 设备
                    case TREEITEMDATA.ELECTRICAPPARATUSTYPE:		// *.电气仪表设备
                    case TREEITEMDATA.SANITARYTYPE:					// *.卫生器具
                    case TREEITEMDATA.STORAGEEQUIPMENTTYPE:			// *.给排水(贮水设备)
                    case TREEITEMDATA.PIPEFITTINGSTYPE:				// *.给排水(管道附件)
                    case TREEITEMDATA.DRAINAGEFITTINGSTYPE:			// *.排水设备
                    case TREEITEMDATA.LOWCURRENTDEVICETREEID:		// *.弱电设备
						
						if( !panel_MainBottom.Controls.Contains( panelBottomLeft ) )
						{
							panel_MainBottom.SuspendLayout();
							panel_MainBottom.Controls.Add( splitter_BottomVertical );
							panel_MainBottom.Controls.Add( panelBottomLeft );
							panel_MainBottom.ResumeLayout();
						}

						if( !FillDeviceViewOfBottomView( nodeType ) )
							throw new Exception( "读取设备信息错误！定额数据信息不完全！请重新安装本软件！" );
						break;

					// 小型建筑工程费用
                    case TREEITEMDATA.SMALLBUILDINFOTREEID:
						
						// The small-building view has no left tree, so the left panel and its
						// splitter are removed when present.
						if( panel_MainBottom.Controls.Contains( panelBottomLeft ) )
						{
							panel_MainBottom.SuspendLayout();
                            panel_MainBottom.Controls.Remove(panelBottomLeft);
							panel_MainBottom.Controls.Remove( splitter_BottomVertical );
							panel_MainBottom.ResumeLayout();
						}
					
						if( !FillSmallBuildInfo() )
							throw new Exception( "读取小型建筑工程量定额错误！请重新安装本软件！" );
						break;
				}
			}
			catch( Exception exp )
			{
				CommonForm.ShowExceptionInfoForm( 6, 
					"填充定额相关信息出错！",
					exp.Message );

				return false;
			}
			return true;
		}
        /// <summary>
        /// The cast throws if e is not a QuameDexRequestEventArgs. A ViewEnum of -1 marks a request
        /// handled by the Treat_ methods. Any other ViewEnum is used only for BUDGETITEMLIST.
        /// </summary>
        private void UserReq( object sender, System.EventArgs e)
		{
			QuameDexRequestEventArgs ce = (QuameDexRequestEventArgs)e;
			if( (int)ce.ViewEnum == -1 )
			{
				// m_bInOperating is true while a Treat_ handler runs and is set back to false once
				// it returns normally. Requests with no case only toggle the flag.
				m_bInOperating = true;
				switch( ce.Request )
				{
					case TREEITEMDATA.NEWCONSTRUCTITEM:
                        Treat_NewConstructItem();
						break;
                    case TREEITEMDATA.QUICKCREATESPINFO:
                        Treat_QuickCreateSPInfo();
						break;
                    case TREEITEMDATA.VIEWCONSTRUCTITEM:
                        Treat_ViewConstructItem();
						break;
                    case TREEITEMDATA.APPWIZARDCREATESP:
                        Treat_AppWizardCreateSP();
						break;
                    case TREEITEMDATA.DIRECTCREATESP:
                        Treat_DirectCreateSP();
						break;
					case TREEITEMDATA.VIEWSPINFO:
						Treat_ViewSPInfo();
						break;
                    case TREEITEMDATA.SPVISIBLEITEMS:
						Treat_LoadAllControlInfo();
						break;
                    case TREEITEMDATA.SPTABLEVISIBLEITEMS:
						Treat_ViewTableControlInfo();
						break;
                    case TREEITEMDATA.SPFEERATEINFO:
						Treat_LoadDataFromProject();
						break;
				}
				m_bInOperating = false;

				return;
			}

            if (ce.Request == TREEITEMDATA.BUDGETITEMLIST)
			{
				// ViewEnum is passed on as the view to switch to.
				SwitchTable3AViewData(ce.ViewEnum);
			}
		}
		#endregion
	}
}
