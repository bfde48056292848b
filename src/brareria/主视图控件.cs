/*
 * Hosts the main view: it loads quota-library data from an OleDb connection, builds the lower-left
 * chapter tree from it, and keeps the loaded tables in sorted-list caches. PreLoadLib reads the
 * XML settings files, restores the upper-left tree width and, for each row of the 库信息 table,
 * preloads the matching library or tree. UpdateLibID records which library is in use in that same
 * table. Dispose writes the table and the view settings back to the paths PreLoadLib built, so
 * PreLoadLib has to run before the control is disposed. The constructor sets the title, makes the
 * library grids read-only, hides two panel groups and installs an application-wide focus message
 * filter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using brareria.VelvaFen;
using brareria.ZennoTo;
using brareria.LantaNor;
namespace brareria
{
	public partial class 主视图控件 : 主视图控件基类
	{
		private const int WM_NEWUSER        = 1025 + 100;
		private System.Windows.Forms.Panel panel_MainWnd;
		private System.Windows.Forms.TabControl tabControl_Main;
		private GARLETORTabPage tabPage_Project;
		private System.Windows.Forms.Panel panel_MainUp;
		private System.Windows.Forms.Panel panel_UpRightView;
		private System.Windows.Forms.Splitter splitter_UpVertical;
		
		private System.Windows.Forms.Splitter splitter_MainHorizon;
		
		private System.Windows.Forms.Panel panel_MainBottom;
		private GARLETORClickableDataGrid dataGrid_BottomRightView;
		private System.Windows.Forms.Splitter splitter_BottomVertical;
		private System.Windows.Forms.TreeView treeView_BottomLeftView;
		private GARLETORTabPage tabPage_SysMain;
		private System.Windows.Forms.ImageList imageList_TabImage;
		private System.Windows.Forms.ImageList imageList_LeftUpTree;
		private System.Windows.Forms.ImageList imageList_LeftDownControl;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_Code;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_CodeNO;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_CodeName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_CodeUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_CodeJG;
		private GARLETORTextBoxColumn dataGridTextBoxColumnCodePG;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Price;
		private DataGridTableStyle dataGridTableStyle_Mahine;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineCodeNO;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineNo;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineType;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineNumber;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MachineRemark;
		private DataGridTableStyle dataGridTableStyle_SmallBuild;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_SmallBH;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_SmallName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_SmallUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_SmallPrice;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_SmallRemark;
		private DataGridTableStyle dataGridTableStyle_Device;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceGB;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceBB;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceGGXH;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DevicePrice;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_DeviceRemark;
		private DataGridTableStyle dataGridTableStyle_Material;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_GB;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_BB;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Name;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_GGXH;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Unit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_MPrice;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_Remark;
		private DataGridTableStyle dataGridTableStyle_YJMaterial;
		private DataGridTableStyle dataGridTableStyle_YJDEVICE;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMFName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMGGXH;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMPrice;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMBM;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJMRemark;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDBM;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDFName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDGGXH;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YIDPrice;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_YJDRemark;

		/// <summary>
		/// Subscriptions are only stored in the tab1IndexChangedHandler delegate field; adding or
		/// removing a handler here does nothing else.
		/// </summary>
		public event Tab1IndexChanged OnTab1IndexChanged {
			add {
				tab1IndexChangedHandler += value;
			}
			remove {
				tab1IndexChangedHandler -= value;
			}
		}
		private CLongDistGetFeeRatio m_ControlInfo;
		/// <summary>
		/// Starts null; nothing in this part of the class assigns it.
		/// </summary>
		private CfgMainCtrl sysCfgPage = null;
		/// <summary>
		/// Created in the constructor with its Tag set to TREEITEMDATA value 0.
		/// </summary>
		private brareria.VelvaFen.BaseDialogContainer baseDialogContainer;
		private int m_nOperateStage;
		/// <summary>
		/// Created in the constructor and shown at once in the upper-right area through
		/// SwitchUpRightPanel.
		/// </summary>
		private Panel_Dummy panelDummy;

		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_TrueMachine;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private TREEITEMDATA m_enumView3Table;
		/// <summary>
		/// Set by PreLoadLib. Dispose writes m_datasetLib to this path, so it must hold a file path
		/// by the time Dispose runs.
		/// </summary>
		private string m_strLibConfigFile;
		/// <summary>
		/// Set by PreLoadLib. Dispose writes Utility.m_ViewDataset to this path.
		/// </summary>
		private string m_strViewConfigFile;
		private System.Windows.Forms.TreeView treeView_LeftUpControl;
		private System.Windows.Forms.Panel panelUpLeft;
		private System.Windows.Forms.Panel panelBottomLeft;
		private System.Windows.Forms.ImageList imageList_ControlTab;
		private bool m_bFillBottomRightViewOperated;

		/// <summary>
		/// Inserts or updates the 库信息 row whose 库描述 equals strLibName. For example, UpdateLibID(7,
		/// "P", "材料库") overwrites 价格字段 and 库ID on the existing 材料库 row, or appends a new row if
		/// there is none. It does nothing while m_dtLib is still null, that is, before PreLoadLib
		/// has created or loaded the table.
		/// </summary>
		private void UpdateLibID(int nID, string strPrice, string strLibName)
		{
			if(m_dtLib == null)
				return;
			// Only the first matching row is updated; any further rows with the same description
			// stay as they are.
			DataRow[] rowsFind = m_dtLib.Select(string.Format("库描述='{0}'", strLibName), "", DataViewRowState.CurrentRows);
			DataRow curRow = null;
			if(rowsFind.Length > 0) {
				curRow = rowsFind[0];
			}
			else {
				curRow = m_dtLib.NewRow();
			}
			curRow["库描述"] = strLibName;
			curRow["价格字段"] = strPrice;
            curRow["库ID"] = nID;
			// A new row is added only after all three fields are set, so the table never holds a
			// partly filled row.
			if(rowsFind.Length == 0) 
				m_dtLib.Rows.Add(curRow);
		}

		/// <summary>
		/// Fills a CODETABLE table for one book using the SQL template from Tool.GetString(22) with
		/// the book ID. It opens the shared connection if it is not open, caches the table under
		/// nBookID (replacing any earlier entry) and makes its default view read-only, sorted by
		/// 定额编号.
		/// </summary>
		private DataTable LoadRationLib(int nBookID) {
			string strSql = string.Format(Tool.GetString(22), nBookID);
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			OleDbDataAdapter Data = Tool.GetRationDataAdapter(strSql);
			DataTable dtBook = new DataTable("CODETABLE");
			Data.Fill(dtBook);
			// The cached table and the returned one are the same object, so the view settings
			// below also apply to the cached entry.
			m_sortedRationTable[nBookID] = dtBook;
			DataView dv = dtBook.DefaultView;
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			dv.Sort="定额编号";
			return dtBook;
		}

		/// <summary>
		/// Works like LoadRationLib, but the template takes the price column name before the
		/// library ID. The default view is not sorted.
		/// </summary>
		private DataTable LoadMaterialLib(int nMaterialID, string strPrice) {
			string strSql = string.Format(Tool.GetString(23), strPrice, nMaterialID);
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			OleDbDataAdapter Data = Tool.GetRationDataAdapter(strSql);
			DataTable dtBook = new DataTable("MATERIAL");
			Data.Fill(dtBook);
			DataView dv = dtBook.DefaultView;
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			// The key combines ID and price column. For example, ID 5 with price field "X" gives
			// "5-X", so the same library loaded with another price column gets its own cache
			// entry.
			String strSortID = string.Format("{0}-{1}", nMaterialID, strPrice);
			m_sortedMaterialTable[strSortID] = dtBook;
			return dtBook;
		}

		/// <summary>
		/// Rebuilds treeView_BottomLeftView as book, chapter, section and subsection nodes for one
		/// quota library. Rows from the Tool.GetString(24) query act as an exclusion list: a
		/// chapter whose ID appears in its 章ID column is left out whole. A subsection whose ID
		/// appears in its 节ID column is left out, and a section whose own ID is listed is removed
		/// if it ends with no children. nBookID picks which book to select, and -1 means none. The
		/// built collections are returned through tncThis and cached per library ID.
		/// </summary>
		private TreeNode LoadRationTree(ref TreeNodeCollectionEx[] tncThis, int nCodeLibID, int nBookID) {
			TreeNode tnCurBK = null;
			try {
				// The handler is detached while nodes are cleared and reselected so that selection
				// logic does not run on a half-built tree. The finally block reattaches it on
				// every path.
				treeView_BottomLeftView.AfterSelect -= this.treeView_BottomLeftView_AfterSelect;
				DataTable dtJGG=new DataTable();
				if(Tool.ConnectionRation.State != ConnectionState.Open)
					Tool.OpenRationConnection();
				OleDbDataAdapter dataJGG=Tool.GetRationDataAdapter(string.Format(Tool.GetString(24), nCodeLibID));
				dataJGG.Fill(dtJGG);
				// Sorting the default view by 章ID is what lets DefaultView.Find below search
				// chapter IDs; jggFindView is the same data sorted by 节ID for section lookups.
				dtJGG.DefaultView.Sort="章ID";
				DataView jggFindView=new DataView(dtJGG,null,"节ID",DataViewRowState.CurrentRows);
				OleDbDataAdapter dataBook=Tool.GetRationDataAdapter(string.Format("Select ID,名称 From 定额手册名表 Where 定额库ID={0}",nCodeLibID));
				DataTable dtBook=new DataTable();
				dataBook.Fill(dtBook);
				DataRowCollection drcBook=dtBook.Rows;
				TreeNode tn;
				treeView_BottomLeftView.BeginUpdate();
				treeView_BottomLeftView.Nodes.Clear();
				foreach(DataRow dr in drcBook) {
					int nCurBookID = Convert.ToInt32(dr["ID"]);
					tn = AddTreeNodeToLBView(treeView_BottomLeftView.Nodes,new CodeType(CODETYPE.BOOK,nCurBookID),(string)dr["名称"]) as TreeNode;
					if(nBookID != -1 && nBookID == nCurBookID)
						tnCurBK = tn as TreeNode;
					OleDbDataAdapter dataChapter=Tool.GetRationDataAdapter(string.Format("Select ID,章序号,名称 From 定额手册章表 Where 手册ID={0} Order By 章序号",nCurBookID));
					DataTable dtChapter=new DataTable();
					dataChapter.Fill(dtChapter);
					DataRowCollection drcChapter=dtChapter.Rows;
					foreach(DataRow drChapter in drcChapter) {
						if(dtJGG.DefaultView.Find(drChapter["ID"]) == -1) {
							TreeNode tn1 = AddTreeNodeToLBView(tn.Nodes,new CodeType(CODETYPE.CHPT,(int)drChapter["ID"]),GetChapterString(CODETYPE.CHPT,(string)drChapter["名称"],(int)drChapter["章序号"])) as TreeNode;
							OleDbDataAdapter dataStage=Tool.GetRationDataAdapter(string.Format("Select ID,节序号,小节序号,节名称,小节名称 From 定额手册节表 Where 章ID = {0} Order by 节序号,小节序号",drChapter["ID"]));
							DataTable dtStage=new DataTable();
							dataStage.Fill(dtStage);
							DataRowCollection drcStage=dtStage.Rows;
							// i is fixed to the row count and j walks the rows. When a row has a
							// subsection number above 0, every row sharing its 节序号 becomes a child
							// of one section node, and j skips past them. Example rows
							// (1,0),(2,1),(2,2),(3,0): at j=1 both section-2 rows are added, j
							// becomes 2, then the loop's j++ moves to 3.
							for(int i=drcStage.Count,j=0;j<i;j++) {
								DataRow drStage=drcStage[j];
								// The section node takes its ID from the first row of the group,
								// so for a grouped section that ID is also one of the subsection
								// IDs tested above.
								TreeNode tn2 = AddTreeNodeToLBView(tn1.Nodes,new CodeType(CODETYPE.STAGE,(int)drStage["ID"]),GetChapterString(CODETYPE.STAGE,(string)drStage["节名称"],(int)drStage["节序号"])) as TreeNode;
								if((int)drStage["小节序号"]>0) {
									DataRow[] drs=dtStage.Select(string.Format("节序号={0}",drStage["节序号"]),"小节序号");
									foreach(DataRow drsChild in drs) {
										if(jggFindView.Find(drsChild["ID"]) == -1) {
											AddTreeNodeToLBView(tn2.Nodes,new CodeType(CODETYPE.STAGESUB,(int)drsChild["ID"]),GetChapterString(CODETYPE.STAGESUB,(string)drsChild["小节名称"],(int)drsChild["小节序号"]));
										}
									}
									j+=drs.Length-1;
								}
								// A section left with no children is dropped only when its own ID
								// is in the exclusion list. This also drops a grouped section
								// whose subsections were all excluded.
								if(tn2.Nodes.Count == 0) {
									if(jggFindView.Find(drStage["ID"]) != -1) {
										tn2.Parent.Nodes.Remove(tn2);
									}
								}
							}
						}
					}
				}
				// Books with children are moved ahead of childless ones, and each group keeps its
				// query order.
				TreeNodeCollection tncRoot = treeView_BottomLeftView.Nodes;
				if(tncRoot.Count > 0) {
					ArrayList alLeaf = new ArrayList();
					ArrayList alBranch = new ArrayList();
					foreach(TreeNode tnRoot in tncRoot) {
						if(tnRoot.Nodes.Count == 0)
							alLeaf.Add(tnRoot);
						else
							alBranch.Add(tnRoot);
					}
					tncRoot.Clear();
					for(int k=0;k<alBranch.Count;k++)
						tncRoot.Add(alBranch[k] as TreeNode);
					for(int k=0;k<alLeaf.Count;k++)
						tncRoot.Add(alLeaf[k] as TreeNode);
					// The requested book is selected if it was found; otherwise the first root
					// node is. The handler is still detached, so this selection does not fire it.
					treeView_BottomLeftView.SelectedNode = (tnCurBK == null) ? tncRoot[0] : tnCurBK;
				}
				else {
					// With no books, tnCurBK is necessarily null here, so the selection is
					// cleared.
					treeView_BottomLeftView.SelectedNode = tnCurBK;
				}
				treeView_BottomLeftView.EndUpdate();
				// Element 0 wraps the tree's live node collection and element 1 starts empty. Both
				// record the requested book as selected when it was found.
				tncThis = new TreeNodeCollectionEx[2];
				tncThis[0] = new TreeNodeCollectionEx(treeView_BottomLeftView.Nodes);
				tncThis[1] = new TreeNodeCollectionEx();
				if(tnCurBK != null ) {
					tncThis[0].m_tnSelected = tnCurBK;
					tncThis[1].m_tnSelected = tnCurBK;
				}
				m_sortedRationTreeArray[nCodeLibID] = tncThis;

			} catch(System.Exception e) {
				treeView_BottomLeftView.EndUpdate();
				MessageBox.Show(e.Message);
			} finally {
				treeView_BottomLeftView.AfterSelect += this.treeView_BottomLeftView_AfterSelect;
			}
			// Returns the requested book's node, or null when nBookID was -1 or did not match any
			// book.
			return tnCurBK;
		}

		/// <summary>
		/// Ration tables are cached by book ID, material tables by the "ID-price" string and tree
		/// arrays by library ID. Each SortedList keeps a single key type, because a non-generic
		/// SortedList has to compare every key it holds with the others.
		/// </summary>
		private SortedList m_sortedRationTable = new SortedList();
		private SortedList m_sortedDeviceTable = new SortedList();
		private SortedList m_sortedMachineTable = new SortedList();
		private SortedList m_sortedMaterialTable = new SortedList();
		private SortedList m_sortedTrueMachineTable = new SortedList();
		private DataTable m_dtSmallbuild = null;
		private DataTable m_dtWorkInDevice = null;
		private DataTable m_dtWorkInMaterial = null;
		SortedList m_sortedRationTreeArray = new SortedList();
		TreeNodeCollectionEx m_deviceTreeNodeCollection = null;
		TreeNodeCollectionEx m_materialTreeNodeCollection = null;
		public TreeNode m_curSelectedNode = null;
		private TreeNode m_directCreateSPNode = null;
		/// <summary>
		/// Reads the saved width for view nIID from 下表位置表, where the 高度 column holds the width.
		/// Only a positive value is applied, so a missing row or a 0 keeps the designer width.
		/// </summary>
		private void InitialTreeWidth(TreeView tv,int nIID) {
			DataRow[] drFindTmp = ((DataTable)Utility.m_ViewDataset.下表位置表).Select("视图ID=" + nIID);
			if(drFindTmp.Length > 0) {
				int nHeight = (int)drFindTmp[0]["高度"];
				if(nHeight > 0) {
					if(tv.Width != nHeight)
						tv.Width = nHeight;
				}
			}
		}

		/// <summary>
		/// Inserts or updates the 下表位置表 row for nIID with the current width. AcceptChanges marks
		/// the row unchanged, so no pending edit remains in the view dataset.
		/// </summary>
		private void SaveTreeWidth(TreeView tv, int nIID) {
			DataRow[] drFindTmp = ((DataTable)Utility.m_ViewDataset.下表位置表).Select("视图ID=" + nIID);
			DataRow drTmp;
			if(drFindTmp.Length > 0) {
				drTmp = drFindTmp[0];
			}
			else {
				drTmp = ((DataTable)Utility.m_ViewDataset.下表位置表).NewRow();
			}
			drTmp.BeginEdit();
			drTmp["视图ID"] = nIID;
			drTmp["高度"] = tv.Width;
			drTmp.EndEdit();
			if(drFindTmp.Length == 0)
				((DataTable)Utility.m_ViewDataset.下表位置表).Rows.Add(drTmp);
			drTmp.AcceptChanges();
		}

		private ArrayList m_nodesAll = new ArrayList();		// 用于存储节点
		private ArrayList m_nodesHide = new ArrayList();		// 用于存储节点

		#region 辅助函数
		private TreeNode m_nodeOfLeftBottom = null;
		private TreeNode m_nodeCurrentItem = null;
		private bool m_bInOperating = false;

		/// <summary>
		/// Each settings file is read in its own try block, so a missing or unreadable file does
		/// not stop the others. Any failure while loading tables is dropped by the outer catch,
		/// which can leave m_dtLib null.
		/// </summary>
		private void PreLoadLib() {
			try {
				#region 装载配置
				m_strLibConfigFile = Utility.SoftPath + @"\";
				String strLibConfigFileTemplate = m_strLibConfigFile + "CJX特殊配置.XML";
				String strLibConfigFileTemplateTemplate = m_strLibConfigFile + "CJX特殊配置模板.XML";
				m_strViewConfigFile = m_strLibConfigFile + "CJX视图设置.XML";
				m_strLibConfigFile = m_strLibConfigFile + "CJX设置.XML";
				try {
					if(System.IO.File.Exists(m_strLibConfigFile))
						m_datasetLib.ReadXml(m_strLibConfigFile);
				}
				catch {}
				try {
					bool bLoad = false;
					// If the special settings file is missing, it is first created by copying its
					// template. The check below therefore loads it when it existed already or the
					// copy worked.
					if(!System.IO.File.Exists(strLibConfigFileTemplate)) {
						if(System.IO.File.Exists(strLibConfigFileTemplateTemplate)) {
							System.IO.File.Copy(strLibConfigFileTemplateTemplate, strLibConfigFileTemplate, true);
						}
					}
					else {
						bLoad = true;
					}
					if((bLoad != false) ||
						(System.IO.File.Exists(strLibConfigFileTemplate) == true)) {
						Utility.m_str配置信息文件 = strLibConfigFileTemplate;
						Utility.m_dataset配置.ReadXml(strLibConfigFileTemplate);
					}
					// The library upgrade runs only when GlobalVariant.m_bSQLServerVersion is
					// false, with the splash form showing progress.
					if(GlobalVariant.m_bSQLServerVersion == false) {
						brareria.VelvaFen.SplashFormBase.Msg = "自动升级定额库...";
						brareria.VelvaFen.UpgradeLibForm.Upgrade(brareria.VelvaFen.SplashFormBase.CurSplashForm);
						brareria.VelvaFen.SplashFormBase.SetEndMsg();
					}
				}
				catch {}
				try {
					if(System.IO.File.Exists(m_strViewConfigFile))
						Utility.m_ViewDataset.ReadXml(m_strViewConfigFile);
				}
				catch {}
				// -2000 is the view ID that this method and Dispose both use to store the
				// upper-left tree width.
				InitialTreeWidth(treeView_LeftUpControl, -2000);
				#endregion
				#region 装载表格
				if(m_datasetLib.Tables.Contains("库信息")) {
					m_dtLib = m_datasetLib.Tables["库信息"];
					bool bLoadMaterialLib = false;
					// Every 定额库 row is preloaded, but only the first 材料库 row is.
					foreach(DataRow dr in m_dtLib.Rows) {
						if(dr["库描述"].Equals("定额库")) {
							brareria.VelvaFen.SplashFormBase.Msg = "预加载定额库...";
							LoadRationLib (Convert.ToInt32(dr["库ID"]));
							brareria.VelvaFen.SplashFormBase.SetEndMsg();
						}
						else if(dr["库描述"].Equals("材料库")) {
							if(bLoadMaterialLib == false) {
								bLoadMaterialLib = true;
								brareria.VelvaFen.SplashFormBase.Msg = "预加载材料库...";
								LoadMaterialLib(Convert.ToInt32(dr["库ID"]), (string)dr["价格字段"]);
								brareria.VelvaFen.SplashFormBase.SetEndMsg();
							}
						}
						else if(dr["库描述"].Equals("定额库树")) {
							brareria.VelvaFen.SplashFormBase.Msg = "预加载定额章节信息...";
							int nBookSel = -1;
							// The tree's preferred book is the 库ID of the last 定额库 row, because
							// this loop keeps overwriting nBookSel; it stays -1 when there is
							// none.
							foreach(DataRow drFind in m_dtLib.Rows) {
								if(drFind["库描述"].Equals("定额库"))
									nBookSel = Convert.ToInt32(drFind["库ID"]);
							}
							TreeNodeCollectionEx[] tnce = null;
							LoadRationTree(ref tnce,Convert.ToInt32(dr["库ID"]), nBookSel);
							brareria.VelvaFen.SplashFormBase.SetEndMsg();
						}
					}
				}
				else {
					// With no saved table, an empty one is created with the three columns that
					// UpdateLibID writes. It is added to m_datasetLib so that Dispose saves it.
					m_dtLib = new DataTable("库信息");
					m_dtLib.Columns.Add("库描述", typeof(string));
					m_dtLib.Columns.Add("价格字段", typeof(string));
					m_dtLib.Columns.Add("库ID", typeof(int));
					m_datasetLib.Tables.Add(m_dtLib);
				}
				#endregion
			}
			catch {}
		}

		private System.Windows.Forms.ContextMenu contextMenu_LeftControl;

		public DataSet m_datasetLib = new DataSet();
		/// <summary>
		/// Points into m_datasetLib, so rows changed through it are written out when Dispose saves
		/// that dataset.
		/// </summary>
		private DataTable m_dtLib = null;
		public ContainerStatusBarPanel statusBar_MainFrame;

		private TREEITEMDATA m_enumDataLast = TREEITEMDATA.BASETAG;
		private bool m_bNeedSelectBottomRightGridCtrl = true;
		private System.Windows.Forms.MenuItem menuItem1;
		public GARLETORProgressBar statusBar_ReadyPanel;

		private DataTable m_dtFilter = null;
		#endregion
		#region 右上方面板

		#endregion
		#region 主事件处理回调函数
		private 主视图控件.Tab1IndexChanged tab1IndexChangedHandler;
		#endregion

		/// <summary>
		/// The title comes from GlobalVariant and Tool flags. When m_bStandardGYS is set,
		/// HasApparatus is checked before HasVerTable, and otherwise the OEM name is used. When it
		/// is not set, a fixed title is used.
		/// </summary>
		public 主视图控件()
		{
			InitializeComponent();
			if(GlobalVariant.m_bStandardGYS == true) {
				if(Tool.HasApparatus == true) {
					GlobalVariant.TitleString = "成捷迅广电工程概预算2008";
				}
				else if(Tool.HasVerTable == true) {
					GlobalVariant.TitleString = "成捷迅通信工程北京版概预算2008";
				}
				else {
					GlobalVariant.TitleString = Utility.OEM.SoftName;
				}
			}
			else {
				GlobalVariant.TitleString = "成捷迅通信工程长线大修概预算2003";
			}
			m_bInOperating = false;
			// This restores the split position that MainHorizonMoved last stored globally.
			splitter_MainHorizon.SplitPosition = GlobalVariant.g_nSplitterPosition;

			// Each column registered here gets SetEnableValues, which disables every cell, so
			// these library grids are read-only. dataGridTextBoxColumn_CodeName is registered
			// twice (here and below), so its handler runs twice, with the same result.
			SetIndexOfColumn(dataGridTextBoxColumn_CodeNO, true);
			SetIndexOfColumn(dataGridTextBoxColumn_CodeName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_CodeUnit, true);
			SetIndexOfColumn(dataGridTextBoxColumn_CodeJG, true);
			SetIndexOfColumn(dataGridTextBoxColumnCodePG, true);

			SetIndexOfColumn(dataGridTextBoxColumn_MachineCodeNO, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineNo, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineType, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineUnit, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineNumber, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MachineRemark, true);

			SetIndexOfColumn(this.dataGridTextBoxColumn_CodeName, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_SmallBH, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_SmallName, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_SmallUnit, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_SmallPrice, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_SmallRemark, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_Price, true);

			SetIndexOfColumn(dataGridTextBoxColumn_DeviceGB, true);
			SetIndexOfColumn(dataGridTextBoxColumn_DeviceBB, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_DeviceName, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_DeviceGGXH, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_DeviceUnit, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_DevicePrice, true);
			SetIndexOfColumn(this.dataGridTextBoxColumn_DeviceRemark, true);

			SetIndexOfColumn(dataGridTextBoxColumn_GB, true);
			SetIndexOfColumn(dataGridTextBoxColumn_BB, true);
			SetIndexOfColumn(dataGridTextBoxColumn_Name, true);
			SetIndexOfColumn(dataGridTextBoxColumn_GGXH, true);
			SetIndexOfColumn(dataGridTextBoxColumn_Unit, true);
			SetIndexOfColumn(dataGridTextBoxColumn_MPrice, true);
			SetIndexOfColumn(dataGridTextBoxColumn_Remark, true);

			SetIndexOfColumn(dataGridTextBoxColumn_YJMName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMFName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMGGXH, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMUnit, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMPrice, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMBM, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJMRemark, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDBM, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDFName, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDGGXH, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDUnit, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YIDPrice, true);
			SetIndexOfColumn(dataGridTextBoxColumn_YJDRemark, true);
			// The upper-left panel with its splitter, and the bottom panel with its splitter, are
			// taken out of the layout. The fields still refer to them, so they can be added back
			// later.
			panel_MainUp.SuspendLayout();
			panel_MainUp.Controls.Remove(panelUpLeft);
			panel_MainUp.Controls.Remove(splitter_UpVertical);
			panel_MainUp.ResumeLayout();
			tabPage_Project.SuspendLayout();
			tabPage_Project.Controls.Remove(panel_MainBottom);
			tabPage_Project.Controls.Remove(splitter_MainHorizon);
			tabPage_Project.ResumeLayout();
			m_nOperateStage = 0;
			// This assumes the designer created at least two root nodes in treeView_LeftUpControl.
			// Node 1 is also kept as m_directCreateSPNode.
			treeView_LeftUpControl.Nodes[0].Tag = new TreeNodeInfo((TREEITEMDATA)0, -1);
			treeView_LeftUpControl.Nodes[1].Tag = new TreeNodeInfo(TREEITEMDATA.XIANGMU, -1);

			panelDummy = new Panel_Dummy();
			SwitchUpRightPanel(panelDummy, BorderStyle.None);
			baseDialogContainer = new brareria.VelvaFen.BaseDialogContainer();
			baseDialogContainer.Tag = (TREEITEMDATA)0;
			// The filter is registered application-wide, so focus changes anywhere in the process
			// reach MainFocusChangedHandler.
			GARLETORMessageFilter cjxmessagefilter = new GARLETORMessageFilter();
			cjxmessagefilter.FocusChangerHandler += new GARLETORMessageFilter.GARLETORControlFocusChangedHandler(MainFocusChangedHandler);
			
			System.Windows.Forms.Application.AddMessageFilter(cjxmessagefilter);
			splitter_MainHorizon.SplitterMoved += new SplitterEventHandler(MainHorizonMoved);
			m_directCreateSPNode = treeView_LeftUpControl.Nodes[1];
		}

		/// <summary>
		/// Stores the new split position globally, so a main view created later starts with the
		/// same layout.
		/// </summary>
		private void MainHorizonMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
			Splitter spThis = sender as Splitter;
			GlobalVariant.g_nSplitterPosition = spThis.SplitPosition;
		}
		
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Only true attaches the disabling handler; false leaves the column unchanged.
		/// </summary>
		private void SetIndexOfColumn(GARLETORTextBoxColumn column, bool bApplyAll) {
			if(bApplyAll == true) {
				column.CheckCellEnabled += new EnableCellEventHandler(SetEnableValues);
			}
		}

		private void SetEnableValues(object sender, DataGridEnableEventArgs e) {
			e.EnableValue = false;
		}
	
		/// <summary>
		/// Order matters here: the tree width is written into the view dataset before that dataset
		/// is saved. Both XML files are written only when disposing is true, before the components
		/// are released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				SaveTreeWidth(treeView_LeftUpControl, -2000);

				m_datasetLib.WriteXml(m_strLibConfigFile);
				Utility.m_ViewDataset.WriteXml(m_strViewConfigFile);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
