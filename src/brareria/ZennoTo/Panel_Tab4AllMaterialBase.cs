/*
 * Shows one project's material-quantity rows for a single TREEITEMDATA type in a DevExpress grid,
 * lets the user edit, section, copy, extract and reprice them, and writes them back to the project
 * database. The constructor fixes the type, PreInitial trims the grid to that type's columns and
 * picks the quantity, price and section columns, and Initial then loads 材料数量表 and 单项工程材料分段表 into
 * m_dataset and sets column defaults. PreInitial must run first because Initial reads m_nTypeID
 * and m_colSection. Cell edits recompute 实际总数量 and the 合价 fields through Calculate所有的合价.
 * UpdateDatabase saves sections, syncs 材料数量初始表, saves materials and regenerates the summary tables
 * inside one transaction, and the static m_dtDefaultMaterialSource and m_dtAllMaterialTable are
 * shared by every instance.
 */
namespace brareria.ZennoTo
{
	using System.Collections;
	using System;
	using System.Drawing;
	using System.Collections.Specialized;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using LANBERIO;
	using brareria.VelvaFen;
	using brareria.RenveZa;
	using brareria.LantaNor;
	using NorvaNia;
	using System.ComponentModel;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

	public partial class Panel_Tab4AllMaterialBase : panelBaseControl
	{
		/// <summary>
		/// Text shown by repositoryItemTextEdit材料主类_FormatEditValue when a 材料主类 ID is not found;
		/// gridView_Material_CustomDrawCell compares display text against it to draw those cells in
		/// bold.
		/// </summary>
		private const string m_str未知类名 = "未知类";
		/// <summary>
		/// Static, so every panel reads the same 材料主类ID to 材料来源ID mapping. Each non-回收 constructor
		/// disposes the previous table and reloads it for the current project.
		/// </summary>
		internal static DataTable m_dtDefaultMaterialSource = null;
		/// <summary>
		/// OnChangeMaterialNumber looks typed material numbers up in this table by 部标编码, and
		/// returns at once while it is null.
		/// </summary>
		public static DataTable m_dtAllMaterialTable = null;
		/// <summary>
		/// False until the first Initial completes. The first call sets column defaults, styles and
		/// the 去向 items; later calls only clear and reload the two tables.
		/// </summary>
		private bool m_bInitialed = false;
		private System.Windows.Forms.Button buttonSetMetrialType;
		private System.Windows.Forms.Button button_RefreshPrice;
		private System.Windows.Forms.Button button_Price;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Piece;
		private System.Windows.Forms.Button button_SetPiece;
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_Del;
		private DevExpress.XtraGrid.GridControl gridControl_Material;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GridView gridView_Material = null;
		/// <summary>
		/// Chosen in the constructor; decides which columns survive PreInitial, which SQL Initial
		/// runs, which fields are synced on save and which summary tables are regenerated.
		/// </summary>
		internal TREEITEMDATA m_treetype;
		/// <summary>
		/// Prefix of this source's quantity column, used by Initial to build "{prefix}数量&gt;0".
		/// Only the four source types set it, and only their branch of Initial reads it.
		/// </summary>
		private string m_strHeader = "";
		private GridColumn col材料编号;
		private GridColumn col段ID;
		private GridColumn col材料名称;
		private GridColumn col规格型号;
		private GridColumn col单位;
		private GridColumn col总数量;
		private GridColumn col单价;
		private GridColumn col合价;
		private GridColumn col标志;
		private GridColumn col备注;
		private GridColumn col材料来源ID;
		private GridColumn col实际总数量;
		/// <summary>
		/// Column of 材料数量表 holding this panel's section ID. It receives the combo's default, is the
		/// child column of the save-time relation and is the target of copy/move. 利旧 leaves it
		/// null; that panel's section combo and section button are hidden.
		/// </summary>
		private DataColumn m_colSection=null;
		private GridColumn col利库段ID;
		private GridColumn col利库数量;
		private GridColumn col利旧数量;
		private GridColumn col利库单价;
		private GridColumn col利库合价;
		private GridColumn col局供数量;
		private GridColumn col局供单价;
		private GridColumn col局供合价;
		private GridColumn col局供段ID;
		private GridColumn col自筹数量;
		private GridColumn col自筹单价;
		private GridColumn col自筹合价;
		private GridColumn col自筹段ID;
		private RepositoryItemCalcEdit repositoryItemCalcEdit1;
		private RepositoryItemComboBox repositoryItemComboBox段;
		private RepositoryItemComboBox repositoryItemComboBox去向;
		/// <summary>
		/// Quantity column the grid focuses after AddDataToTable so the user can type the amount
		/// straight away.
		/// </summary>
		private GridColumn m_col数量 = null;
		private GridColumn col计算数量;
		/// <summary>
		/// The 主要材料 value this panel loads, stamps on new rows and uses to filter its sections; it
		/// also keys the saved grid layout. PreInitial sets 0 to 6, and values of 3 and up mark the
		/// four source panels.
		/// </summary>
		private int m_nTypeID;
		/// <summary>
		/// Set only for the four source types, matching the 表格ID range 24 to 27 read in the
		/// constructor; -1 otherwise.
		/// </summary>
		internal int m_nPrintID = -1;
		/// <summary>
		/// Last visible position of the section column, kept so EnableComboxSection can show the
		/// column again where it was after hiding it.
		/// </summary>
		private int m_nSectionVisibleIndex=0;
		/// <summary>
		/// Holds 材料数量表 and 单项工程材料分段表 for this panel; disposed together with the grid in Dispose.
		/// </summary>
		private Tab4ZCDataset m_dataset;
		public delegate void LibPriceChanged(object sender, LibPriceChangedEventArgs e);
		/// <summary>
		/// Raised by button_Price_Click after prices were saved. The add and remove accessors lock
		/// on the panel so subscribing from several threads does not lose handlers.
		/// </summary>
		LibPriceChanged m_libPriceChanged;
		public event LibPriceChanged OnMaterialLibPriceChanged {
			add{lock(this){m_libPriceChanged+=value;}}
			remove{lock(this){m_libPriceChanged-=value;}}
		}
		public delegate void IdentityIndexChanged(object sender, GARLETORIdentityChangedArgs e);
		/// <summary>
		/// Raised from gridView_Material_FocusedRowChanged with the focused row's 材料编号, unless
		/// checkBoxLock is checked.
		/// </summary>
		IdentityIndexChanged m_identityIndexChanged;
		public event IdentityIndexChanged OnIdentityIndexChanged {
			add{lock(this){m_identityIndexChanged+=value;}}
			remove{lock(this){m_identityIndexChanged-=value;}}
		}
		/// <summary>
		/// Raised by buttonSetMetrialType_Click with the focused DataRow passed as sender, not the
		/// panel.
		/// </summary>
		EventHandler m_changeMeterialType;
		public event EventHandler OnChangeMeterialType {
			add{lock(this){m_changeMeterialType+=value;}}
			remove{lock(this){m_changeMeterialType-=value;}}
		}
		private RepositoryItemTextEdit repositoryItemTextEdit编号;
		/// <summary>
		/// While checked, focus changes raise no identity events. Bulk operations (extraction,
		/// save, delete) check it temporarily and restore the user's state afterwards.
		/// </summary>
		private CheckBox checkBoxLock;
		private Button button_CopyMove;
		private GridColumn col材料主类;
		private RepositoryItemTextEdit repositoryItemTextEdit材料主类;
		/// <summary>
		/// Price column belonging to this panel's type; the F04 format and the price-adjust context
		/// menu both act on it.
		/// </summary>
		private GridColumn m_col当前单价 = null;
		private ImageList imageList1;

		public Panel_Tab4AllMaterialBase(TREEITEMDATA treetype)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The type is also stored in Tag so code holding only the control can tell which table
			// it shows.
			m_treetype=treetype;
			this.Tag=m_treetype;
			// Only the four source types get a print ID; 设计定, 其他材料 and 回收 keep -1.
			switch(m_treetype)
			{
			case TREEITEMDATA.利旧:
				m_nPrintID=24;
				break;
			case TREEITEMDATA.利库:
				m_nPrintID=25;
				break;
			case TREEITEMDATA.局供:
				m_nPrintID=26;
				break;
			case TREEITEMDATA.自筹:
				m_nPrintID=27;
				break;
			}
			// PreInitial removes columns and sets m_nTypeID and m_colSection, which the column
			// removal below and Initial both depend on.
			PreInitial();

			if ( m_treetype == TREEITEMDATA.设计定 )
			{
				DataTable dtTemp = new DataTable();
				// Reads the print flag of the four source tables for the current project; a source
				// that is not printed loses its quantity column on the 设计定 panel.
				new OleDbDataAdapter("Select 表格ID,是否打印 From 概预算表格编号 Where 表格ID>=24 And 表格ID<=27 And 单项工程ID = " + GlobalVariant.m_nCurrentSPID, Tool.ConnectionProject).Fill(dtTemp);
				int nVisibleCount = 0;
				foreach(DataRow drTemp in dtTemp.Rows)
				{
					bool bVisible = Convert.ToBoolean(drTemp["是否打印"]);
					if(bVisible) 
					{
						++nVisibleCount;
						continue;
					}
					// Example: 表格ID 26 gives 利旧 + 2, so RemoveField drops the 局供 quantity column.
					int nTypeID = Convert.ToInt32(drTemp["表格ID"]);
					// 表格ID 24..27 map in order onto the four TREEITEMDATA values starting at 利旧.
					// This relies on those enum members being consecutive.
					TREEITEMDATA treeItemData = (TREEITEMDATA)((int)TREEITEMDATA.利旧 + (nTypeID-24));
					RemoveField(treeItemData);
				}
				// When none of the four source tables is printed, the remaining-quantity column is
				// dropped as well.
				if(nVisibleCount==0) 
				{
					Remove实际总数量();
				}
			}
			// The default-source table is static and shared by all panels. Each non-回收 panel
			// reloads it for the current project.
			if ( m_treetype != TREEITEMDATA.回收 )
			{
				// The previous instance's rows are cleared and the table disposed before the
				// reference is replaced, so all panels see the newest project's mapping.
				if(m_dtDefaultMaterialSource!=null) 
				{
					m_dtDefaultMaterialSource.Clear();
					m_dtDefaultMaterialSource.Dispose();
				}
				//载入材料默认材料来源数据
				m_dtDefaultMaterialSource = new DataTable();
				// Rows map 材料主类ID to 材料来源ID for the current project; GetMaterialSourceID reads
				// them when a material number is replaced.
				Tool.GetProjectDataAdapter("Select * From 定额材料缺省来源表 Where 单项工程ID=" + GlobalVariant.m_nCurrentSPID).Fill(m_dtDefaultMaterialSource);
			}
			// Initial loads data and needs the column set PreInitial left behind.
			Initial();
			Utility.CurrentHelp = "5-4-1";
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The focus handler is detached first so disposing the view cannot raise identity
				// events into a panel being torn down.
				this.gridView_Material.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);
				// Layout is saved under the same key PreInitial restores from, before the view is
				// disposed.
				Tab3ARationTabPage.SaveGridViewLayoutToXml(this.gridView_Material, string.Format("表四甲材料{0}", m_nTypeID));
				this.gridView_Material.Dispose();
				this.gridControl_Material.Dispose();
				m_dataset.Dispose();
				this.comboBox_Piece.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 初始化

		/// <summary>
		/// Fills the grid's section editor with section IDs ordered by ID;
		/// repositoryItemComboBox段_FormatEditValue turns each ID back into its 描述 for display. Does
		/// nothing when the section combo is hidden.
		/// </summary>
		private void Fill段组合框()
		{
			if(this.comboBox_Piece.Visible)
			{
				repositoryItemComboBox段.Items.BeginUpdate();
				repositoryItemComboBox段.Items.Clear();
				DataView dvTemp=new DataView(m_dataset.单项工程材料分段表,"","ID",DataViewRowState.CurrentRows);
				foreach(DataRowView drTemp in dvTemp)
				{
					repositoryItemComboBox段.Items.Add(drTemp["ID"]);
				}
				repositoryItemComboBox段.Items.EndUpdate();
			}
		}

		/// <summary>
		/// Enables the section combo only when there is more than one section and 表四材料表忽略优惠 is off,
		/// and shows or hides the section grid column to match. Example: one section gives a
		/// disabled combo and a hidden column.
		/// </summary>
		private void EnableComboxSection()
		{
			if(this.comboBox_Piece.Visible)
			{
				this.comboBox_Piece.Enabled = (this.comboBox_Piece.Items.Count>1) && !Utility.表四材料表忽略优惠;
				foreach(GridColumn gc in gridView_Material.Columns)
				{
					// Columns are matched by field name because m_colSection is a DataColumn, not
					// a GridColumn.
					if(gc.FieldName==m_colSection.ColumnName)
					{
						if(gc.VisibleIndex>=0)
						{
							m_nSectionVisibleIndex = gc.VisibleIndex;
						}
						// When sections cannot be chosen the section column is hidden. If it is
						// grouped, it stays grouped and hidden instead of being shown.
						int nNewIndex = this.comboBox_Piece.Enabled ? m_nSectionVisibleIndex : -1;
						// Trace: combo enabled and column grouped gives index -1, so it stays
						// grouped and hidden; combo disabled and grouped removes the grouping and
						// hides it.
						if(gc.GroupIndex>=0)
						{
							if(nNewIndex==-1)
							{
								gc.GroupIndex=-1;
							}
							else
							{
								nNewIndex=-1;
							}
						}
						gc.VisibleIndex = nNewIndex;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Trims the grid to the columns of m_treetype and records which columns hold this type's
		/// quantity, price and section. Price format, read-only state and the saved layout are
		/// applied last, after the column set is final.
		/// </summary>
		internal void PreInitial()
		{	
			// 初始自动增长
			// 负向自动增长：被自动产生的值小于指定的自动增长种子，而不是大于增长的种子。
			m_dataset.材料数量表.IDColumn.AutoIncrementStep=-1;
			m_dataset.单项工程材料分段表.IDColumn.AutoIncrementStep=-1;
			
			GridColumnCollection _gridColumns = this.gridView_Material.Columns;
			switch(m_treetype)
			{
			// The design panel keeps 总数量, 实际总数量 and all four source quantities, but none of the
			// source prices, sums or sections.
			case TREEITEMDATA.设计定:
				this.button_RefreshPrice.Enabled=this.button_Price.Enabled=true;
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col计算数量);
				m_col数量 = col总数量;
				m_col当前单价 = col单价;
				m_colSection=m_dataset.材料数量表.段IDColumn;
				m_nTypeID=1;
				break;
			// Other materials have no source split or 总数量; 计算数量 is the only quantity and the
			// footer is hidden.
			case TREEITEMDATA.其他材料:
				m_nTypeID=0;
				this.col材料名称.Width+=30;
				this.col规格型号.Width+=10;
				_gridColumns.Remove(this.col利旧数量);
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col利库数量);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col局供数量);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col自筹数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col材料来源ID);
				_gridColumns.Remove(this.col标志);
				m_col数量 = this.col计算数量;
				m_col当前单价 = this.col单价;
				this.m_colSection = this.m_dataset.材料数量表.段IDColumn;
				this.gridView_Material.OptionsView.ShowFooter=false;
				this.buttonSetMetrialType.Visible=false;
				break;
			// Recycled materials keep only 计算数量. The section button is relabelled as extraction
			// and moved, and a new button for replacing design materials takes the hidden refresh
			// button's place.
			case TREEITEMDATA.回收:
				m_nTypeID=2;
				this.col材料名称.Width+=30;
				this.col规格型号.Width+=10;
				_gridColumns.Remove(this.col单价);
				_gridColumns.Remove(this.col合价);
				_gridColumns.Remove(this.col利旧数量);
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col利库数量);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col局供数量);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col自筹数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col段ID);
				_gridColumns.Remove(this.col材料来源ID);
				_gridColumns.Remove(this.col标志);
				m_col数量 = this.col计算数量;
				m_col当前单价 = this.col单价;
				this.m_colSection = this.m_dataset.材料数量表.段IDColumn;

				buttonSetMetrialType.Visible=false;
				button_CopyMove.Visible=comboBox_Piece.Visible=false;
				this.Controls.Remove(this.label1);
				button_SetPiece.Text="提取材料";
				button_SetPiece.Location=this.button_CopyMove.Location;
				button_RefreshPrice.Visible=false;
				button_Price.Visible=false;
				
				// Created at run time because this button exists only on the 回收 panel; it reuses
				// the image list and the location of button_RefreshPrice.
				Button btnTemp=new Button();
				btnTemp.Anchor=AnchorStyles.Left | AnchorStyles.Bottom;
				btnTemp.FlatStyle=FlatStyle.Popup;
				btnTemp.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
				btnTemp.ImageList=this.imageList1;
				btnTemp.ImageIndex=8;
				btnTemp.Location=button_RefreshPrice.Location;
				btnTemp.Size = new System.Drawing.Size(120, 23);
				btnTemp.TabIndex = 6;
				btnTemp.Text = "替换设计定材料";
				btnTemp.TextAlign = System.Drawing.ContentAlignment.BottomRight;
				btnTemp.Click+=new EventHandler(ReplaceCustonMaterialMetrialType_Click);
				this.Controls.Add(btnTemp);
				break;
			// 利旧 is the only source with no section column, so m_colSection stays null and all
			// section controls are hidden.
			case TREEITEMDATA.利旧:
				m_strHeader="利旧";
				m_nTypeID=3;
				button_SetPiece.Visible=label1.Visible=false;
				button_CopyMove.Visible=comboBox_Piece.Visible=false;
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col利库数量);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col局供数量);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col自筹数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col段ID);
				_gridColumns.Remove(this.col单价);
				_gridColumns.Remove(this.col合价);
				_gridColumns.Remove(this.col计算数量);
				_gridColumns.Remove(this.col材料来源ID);
				m_col数量 = this.col利旧数量;
				m_col当前单价 = this.col单价;
				this.col利旧数量.Caption="计算数量";
				buttonSetMetrialType.Visible=false;
				break;
			// Each remaining source panel shows its own quantity, price, sum and section columns
			// and relabels its quantity column as 计算数量.
			case TREEITEMDATA.利库:
				m_strHeader="利库";
				m_nTypeID=4;
				_gridColumns.Remove(this.col利旧数量);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col局供数量);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col自筹数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col段ID);
				_gridColumns.Remove(this.col单价);
				_gridColumns.Remove(this.col合价);
				_gridColumns.Remove(this.col计算数量);
				m_col数量 = this.col利库数量;
				m_col当前单价 = this.col利库单价;
				this.col利库数量.Caption="计算数量";
				this.m_colSection = this.m_dataset.材料数量表.利库段IDColumn;
				break;
			case TREEITEMDATA.局供:
				m_strHeader="局供";
				m_nTypeID=5;
				_gridColumns.Remove(this.col利旧数量);
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col利库数量);
				_gridColumns.Remove(this.col自筹单价);
				_gridColumns.Remove(this.col自筹合价);
				_gridColumns.Remove(this.col自筹段ID);
				_gridColumns.Remove(this.col自筹数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col段ID);
				_gridColumns.Remove(this.col单价);
				_gridColumns.Remove(this.col合价);
				_gridColumns.Remove(this.col计算数量);
				m_col数量 = this.col局供数量;
				m_col当前单价 = this.col局供单价;
				this.col局供数量.Caption="计算数量";
				this.m_colSection = this.m_dataset.材料数量表.局供段IDColumn;
				break;
			case TREEITEMDATA.自筹:
				m_nTypeID=6;
				m_strHeader="自筹";
				_gridColumns.Remove(this.col利旧数量);
				_gridColumns.Remove(this.col利库单价);
				_gridColumns.Remove(this.col利库合价);
				_gridColumns.Remove(this.col利库段ID);
				_gridColumns.Remove(this.col利库数量);
				_gridColumns.Remove(this.col局供单价);
				_gridColumns.Remove(this.col局供合价);
				_gridColumns.Remove(this.col局供段ID);
				_gridColumns.Remove(this.col局供数量);
				_gridColumns.Remove(this.col总数量);
				_gridColumns.Remove(this.col实际总数量);
				_gridColumns.Remove(this.col段ID);
				_gridColumns.Remove(this.col单价);
				_gridColumns.Remove(this.col合价);
				_gridColumns.Remove(this.col计算数量);
				m_col数量 = this.col自筹数量;
				m_col当前单价 = this.col自筹单价;
				this.col自筹数量.Caption="计算数量";
				this.m_colSection = this.m_dataset.材料数量表.自筹段IDColumn;
				break;
			default:
				break;
			}
			// The display format follows the same option that decides 4 or 3 decimal places when
			// prices are edited or adjusted.
			if(Utility.表四材料单价保留4位)
			{
				this.m_col当前单价.DisplayFormat.FormatString = "F04";
			}
			// SetReadOnly sets the shared buttons from the read-only flag alone, replacing the
			// per-type Enabled values set above; the net-version rule is applied after it so it
			// wins.
			SetReadOnly();
			if (GlobalVariant.m_bNetVersion)
			{
				button_Price.Enabled=false;
			}
			// Restored last, so the saved layout only applies to columns that survived the removal
			// and renaming above.
			Tab3ARationTabPage.RestoreGridViewLayoutFromXml(this.gridView_Material, string.Format("表四甲材料{0}", m_nTypeID));
		}

		/// <summary>
		/// Loads this panel's rows and sections for the current project; it may be called again to
		/// reload. The first call also sets column defaults, since DefaultValue is what NewRow uses
		/// in AddDataToTable and copy/move.
		/// </summary>
		internal void Initial()
		{
			IsModified=false;
			if(m_bInitialed)
			{
				if(comboBox_Piece.Visible)
				{
					// The matching subscription below runs on every call, so a reload removes the
					// old one first.
					comboBox_Piece.SelectedIndexChanged-=new EventHandler(comboBox_Piece_SelectedIndexChanged);
				}
				//--清空---
				m_dataset.材料数量表.Clear();
				m_dataset.单项工程材料分段表.Clear();
			}
			else
			{
				// 去向 items are the IDs of Utility.MaterialSource;
				// repositoryItemComboBox去向_FormatEditValue displays their 来源名称.
				if(this.gridView_Material.Columns.Contains(col材料来源ID)) 
				{
					this.repositoryItemComboBox去向.Items.BeginUpdate();
					foreach(DataRow dr in Utility.MaterialSource.Rows)
					{
						repositoryItemComboBox去向.Items.Add(dr["ID"]);
					}
					this.repositoryItemComboBox去向.Items.EndUpdate();
				}

				// All computed columns share one style named 自定义 with the read-only background;
				// CustomDrawCell reuses its brush for locked number cells.
				col标志.StyleName=col材料主类.StyleName=
					col利库合价.StyleName=col局供合价.StyleName=col自筹合价.StyleName=col合价.StyleName=col实际总数量.StyleName="自定义";
				ViewStyle 自定义=new ViewStyle();
				gridControl_Material.Styles.Add(col实际总数量.StyleName,自定义);
				自定义.BackColor=Utility.m_corlorReadOnlyBK;
			}
			string strSQL=null;
			int ProjectID=GlobalVariant.m_nCurrentSPID;
			string strSectionSQL=string.Format("Select * From 单项工程材料分段表 Where 单项工程ID={0} And 主要材料={1}",
				ProjectID,
				m_nTypeID);
			switch(m_treetype)
			{
			case TREEITEMDATA.设计定:
			case TREEITEMDATA.其他材料:
			case TREEITEMDATA.回收:
				strSQL=string.Format("Select * From 材料数量表 Where 单项工程ID={0} And 主要材料={1}",
					ProjectID,
					m_nTypeID);
				break;
			case TREEITEMDATA.利旧:
			case TREEITEMDATA.利库:
			case TREEITEMDATA.局供:
			case TREEITEMDATA.自筹:
				// Source panels also show design materials (主要材料=1) that have a positive quantity
				// for this source. Those rows are read-only here; see FocusedRowChanged and
				// button_Del_Click.
				strSQL=string.Format("Select * From 材料数量表 Where 单项工程ID={0} And (主要材料={1} Or (主要材料=1 And {2}数量>0))",
					ProjectID,
					m_nTypeID,
					m_strHeader);
				break;
			default:
				break;
			}
			// On reloads the table was cleared above, so this fill replaces rather than merges
			// rows.
			NorvaNia.Tool.GetProjectDataAdapter(strSQL).Fill(m_dataset.材料数量表);
			if(!m_bInitialed)
			{
				foreach(DataColumn dc in m_dataset.材料数量表.Columns)
				{
					if(!dc.AutoIncrement)
					{
						// Each source's section column that is not this panel's own section column
						// defaults to that source's first section, creating a "第1段" row when none
						// exists. The loop re-queries until the insert is visible.
						int nType=-1;
						// Example: on the 利库 panel, 自筹段ID defaults to the first type-6 section and
						// 局供段ID to the first type-5 one, while 利库段ID is left to the combo. On 设计定
						// all three get a default.
						if(dc==m_dataset.材料数量表.自筹段IDColumn && dc!=this.m_colSection)
						{
							nType = 6;
						}
						else
						{
							if(dc==m_dataset.材料数量表.局供段IDColumn && dc!=this.m_colSection)
							{
								nType = 5;
							}
							else 
							{
								if(dc==m_dataset.材料数量表.利库段IDColumn&& dc!=this.m_colSection)
								{
									nType = 4;
								}
							}
						}
						if(nType>0)
						{
							while(true)
							{
								// Ordering by ID makes the scalar the lowest existing section ID
								// for that source.
								object obj=NorvaNia.Tool.GetProjectCommand(string.Format("Select ID From 单项工程材料分段表 Where 单项工程ID={0} And 主要材料={1} Order by ID",ProjectID,nType)).ExecuteScalar();
								if(obj!=null && !obj.Equals(System.DBNull.Value))
								{
									dc.DefaultValue=Convert.ToInt32(obj);
									break;
								}
								else
								{
									NorvaNia.Tool.GetProjectCommand(string.Format("Insert Into 单项工程材料分段表 (单项工程ID,主要材料,描述) Values ({0},{1},'第1段')",ProjectID,nType)).ExecuteNonQuery();
								}
							}
						}
						else if(dc==m_dataset.材料数量表.单项工程IDColumn)
						{
							// New rows belong to the project currently open.
							dc.DefaultValue=GlobalVariant.m_nCurrentSPID;
						}
						else if( dc == m_dataset.材料数量表.定额数量Column )
						{
							dc.DefaultValue = 1;
						}
						else if( dc == m_dataset.材料数量表.材料来源IDColumn )
						{
							// Same fallback source ID that GetMaterialSourceID returns when the
							// material class has no configured default.
							dc.DefaultValue = 1;
						}
						else if( dc == m_dataset.材料数量表.主要材料Column)
						{
							// New rows get this panel's type, so on a source panel they are never
							// design materials and stay editable and deletable.
							dc.DefaultValue=m_nTypeID;
						}
						else if(dc.DataType==typeof(string))
						{
							// Other string columns default to empty and remaining columns to zero,
							// so Calculate所有的合价 can unbox quantities of fresh rows.
							dc.DefaultValue = "";
						}
						else
						{
							dc.DefaultValue=0;
						}
					}
				}
			}
			OleDbDataAdapter daSection=NorvaNia.Tool.GetProjectDataAdapter(strSectionSQL);
			// A project always gets at least one section for this type, so SelectedIndex=0 below
			// is valid.
			while(true)
			{
				daSection.Fill(m_dataset.单项工程材料分段表);
				if(m_dataset.单项工程材料分段表.Rows.Count>0)
				{
					break;
				}
				else
				{
					NorvaNia.Tool.GetProjectCommand(string.Format("Insert Into 单项工程材料分段表 (单项工程ID,主要材料,描述) Values ({0},{1},'第1段')",
						ProjectID,m_nTypeID)).ExecuteNonQuery();
				}
			}
			// Sections are listed by 序号 and then ID, so index 0 is the first section in that
			// order.
			comboBox_Piece.DataSource=new DataView(m_dataset.单项工程材料分段表,"","序号,ID",DataViewRowState.CurrentRows);
			comboBox_Piece.DisplayMember="描述";
			comboBox_Piece.ValueMember="ID";
			comboBox_Piece.SelectedIndexChanged+=new EventHandler(comboBox_Piece_SelectedIndexChanged);
			comboBox_Piece.SelectedIndex=0;
			// The handler is called directly so the section default is applied even if the index
			// did not change.
			comboBox_Piece_SelectedIndexChanged(null,null);
			// The editor list is refilled before EnableComboxSection, which reads the combo's item
			// count set by the DataSource above.
			Fill段组合框();
			EnableComboxSection();
			// Focus is moved to -1 and back to 0 so FocusedRowChanged fires for the first row.
			this.gridView_Material.FocusedRowHandle=-1;
			this.gridView_Material.FocusedRowHandle=0;
			m_bInitialed=true;
		}

		/// <summary>
		/// Called by the constructor when none of the four source tables is printed.
		/// </summary>
		internal void Remove实际总数量()
		{
			gridView_Material.Columns.Remove(col实际总数量);
		}

		/// <summary>
		/// Drops only the quantity column of the given source; types other than the four sources
		/// are ignored.
		/// </summary>
		internal void RemoveField(TREEITEMDATA treetype)
		{
			switch(treetype)
			{
			case TREEITEMDATA.利旧:
				gridView_Material.Columns.Remove(col利旧数量);
				break;
			case TREEITEMDATA.利库:
				gridView_Material.Columns.Remove(col利库数量);
				break;
			case TREEITEMDATA.局供:
				gridView_Material.Columns.Remove(col局供数量);
				break;
			case TREEITEMDATA.自筹:
				gridView_Material.Columns.Remove(col自筹数量);
				break;
			}
		}
		#endregion

		#region 事件处理

		/// <summary>
		/// Rows added after this get the chosen section in m_colSection through its DefaultValue.
		/// </summary>
		private void comboBox_Piece_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_colSection!=null)
			{
				m_colSection.DefaultValue=comboBox_Piece.SelectedValue;
			}
		}

		/// <summary>
		/// Locks the number column for protected rows, syncs the section combo to the focused row
		/// and raises the identity event. Example: on the 利库 panel (type 4) a row with 主要材料=1 is
		/// locked even when 标志 is false.
		/// </summary>
		private void gridView_Material_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			DataRow dr=gridView_Material.GetDataRow(e.FocusedRowHandle);
			// The number is editable only for unflagged rows, and on source panels (type 3 and up)
			// only for rows that are not design materials.
			if(dr==null || (dr["标志"].Equals(false) && (m_nTypeID<3 || !dr["主要材料"].Equals(1))))
			{
				this.col材料编号.Options &= ~(ColumnOptions.ReadOnly | ColumnOptions.NonEditable);
				this.col材料编号.Options |= ColumnOptions.CanFocused;
				if(this.buttonSetMetrialType.Visible)
				{
					// The type button is enabled only for rows whose 材料类别 is null or not positive.
					this.buttonSetMetrialType.Enabled = (dr!=null) && (dr["材料类别"] is DBNull || (Convert.ToInt32(dr["材料类别"])<=0));
				}
			}
			else
			{
				this.buttonSetMetrialType.Enabled=false;
				this.col材料编号.Options |= ColumnOptions.ReadOnly | ColumnOptions.NonEditable;
				this.col材料编号.Options &= ~(ColumnOptions.CanFocused);
			}
			if(dr!=null && m_colSection!=null && comboBox_Piece.Visible)
			{
				// The combo follows the focused row only when the grid is grouped solely by
				// section.
				if(gridView_Material.GroupedColumns.Count==1 && col段ID.GroupIndex==0)
				{
					// Setting SelectedValue also fires comboBox_Piece_SelectedIndexChanged, so new
					// rows default to the focused row's section.
					comboBox_Piece.SelectedValue=dr[m_colSection];
				}
			}
			if(!checkBoxLock.Checked)
			{
				if(dr!=null && m_identityIndexChanged!=null)
				{
					m_identityIndexChanged(this, new GARLETORIdentityChangedArgs((string)dr["材料编号"]));
				}
			}
		}

		/// <summary>
		/// Paints a whole cell in one of two greens chosen by 材料主类 (not positive gives Green,
		/// otherwise SpringGreen) and draws the text over it; Handled stops the grid's own
		/// painting.
		/// </summary>
		internal static void Draw不在库中材料( DataRow dr, RowCellCustomDrawEventArgs e )
		{
			e.Handled=true;
			Brush theForeBrush;
			if( Convert.ToInt32( dr["材料主类"] ) <= 0 )
			{
				theForeBrush=Brushes.Green;
			}
			else
			{
				theForeBrush=Brushes.SpringGreen;
			}
			e.Graphics.FillRectangle( theForeBrush, e.Bounds );
			e.Style.DrawString( e.Graphics, e.DisplayText, e.Bounds );
		}

		/// <summary>
		/// Custom painting: unknown 材料主类 names in bold, locked number cells with the read-only
		/// background, numbers without a valid category in green, and zero or negative values in
		/// green. The focused selected row keeps the grid's default look.
		/// </summary>
		private void gridView_Material_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.CellValue == null)
				return;
			if(e.Column==col材料主类)
			{
				e.Handled=true;
				e.Graphics.FillRectangle(e.Style.BackBrush,e.Bounds);
				Font font=e.Style.Font;
				if(e.DisplayText==m_str未知类名)
				{
					font=new Font(font.FontFamily,font.Size,FontStyle.Bold);
				}
				e.Graphics.DrawString(e.DisplayText,font, e.Style.ForeBrush,e.Bounds);
				return;
			}
			else
			{
				if(e.RowHandle==this.gridView_Material.FocusedRowHandle && gridView_Material.IsRowSelected(e.RowHandle))
				{
					return;
				}
				else
				{
					if(e.Column==col材料编号)
					{
						DataRow dr=this.gridView_Material.GetDataRow(e.RowHandle);
						if(dr!=null) 
						{
							// Same lock test as in FocusedRowChanged, so locked cells look
							// read-only.
							if( dr["标志"].Equals(true) || ( m_nTypeID >= 3 && dr["主要材料"].Equals(1)))
							{
								e.Handled=true;
								e.Graphics.FillRectangle(this.gridControl_Material.Styles[col实际总数量.StyleName].BackBrush,e.Bounds);
								e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
								return;
							}
							else if(dr["材料类别"] is DBNull || Convert.ToInt32(dr["材料类别"])<=0 || dr["材料编号"].Equals(Panel_Tab3AInfo.m_strCustomDesignNO))
							{
								Draw不在库中材料(dr,e);
								return;
							}
						}
					}
					else if( e.Column == col实际总数量 || e.Column == col合价 || e.Column == col单价 || e.Column == col利库合价
						|| e.Column == col利库单价 || e.Column == col局供合价 || e.Column == col局供单价 || e.Column == col自筹合价 || e.Column == col自筹单价
						|| e.Column == col总数量 || e.Column == col计算数量
						|| (e.Column == col利库数量 && m_treetype==TREEITEMDATA.利库)
						|| (e.Column == col利旧数量 && m_treetype==TREEITEMDATA.利旧)
						|| (e.Column == col局供数量 && m_treetype==TREEITEMDATA.局供)
						|| (e.Column == col自筹数量 && m_treetype==TREEITEMDATA.自筹))
					{
						DataRow dr=gridView_Material.GetDataRow(e.RowHandle);
						// Example: 单价 0 or 实际总数量 -2 gives a green cell, 3.5 keeps the default
						// look.
						if(dr!=null && Convert.ToDecimal(dr[e.Column.FieldName])<=0)
						{
							e.Handled=true;
							e.Graphics.FillRectangle(Brushes.Green,e.Bounds);
							e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Copies every non-auto-increment column by name from the source row, so the destination
		/// keeps its own ID. The source table must contain each such column name.
		/// </summary>
		internal static void CopyDataRow(DataRow drDes,DataRow drSrc) 
		{
			foreach(DataColumn dc in drDes.Table.Columns) 
			{
				if(!dc.AutoIncrement) 
				{
					// Lookup is by name, so the two rows may come from different tables with
					// matching column names.
					drDes[dc]=drSrc[dc.ColumnName];
				}
			}
		}

		/// <summary>
		/// Looks up the recycle flag and per-unit recycle quantity of a material in a norm from
		/// X定额材料表; the flag comes back through huishou and the quantity as the result.
		/// </summary>
		private decimal GetHSNumber(string ration,string material,ref int huishou) 
		{
			// The norm number and material code are bound as OleDb parameters, filled by position
			// in the order added below.
			string strSQL=string.Format("Select 回收主材,回收数量 From X定额材料表 Where 回收数量>0. And 回收主材>0 "
				+" And 定额编号 = ? And 部标编码 = ? And 定额库ID = {0}"
				,GlobalVariant.g_variantList.GetIntValue("定额库ID",GlobalVariant.m_nCurrentSPID));
			DataTable dtTemp = new DataTable("TAB");
			OleDbDataAdapter daTemp = new OleDbDataAdapter(strSQL,Tool.ConnectionRation);
			daTemp.SelectCommand.Parameters.Add(new OleDbParameter("@定额编号", ration));
			daTemp.SelectCommand.Parameters.Add(new OleDbParameter("@部标编码", material));
			daTemp.Fill(dtTemp);
			// When no row matches, huishou keeps the caller's value and 0 is returned. A parse
			// failure leaves both at whatever was set before the exception.
			if(dtTemp.Rows.Count == 0) return 0;
			decimal deTemp = 0;
			try 
			{
				huishou = int.Parse(dtTemp.Rows[0]["回收主材"].ToString());
				deTemp = decimal.Parse(dtTemp.Rows[0]["回收数量"].ToString());            
			}
			catch(Exception)
			{
			}
			return deTemp;
		}

		/// <summary>
		/// On the 回收 panel it rebuilds recycled materials from the project's norms; on other panels
		/// it opens the section dialog and applies its changes to the local tables.
		/// </summary>
		private void button_SetPiece_Click(object sender, System.EventArgs e)
		{	
			if(m_treetype==TREEITEMDATA.回收)
			{
				DataView dv=new DataView(m_dataset.材料数量表,"","",DataViewRowState.CurrentRows);
				if(dv.Count>0)
				{
					// The user is only asked when rows exist to be replaced.
					DialogResult	dr=System.Windows.Forms.MessageBox.Show(this, "从表三甲中提取相关回收主材数据，将删除当前回收材料项！确定吗？",
						GlobalVariant.TitleString,
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question);
					if (dr != DialogResult.OK) 
					{
						return;
					}
				}
				gridView_Material.BeginUpdate();
				bool bOldLocked=checkBoxLock.Checked;
				// Locking suppresses identity events while many rows are deleted and added.
				checkBoxLock.Checked=true;
				try
				{
					DataTable dtRation=new DataTable("TAB");
					// Existing recycled rows are deleted before re-extraction, so running it again
					// replaces rather than duplicates them.
					while(dv.Count>0)
					{
						dv.Delete(0);
					}
					new OleDbDataAdapter("Select ID,定额编号,计算数量,新拆更扩 From 标准定额输入表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID.ToString(), Tool.ConnectionProject).Fill(dtRation);
					foreach(DataRow dr in dtRation.Rows) 
					{
						DataTable dtTemp = new DataTable("TAB");
						string strSQL = 
							"Select A.部标编码 As 材料编号,A.名称 AS 材料名称,A.规格型号,A.回收主材,A.回收数量,A.单位,A.数量 AS 定额数量,A.定额编号,B.{0} As 单价,A.备注,B.类别ID,D.材料主类ID\r\n"
							+ " From 定额材料表 A,标准材料表 B,标准定额表 C,材料类别表 D Where ((A.回收数量>0. And A.回收主材>0) Or A.部标编码='X')"
							+ "And A.定额编号=? AND A.部标编码=B.部标编码 AND B.材料库ID={1} AND A.定额库ID={2} AND A.定额库ID=C.定额库ID\r\n"
							+ " AND A.定额编号=C.定额编号 AND B.类别ID=D.ID";
						// The first placeholder becomes a column name taken from the project's
						// settings, selecting which price column of 标准材料表 becomes 单价.
						strSQL=string.Format(strSQL,GlobalVariant.g_variantList.GetStringValue("国内主材单价",GlobalVariant.m_nCurrentSPID), GlobalVariant.g_variantList.GetIntValue("材料库ID",GlobalVariant.m_nCurrentSPID),GlobalVariant.g_variantList.GetIntValue("定额库ID",GlobalVariant.m_nCurrentSPID));
						OleDbDataAdapter daRation = new OleDbDataAdapter(strSQL,Tool.ConnectionRation);
						daRation.SelectCommand.Parameters.Add(new OleDbParameter("@定额编号", dr["定额编号"].ToString()));
						daRation.Fill(dtTemp);
						if(dtTemp.Rows.Count==0)
						{
							continue;
						}
						foreach(DataRow row in dtTemp.Rows) 
						{
							// Rows with the custom design number are only taken when 回收主材 is 3.
							if(row["材料编号"].Equals(Panel_Tab3AInfo.m_strCustomDesignNO) && !row["回收主材"].Equals(3))
							{
								continue;
							}
							int rhk=(int)row["回收主材"];
							// A row is kept when 回收主材 > 1, or when it equals 1 and the norm's 新拆更扩
							// is 2, 3 or 5.
							if(rhk<=1 && (rhk!=1 || ((int)dr["新拆更扩"]!=2 && (int)dr["新拆更扩"]!=3 && (int)dr["新拆更扩"]!=5)))
							{
								continue;
							}
							DataRow drNew = m_dataset.材料数量表.NewRow();
							drNew["定额编号"] = row["定额编号"];
							drNew["材料编号"] = row["材料编号"];
							if(row["材料编号"].Equals(Panel_Tab3AInfo.m_strCustomDesignNO))
							{
								// The norm number is appended to the name, e.g. name "A" and norm
								// "N1" give "A-[N1]", so custom rows from different norms can be
								// told apart.
								drNew["材料名称"] = row["材料名称"]+"-["+row["定额编号"].ToString()+"]";
							}
							else
							{
								drNew["材料名称"] = row["材料名称"];
							}
							drNew["规格型号"] = row["规格型号"];
							drNew["单位"] = row["单位"];
							drNew["单价"] = row["单价"];
							drNew["材料类别"] = row["类别ID"];
							drNew["材料主类"] = row["材料主类ID"];
							// Recycled quantity is the per-unit recycle amount times the norm's
							// quantity. Example: 0.5 × 20 = 10.
							drNew["计算数量"] = decimal.Parse(row["回收数量"].ToString()) * decimal.Parse(dr["计算数量"].ToString()) ;
							drNew["总数量"] = drNew["计算数量"];
							drNew["实际总数量"] = drNew["总数量"];
							// 合价 here is the plain product, not rounded.
							drNew["合价"] = decimal.Parse(drNew["单价"].ToString()) * decimal.Parse(drNew["计算数量"].ToString());
							drNew["备注"] = row["备注"];
							m_dataset.材料数量表.Rows.Add(drNew);
						}
						// Second pass: design materials recorded for this norm in 材料数量初始表, with
						// recycle data from GetHSNumber.
						DataTable dtMat = new DataTable("MAT");
						strSQL = "Select * From 材料数量初始表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID.ToString() + " And 设计定材料 = True And 定额ID=" + dr["ID"].ToString();
						new OleDbDataAdapter(strSQL,Tool.ConnectionProject).Fill(dtMat);
						foreach(DataRow row in dtMat.Rows) 
						{
							// huishou starts at 0, so a material GetHSNumber finds nothing for
							// fails the test below and is skipped.
							int huishou = 0;
							decimal deTemp = GetHSNumber(row["定额编号"].ToString(),row["材料编号"].ToString(),ref huishou);
							if(huishou<=1 && (huishou!=1 || ((int)dr["新拆更扩"]!=2 && (int)dr["新拆更扩"]!=3 && (int)dr["新拆更扩"]!=5)))
							{
								continue;
							}
							DataRow drNew = m_dataset.材料数量表.NewRow();
							drNew["定额编号"] = row["定额编号"];
							drNew["材料编号"] = row["材料编号"];
							drNew["材料名称"] = row["材料名称"];
							drNew["规格型号"] = row["规格型号"];
							drNew["单位"] = row["单位"];
							drNew["单价"] = row["单价"];
							drNew["材料类别"] = row["材料类别"];
							drNew["材料主类"] = row["材料主类"];
							// Example: 计算数量 8 with a recycle amount of 0.25 gives 2.
							drNew["计算数量"] = decimal.Parse(row["计算数量"].ToString()) * deTemp  ;
							drNew["总数量"] = drNew["计算数量"];
							drNew["实际总数量"] = drNew["总数量"];
							drNew["合价"] = decimal.Parse(drNew["单价"].ToString()) * decimal.Parse(drNew["计算数量"].ToString());
							drNew["备注"] = row["备注"];
							m_dataset.材料数量表.Rows.Add(drNew);
						}
					}
				}
				catch(Exception exp)
				{
					// Rows added before the failure stay in the table; the grid update and lock
					// are still restored in finally.
					System.Windows.Forms.MessageBox.Show(this,exp.Message,"错误");
				}
				finally
				{
					gridView_Material.EndUpdate();
					checkBoxLock.Checked=bOldLocked;
				}
				return;
			}
			bool bReFresh=false;
			try
			{
				EndAllEditor();
				// The combo handler is off while the dialog works on the shared tables, and
				// finally puts it back.
				comboBox_Piece.SelectedIndexChanged-=new EventHandler(comboBox_Piece_SelectedIndexChanged);
				// The dialog receives the live section and material tables and the name of this
				// panel's section column.
				Tab4SectionForm form=new Tab4SectionForm(m_nTypeID,true,m_dataset.单项工程材料分段表,m_dataset.材料数量表,m_colSection.ColumnName);
				form.gridView_Parent=this.gridView_Material;
				DialogResult dr=form.ShowDialog(this.FindForm());
				if(dr==DialogResult.OK)
				{
					gridView_Material.BeginUpdate();
					bReFresh = true;
					ArrayList alSectionDelete=new ArrayList();
					DataTable dtSection=form.m_dtSection;
					foreach(DataRow drTemp in dtSection.Rows)
					{
						// Only sections changed in the dialog are applied back, so unchanged rows
						// keep their state.
						if(drTemp.RowState==DataRowState.Unchanged || drTemp.RowState==DataRowState.Detached)
						{
							continue;
						}
						switch(drTemp.RowState)
						{
						case DataRowState.Added:
						{
							// The auto-increment ID is skipped by CopyDataRow, so the local table
							// assigns its own temporary ID.
							DataRow drNewTemp=m_dataset.单项工程材料分段表.NewRow();
							CopyDataRow(drNewTemp,drTemp);
							m_dataset.单项工程材料分段表.Rows.Add(drNewTemp);
							break;

						}
						case DataRowState.Deleted:
						{
							// A deleted row's ID is read from its original version, because
							// ADO.NET does not allow reading the current version of a deleted row.
							object obj=drTemp["ID",DataRowVersion.Original];
							DataRow[] drSections=m_dataset.单项工程材料分段表.Select("ID="+obj ,"",DataViewRowState.CurrentRows);
							foreach(DataRow drExit in drSections)
							{
								drExit.Delete();
							}
							// Materials of the deleted section are collected here and reassigned
							// after all dialog changes are applied.
							DataRow[] dr数量=m_dataset.材料数量表.Select(m_colSection.ColumnName + "=" +obj,"",DataViewRowState.CurrentRows);
							if(dr数量.Length>0)
							{
								alSectionDelete.Add(dr数量);
							}
							break;
						}
						case  DataRowState.Modified:
						{
							// Modified sections are matched by ID and overwritten field by field,
							// keeping the local row and its ID.
							DataRow[] drModified=m_dataset.单项工程材料分段表.Select("ID="+drTemp["ID"],"",DataViewRowState.CurrentRows);
							foreach(DataRow drExit in drModified)
							{
								drExit.BeginEdit();
								CopyDataRow(drExit,drTemp);
								drExit.EndEdit();
							}
							break;
						}
						default:
							break;
						}
					}
					if(alSectionDelete.Count>0)
					{
						// Materials of deleted sections move to the lowest-ID remaining section,
						// preferring unchanged, then modified, then added rows. At least one
						// section is assumed to remain.
						DataRow[] drCurrent=m_dataset.单项工程材料分段表.Select("","ID",DataViewRowState.Unchanged);
						object nCurrentSectionID;
						if(drCurrent.Length>0)
						{
							nCurrentSectionID = drCurrent[0]["ID"];
						}
						else
						{
							DataRow[] drExist=m_dataset.单项工程材料分段表.Select("","ID",DataViewRowState.ModifiedCurrent);
							if(drExist.Length>0)
							{
								nCurrentSectionID=drExist[0]["ID"];
							}
							else
							{
								nCurrentSectionID=m_dataset.单项工程材料分段表.Select("","",DataViewRowState.Added)[0]["ID"];
							}
						}
						foreach(DataRow[] arrDr in alSectionDelete)
						{
							foreach(DataRow drUpdate in arrDr)
							{
								drUpdate[this.m_colSection]=nCurrentSectionID;
							}
						}
					}
				}
				else if(dr==DialogResult.Retry)
				{
					bReFresh = true;
				}
			}
			catch(Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message);
			}
			finally
			{
				comboBox_Piece.SelectedIndexChanged+=new EventHandler(comboBox_Piece_SelectedIndexChanged);
				if(bReFresh)
				{
					// Resetting the combo also resets the section default for new rows.
					comboBox_Piece.SelectedIndex=0;
					comboBox_Piece_SelectedIndexChanged(null,null);
					Fill段组合框();
					gridView_Material.EndUpdate();
				}
				// Runs even when the dialog was cancelled, since the section count may have
				// changed.
				EnableComboxSection();
			}
		}

		/// <summary>
		/// Passes the focused row to OnChangeMeterialType subscribers; detached rows and the empty
		/// grid are ignored, and without subscribers nothing happens.
		/// </summary>
		private void buttonSetMetrialType_Click(object sender, System.EventArgs e)
		{
			DataRow dr=gridView_Material.GetDataRow(gridView_Material.FocusedRowHandle);
			if(dr==null || dr.RowState==DataRowState.Detached)
				return;
			if(m_changeMeterialType!=null)
			{
				m_changeMeterialType(dr,e);
			}
		}

		/// <summary>
		/// Closing the editor on each selection pushes the value into the row at once, so
		/// CellValueChanged runs without leaving the cell.
		/// </summary>
		private void repositoryItemComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			gridView_Material.CloseEditor();
		}
		
		private void repositoryItemComboBox段_DropDownCustomDrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			Tab3ARationTabPage.DropDownCustomDrawItemRepositoryItemComboBox(sender,e,m_dataset.单项工程材料分段表,"描述");
		}

		/// <summary>
		/// Shows a section ID as its 描述; non-integer values and unknown IDs are left as they are.
		/// </summary>
		private void repositoryItemComboBox段_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if(e.Value==null)
			{
				return;
			}
			if(e.Value is int)
			{
				DataRow[] drExist=m_dataset.单项工程材料分段表.Select("ID="+e.Value,"ID",DataViewRowState.CurrentRows);
				if(drExist.Length>0)
				{
					e.Handled=true;
					e.Value=drExist[0]["描述"];
				}
			}
		}

		int GetMaterialSourceID(int nMaterialTypeID)
		{
			return GetMaterialSourceID(nMaterialTypeID, m_dtDefaultMaterialSource);
		}

		/// <summary>
		/// Returns the 材料来源ID configured for a material class. Example: a row with 材料主类ID 5 and
		/// 材料来源ID 2 gives 2; no row or a null table gives 1, and duplicates give the first match.
		/// </summary>
		internal static int GetMaterialSourceID(int nMaterialTypeID, DataTable dtDefaultMaterialSource) 
		{
			if(dtDefaultMaterialSource!=null)
			{
				// A material class with no configured default falls back to source ID 1, the same
				// default as the column.
				DataRow[] drs = dtDefaultMaterialSource.Select("材料主类ID=" + nMaterialTypeID);
				if(drs.Length > 0) 
				{
					return Convert.ToInt32(drs[0]["材料来源ID"]);
				}
			}
			return 1;
		}
		private void repositoryItemComboBox去向_DropDownCustomDrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			Tab3ARationTabPage.DropDownCustomDrawItemRepositoryItemComboBox(sender,e,Utility.MaterialSource,"来源名称");
		}

		/// <summary>
		/// Shows a 去向 ID as its 来源名称; non-integer values and unknown IDs are left as they are.
		/// </summary>
		private void repositoryItemComboBox去向_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if(e.Value==null)
			{
				return;
			}
			if(e.Value is int)
			{
				DataRow[] drExist=Utility.MaterialSource.Select("ID="+e.Value,"ID",DataViewRowState.CurrentRows);
				if(drExist.Length>0)
				{
					e.Handled=true;
					e.Value=drExist[0]["来源名称"];
				}
			}
		}

		private void gridView_Material_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Overwrites a material row with a library row (部标编码, 类别ID, 主类ID and so on), resets all
		/// four source prices to the design price and recomputes every 合价. A null default-source
		/// table leaves 材料来源ID untouched, which 回收 callers rely on.
		/// </summary>
		private static void ReplaceRowData(DataRow dr, DataRow drOld, DataTable dtDefaultMaterialSource) 
		{
			dr.BeginEdit();
			dr["材料编号"]=drOld["部标编码"];
			dr["材料名称"]=drOld["材料名称"];
			dr["规格型号"]=drOld["规格型号"];
			dr["单位"]=drOld["单位"];
			dr["单价"]=drOld["单价"];
			dr["备注"]=drOld["备注"];
			dr["利库单价"]=dr["单价"];
			dr["局供单价"]=dr["单价"];
			dr["自筹单价"]=dr["单价"];
			dr["利旧单价"]=dr["单价"];			
			dr["材料类别"]=drOld["类别ID"];
			dr["材料主类"]=drOld["主类ID"];
			if (dtDefaultMaterialSource != null)
			{
				// The source ID is looked up after 材料主类 is set, since the lookup uses the new
				// class.
				dr["材料来源ID"] = GetMaterialSourceID(Convert.ToInt32(dr["材料主类"]), dtDefaultMaterialSource);
			}
			Calculate所有的合价(dr);
			dr.EndEdit();
		}

		/// <summary>
		/// Replaces a row's material data when its typed number matches a library row. Rows not yet
		/// in a table (Detached) are replaced without asking, attached rows only after the user
		/// agrees.
		/// </summary>
		internal static void OnChangeMaterialNumber(DataRow dr, DataTable dtDefaultMaterialSource) 
		{
			if(m_dtAllMaterialTable==null) return;
			// The trailing space inside the quoted literal is part of the filter, so only 部标编码
			// values stored with that trailing space are matched against the typed 材料编号.
			DataView dv = new DataView(m_dtAllMaterialTable,"部标编码='"+Convert.ToString(dr["材料编号"]).Replace("'","''")+" '","",DataViewRowState.CurrentRows);
			if(dv.Count>0) 
			{
				if(dr.RowState!=DataRowState.Detached) 
				{
					if(MessageBox.Show("是否替换现有材料数据?", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) 
					{
						return;
					}
				}
				try 
				{
					DataRow drOld = dv[0].Row;
					// Exceptions from the replacement are swallowed, so a failed lookup leaves the
					// number as typed.
					ReplaceRowData(dr, drOld, dtDefaultMaterialSource);
				}
				catch(Exception) 
				{
				}
			}
		}

		/// <summary>
		/// Splits 总数量 across the four supply sources and leaves the remainder as 实际总数量. Example:
		/// 总数量 10, 自筹 2, 利旧 1, 利库 3, 局供 0 gives 实际总数量 4, and 合价 = 单价 × 4 rounded to 2 places. A
		/// negative remainder is stored as is.
		/// </summary>
		private static void Calculate所有的合价(DataRow dr)
		{
			decimal deTotalNumber=(decimal)dr["总数量"];
			// Every source needs its 数量, 单价 and 合价 fields in the row's table, including 利旧, whose
			// price has no grid column here. The order of the prefixes does not change the result.
			string[] astrFieldPre = new string[]{"自筹","利旧","利库","局供"};
			string nameTemp;
			decimal deValueTemp;
			foreach(string ss in astrFieldPre)
			{
				nameTemp = ss;
				deValueTemp = (decimal)dr[nameTemp+"数量"];
				deTotalNumber-=deValueTemp;
				// A source price that was never set falls back to the design price before its 合价
				// is computed.
				if (dr[nameTemp+"单价"] is DBNull)
				{
					dr[nameTemp+"单价"]=dr[@"单价"];
				}
				// Example: 局供单价 2.5 with 局供数量 3 gives 局供合价 7.50.
				dr[nameTemp+"合价"] =GARLETORMath.Round( decimal.Multiply((decimal)(dr[nameTemp+"单价"]),deValueTemp),2);
			}
			dr["实际总数量"]=deTotalNumber;
			dr["合价"]=GARLETORMath.Round( decimal.Multiply((decimal)dr["单价"], deTotalNumber),2);
		}

		/// <summary>
		/// Recomputes dependent values after a quantity or price edit, and looks up library data
		/// after a material-number edit; edits of other columns are ignored.
		/// </summary>
		private void gridView_Material_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if(e.Value == null)
			{
				return;
			}
			if(e.Column == col总数量 
				|| e.Column == col利库数量
				|| e.Column == col利旧数量
				|| e.Column == col局供数量
				|| e.Column == col自筹数量
				|| e.Column == col单价
				|| e.Column == col利库单价
				|| e.Column == col局供单价
				|| e.Column == col自筹单价
				|| e.Column == col计算数量)
			{
				DataRow dr=gridView_Material.GetDataRow(e.RowHandle);
				if(dr==null)
				{
					return;
				}
				GridColumnCollection cs=gridView_Material.Columns;
				dr.BeginEdit();
				// Prices are forced non-negative and rounded to 4 places when the 4-digit option
				// is on, otherwise to 3, matching the display format set in PreInitial.
				if(e.Column.FieldName.EndsWith("单价"))
				{
					if (Utility.表四材料单价保留4位)
					{
						// Example with four places: a typed -1.23456 is stored as 1.2346.
						dr[e.Column.FieldName] = GARLETORMath.Round(Math.Abs((decimal)dr[e.Column.FieldName]), 4);
					}
					else
					{
						dr[e.Column.FieldName] = GARLETORMath.Round(Math.Abs((decimal)dr[e.Column.FieldName]), 3);
					}
				}
				else if(e.Column.FieldName.EndsWith("数量"))
				{
					GARLETORNumberInfo.ConvertMaterial(dr,"单位",e.Column.FieldName);
				}
				// Panels that show 计算数量 (其他材料, 回收) have no per-source split, so all three quantity
				// fields follow 计算数量 and 合价 is a plain product.
				if(cs.Contains(col计算数量))
				{
					// Example: 计算数量 5 and 单价 2.5 set 总数量 and 实际总数量 to 5 and 合价 to 12.50.
					dr["总数量"]=dr["实际总数量"]=dr["计算数量"];
					dr["合价"]=GARLETORMath.Round( decimal.Multiply((decimal)dr["单价"], (decimal)dr["计算数量"]),2);
				}
				else
				{
					Calculate所有的合价(dr);
				}
				dr.EndEdit();
			}
			else if (e.Column == col材料编号)
			{
				DataRow dr = gridView_Material.GetDataRow(e.RowHandle);
				if (dr == null)
				{
					return;
				}
				// 回收 rows pass no default-source table, so their 材料来源ID is not reassigned.
				OnChangeMaterialNumber(dr, m_treetype==TREEITEMDATA.回收  ? null : m_dtDefaultMaterialSource);
			}
		}
		
		/// <summary>
		/// Copies edits of design materials back into 材料数量初始表 within the caller's transaction. The
		/// synced fields depend on the panel type, and 其他材料 and 回收 sync nothing. The shown paths
		/// return true, and errors surface as exceptions.
		/// </summary>
		private bool SetDataBackToMaterialIniTab(OleDbTransaction trans)
		{			
			StringCollection scFields=new StringCollection();
			switch(m_treetype)
			{
			case TREEITEMDATA.设计定:
				scFields.AddRange(new string[]{
												  "材料名称",
												  "规格型号",
												  "单位",
												  "段ID",
												  "利库段ID",
												  "利旧段ID",
												  "局供段ID",
												  "自筹段ID",
												  "单价",
												  "材料来源ID"
												  });
				break;
			case TREEITEMDATA.其他材料:
			case TREEITEMDATA.回收:
				return true;
			case TREEITEMDATA.利旧:
				scFields.AddRange(new string[]{
												  "材料名称",
												  "规格型号",
												  "单位",
												  "利旧段ID",
												  "材料来源ID"
												  });
				break;
			case TREEITEMDATA.利库:
				scFields.AddRange(new string[]{
												  "材料名称",
												  "规格型号",
												  "单位",
												  "利库段ID",
												  "材料来源ID"
												  });
				break;
			case TREEITEMDATA.局供:
				scFields.AddRange(new string[]{
												  "材料名称",
												  "规格型号",
												  "单位",
												  "局供段ID",
												  "材料来源ID"
												  });
				break;
			case TREEITEMDATA.自筹:
				scFields.AddRange(new string[]{
												  "材料名称",
												  "规格型号",
												  "单位",
												  "自筹段ID",
												  "材料来源ID"
												  });
				break;
			default:
				break;
			}

			DataTable dtIni=new DataTable("TAB");
			// Only rows with 主要材料=1 are loaded, so only design materials can be matched and
			// synced.
			OleDbDataAdapter da=new OleDbDataAdapter("Select * From 材料数量初始表 Where 单项工程ID = " + GlobalVariant.m_nCurrentSPID.ToString() + " And 主要材料 = 1"
				,Tool.ConnectionProject);
			da.SelectCommand.Transaction=trans;
			da.Fill(dtIni);
			foreach(DataRow dr in m_dataset.材料数量表.Rows)
			{
				// Example: a modified row is synced, while an added or unchanged row is skipped.
				if(dr.RowState==DataRowState.Unchanged || dr.RowState==DataRowState.Added || !dr.HasVersion(DataRowVersion.Original))
				{
					continue;
				}
				// Only modified rows, or deleted rows that were flagged (标志) main materials
				// (主要材料=1), are written back to 材料数量初始表. Added rows have no original version and
				// are skipped above.
				if(dr.RowState!=DataRowState.Deleted || (Convert.ToBoolean(dr["标志",DataRowVersion.Original]) && Convert.ToInt32(dr["主要材料",DataRowVersion.Original])==1))
				{
					// Initial-table rows are matched on the original values of the copied fields,
					// so the match must be made before those values are overwritten.
					string strWhere = GetCombinationString(scFields,dr);
					DataRow[] drSelect= dtIni.Select(strWhere,"",DataViewRowState.CurrentRows);
					if(dr.RowState==DataRowState.Deleted)//--删除
					{
						foreach(DataRow drIni in drSelect)
						{
							drIni.Delete();
						}
					}
					else
					{
						foreach(DataRow drIni in drSelect)
						{
							drIni.BeginEdit();
							foreach(string str in scFields)
							{
								// Current values replace the initial row's values, so the next
								// save matches on these new values.
								drIni[str]=dr[str];
							}
							// Here 合价 is rounded to 3 places, while Calculate所有的合价 rounds to 2.
							drIni["合价"]=GARLETORMath.Round( decimal.Multiply(Convert.ToDecimal(drIni["实际总数量"]),Convert.ToDecimal(drIni["单价"])),3);
							drIni.EndEdit();
						}
					}
				}
			}
			// The initial-table changes are written with the same transaction as the caller's
			// other writes.
			LANBERIO.OleDbCommandGenerator ogc=new OleDbCommandGenerator(dtIni,"材料数量初始表");
			ogc.AutoIncField="ID";
			ogc.SetAutoIncFieldAsPKField();
			ogc.Execute(trans,false);
			return true;
		}

		/// <summary>
		/// Builds a filter over the given fields from the row's original values when it has them,
		/// otherwise from its current values, so modified and deleted rows are found by what was
		/// saved before.
		/// </summary>
		private string GetCombinationString(StringCollection strs, DataRow row)
		{
			DataRowVersion dv = DataRowVersion.Original;
			if(!row.HasVersion(DataRowVersion.Original))
			{
				dv=DataRowVersion.Current;
			}
			return Utility.GetCombinationString(strs,row,dv);
		}

		/// <summary>
		/// 抽取文本框及下拉框的控件数据到指定的数据行。
		/// </summary>
		private void EndAllEditor()
		{
			try
			{
				// Commits any open grid editor and the binding's pending edit so the tables hold
				// what the user typed; exceptions are ignored so callers can continue.
				this.gridView_Material.CloseEditor();
				CurrencyManager cm=(CurrencyManager)this.BindingContext[m_dataset.材料数量表];
				cm.Position=cm.Position;
			}
			catch{}
		}
		/// <summary>
		/// 保存数据。
		/// </summary>
		/// <returns> 是否成功。</returns>
		public override bool SaveData()
		{
			// Saving here is the same as a database update.
			return this.UpdateDatabase();
		}

		/// <summary>
		/// 更新职能数据到数据库。
		/// </summary>
		/// <returns> 是否成功。</returns>
		public override bool UpdateDatabase()
		{			
			// True only between BeginUpdate and EndUpdate of the material save, so the catch block
			// can pair the grid update.
			bool bTabEnd=false;
			bool oldV=checkBoxLock.Checked;
			// Identity events are suppressed during the save and the user's lock state is restored
			// in finally.
			checkBoxLock.Checked=true;
			button_Save.Enabled=false;
			EndAllEditor();
			OleDbTransaction trans=null;
			try
			{
				using (new WaitCursor(FindForm()))
				{
					OleDbConnection conn=Tool.ConnectionProject;
					// One transaction covers sections, the initial-table sync, materials and
					// summary generation, so Rollback undoes all of them.
					trans=conn.BeginTransaction();
					bool bNeedUpdate=false;
					#region  段落表
					// Sections are saved first so that new section IDs exist before material rows
					// that refer to them are written.
					if(Utility.IsDataTableModified(m_dataset.单项工程材料分段表))
					{
						bNeedUpdate=true;
						//--父子表保存处理--begin-
						DataRelation relSection=null;
						DataColumn parentColumn=m_dataset.单项工程材料分段表.IDColumn;
						DataColumn childColumn=this.m_colSection;
						// The relation is added only for the save so that IDs assigned to new
						// sections can flow into the section column of the material rows. It is
						// removed again right after.
						relSection=m_dataset.Relations.Add(parentColumn,childColumn);
						try
						{
							LANBERIO.OleDbCommandGenerator ogcSection=new LANBERIO.OleDbCommandGenerator(m_dataset.单项工程材料分段表);
							ogcSection.AutoIncField="ID";
							ogcSection.SetAutoIncFieldAsPKField();
							ogcSection.Execute(trans,true);
						}
						finally
						{
							m_dataset.Relations.Remove(relSection);
							//--父子表保存处理--end-
							m_dataset.材料数量表.Constraints.Clear();
							m_dataset.单项工程材料分段表.Constraints.Clear();
						}
						//--刷新段落下划列表--
						Fill段组合框();
					}
					#endregion
					#region 材料表
					if(Utility.IsDataTableModified(m_dataset.材料数量表))
					{
						bNeedUpdate=true;
						gridView_Material.BeginUpdate();
						bTabEnd=true;
						// The initial table is synced before the material table itself is written,
						// because the sync reads the rows' original versions, which the write
						// would accept.
						SetDataBackToMaterialIniTab(trans);
						//--管理表--
						LANBERIO.OleDbCommandGenerator ogc=new LANBERIO.OleDbCommandGenerator(m_dataset.材料数量表);
						ogc.AutoIncField="ID";
						ogc.SetAutoIncFieldAsPKField();
						ogc.Execute(trans,true);
						gridView_Material.EndUpdate();
						bTabEnd=false;
					}
					#endregion
					// The summary tables are regenerated inside the same transaction, so a failure
					// here rolls back the material save too.
					if(bNeedUpdate)
					{
						#region 空串处理
						// The update has no 单项工程ID filter, so null 备注 values of every project in
						// the table become empty strings.
						OleDbCommand command=NorvaNia.Tool.GetProjectCommand("Update 材料数量表 Set 备注='' Where 备注 Is Null");
						command.Transaction=trans;
						command.ExecuteNonQuery();
						#endregion
						#region 生成管理表
						bool bRefresh显示工费表=false;
						// Material-to-device conversion runs only for 设计定, 利库, 局供 and 自筹; only
						// those types also refresh 工费 when everything is regenerated.
						switch(m_treetype)
						{
						case TREEITEMDATA.设计定:
						case TREEITEMDATA.利库:
						case TREEITEMDATA.局供:
						case TREEITEMDATA.自筹:
							{
								bRefresh显示工费表=true;
								MaterialToDeviceUtil mtdu1=new MaterialToDeviceUtil(GlobalVariant.m_nCurrentSPID,trans);
								if(!mtdu1.DoSaveMaterialDataToDevice())
								{
									throw new Exception("材料转设备出错");
								}
								break;
							}
						default:
							break;
						}
						//--生成显示表
						TableTreatCls ttc=new TableTreatCls(GlobalVariant.m_nCurrentSPID);
						ttc.m_trans=trans;
						if(!ttc.UpdateSingleTable(m_treetype))
						{
							throw new Exception("存显示表出错");
						}
						if(Utility.自动全部生成)
						{
							// Only the current table's regeneration is checked for failure. The
							// others are rebuilt without checking their result.
							TREEITEMDATA[] treeTemp=new TREEITEMDATA[]{TREEITEMDATA.利旧
																		  ,TREEITEMDATA.设计定
																		  ,TREEITEMDATA.利库
																		  ,TREEITEMDATA.局供
																		  ,TREEITEMDATA.自筹
																		  };
							foreach(TREEITEMDATA tim in treeTemp)
							{
								if(tim!=m_treetype)
								{
									ttc.UpdateSingleTable(tim);
								}
							}
							if(bRefresh显示工费表)
							{
								ttc.UpdateSingleTable(TREEITEMDATA.工费);
							}
							ttc.TreatAllTable(TREEITEMDATA.概预算总表);
						}
						#endregion
					}
					trans.Commit();
					// The modified flag is cleared only after Commit succeeds.
					IsModified=false;
				}
			}
			catch(System.Exception exp)
			{				
				// EndUpdate is paired here only when the failure happened between BeginUpdate and
				// EndUpdate of the material save.
				if(trans!=null) trans.Rollback();
				if(bTabEnd)
				{
					gridView_Material.EndUpdate();
				}
				System.Windows.Forms.MessageBox.Show(this,exp.Message,"错误");
				// The user has already seen the error message, so callers only get false.
				return false;
			}
			finally
			{
				button_Save.Enabled=true;
				checkBoxLock.Checked=oldV;
			}
			return true;
		}

		/// <summary>
		/// 修改校核生产者数据。设置变更标志。
		/// </summary>		
		public override void CheckEdit()
		{
			// The flag starts false and becomes true as soon as either table has changes; an
			// exception leaves it false.
			try
			{
				IsModified=false;
				EndAllEditor();
				DataTable[] arrTemp=new DataTable[]{m_dataset.单项工程材料分段表,m_dataset.材料数量表};
				foreach(DataTable dt in arrTemp)
				{
					if(Utility.IsDataTableModified(dt))
					{
						IsModified=true;
						break;
					}
				}
			}
			catch(System.Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this,exp.Message,"CheckEdit");
			}
		}

		/// <summary>
		/// 对当前窗口加入数据表。
		/// </summary>
		/// <param name="row">添加的数据行</param>
		/// <returns>是否添加成功。</returns>
		public override bool AddDataToTable(DataRow row)
		{
			// Inserts a library row as a new material row, focuses its quantity cell and opens the
			// editor; returns false after showing the error on failure.
			try
			{	
				// The focus handler is detached so that adding the row does not raise identity
				// changes mid-insert. It is reattached in finally.
				this.gridView_Material.FocusedRowChanged-=new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);
				gridView_Material.BeginUpdate();
				// Sorting and filters are cleared so the new row is not hidden or moved away from
				// the focus position.
				gridView_Material.ClearSorting();
				gridView_Material.ClearColumnsFilter();
				gridView_Material.CloseEditor();
				Panel_Tab3AInfo.CheckAddDataToTable(gridView_Material);
				DataRow dr = m_dataset.材料数量表.NewRow();
				// The row is still detached here, so OnChangeMaterialNumber-style prompting does
				// not apply and ReplaceRowData fills it directly.
				ReplaceRowData(dr,row, m_treetype == TREEITEMDATA.回收 ? null : m_dtDefaultMaterialSource);
				m_dataset.材料数量表.Rows.Add(dr);
				// This is a fallback handle if the new row is not found among visible grid rows.
				int nFocusedIndex = m_dataset.材料数量表.Rows.Count-1;
				int RowCount=this.gridView_Material.RowCount;
				// Looks for the grid handle of the new row among the visible rows.
				for(int nTemp = 0;nTemp<RowCount;nTemp++)
				{
					if(gridView_Material.GetDataRow(nTemp)==dr)
					{
						nFocusedIndex = nTemp;
						break;
					}
				}
				gridView_Material.FocusedRowHandle=nFocusedIndex;
				gridView_Material.FocusedColumn=this.m_col数量;
				gridView_Material.EndUpdate();
				gridControl_Material.Focus();
				gridView_Material.MakeRowVisible(nFocusedIndex, true);
				// The editor opens on m_col数量, so typing goes straight into this type's quantity.
				gridView_Material.ShowEditor();
			}
			catch(System.Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message);
				return false;
			}
			finally
			{
				this.gridView_Material.FocusedRowChanged+=new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);
			}
			return true;
		}

		/// <summary>
		/// Deletes the selected rows after confirmation; on source panels rows with 主要材料=1 are left
		/// in place.
		/// </summary>
		private void button_Del_Click(object sender, System.EventArgs e)
		{
			bool bSaveLock=checkBoxLock.Checked;
			try
			{
				checkBoxLock.Checked=true;
				int[] nIDs=gridView_Material.GetSelectedRows();
				if(nIDs==null)
				{
					return;
				}
				string strMsg="确定删除选中的材料数据吗?";
				if(DialogResult.OK!=AskForDeleteItem(strMsg))
				{
					return;
				}
				gridView_Material.BeginUpdate();
				// Rows are collected first and deleted afterwards, because deleting changes the
				// grid's row handles.
				ArrayList al=new ArrayList(nIDs.Length);
				foreach(int nID in nIDs)
				{
					DataRow drTemp=gridView_Material.GetDataRow(nID);
					// Group rows have no DataRow and are skipped.
					if(drTemp!=null)
					{
						// Design materials shown on source panels cannot be deleted here.
						if(m_nTypeID <3 || !drTemp["主要材料"].Equals(1))
						{
							al.Add(drTemp);
						}
					}
				}
				foreach(DataRow dr in al)
				{
					dr.Delete();
				}
				gridView_Material.EndUpdate();
			}
			catch(System.Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message);
			}
			finally
			{
				checkBoxLock.Checked=bSaveLock;
			}
		}
		#region 控件事件
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// Saves the current prices through TableTreatCls and then notifies listeners; exceptions
		/// are swallowed and no event is raised after a failure.
		/// </summary>
		private void button_Price_Click(object sender, System.EventArgs e)
		{
			button_Price.Enabled=false;
			try
			{
				TableTreatCls.SaveMaterialPrice(m_dataset.材料数量表);
				if(m_libPriceChanged!=null)
				{
					m_libPriceChanged(this,new LibPriceChangedEventArgs(true,1));
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				button_Price.Enabled=true;
			}
		}

		/// <summary>
		/// Needs a focused data row; pending edits are committed before the design material is
		/// replaced.
		/// </summary>
		private void ReplaceCustonMaterialMetrialType_Click(object sender, EventArgs e)
		{
			if(gridView_Material.FocusedRowHandle<0)
			{
				return;
			}
			EndAllEditor();
			Tab3AMaterialTabPage.ReplaceDesignMaterial(gridView_Material,m_dataset.材料数量表);
		}
		/// <summary>
		/// The grid is frozen while prices are refreshed in the table; errors are ignored and the
		/// button is re-enabled in finally.
		/// </summary>
		private void button_RefreshPrice_Click(object sender, System.EventArgs e)
		{			
			button_RefreshPrice.Enabled=false;
			gridView_Material.BeginUpdate();
			try
			{
				TableTreatCls.RefreshMaterialPrice(m_dataset.材料数量表);
			}
			catch(Exception)
			{
			}
			finally
			{
				gridView_Material.EndUpdate();
				button_RefreshPrice.Enabled=true;
			}
		}

		/// <summary>
		/// Moves the selected rows to another section or copies them into it, as chosen in
		/// Tab4CopyMoveForm.
		/// </summary>
		private void button_CopyMove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(gridView_Material.SelectedRowsCount==0)
				{
					System.Windows.Forms.MessageBox.Show(this,"请先选择要操作的材料数据行!","提示");
					return;
				}
				Tab4CopyMoveForm form=new Tab4CopyMoveForm((DataTable)m_dataset.单项工程材料分段表);
				DialogResult drOK=form.ShowDialog(this.FindForm());
				if(drOK==DialogResult.OK)
				{
					int[] nIDs=gridView_Material.GetSelectedRows();
					if(nIDs==null)
					{
						return;
					}
					try
					{
						// Handles are sorted and their rows collected before any change, since
						// moving or adding rows re-sorts the grid.
						Array.Sort(nIDs);
						int nSectionID=Convert.ToInt32(form.listBoxSection.SelectedValue);
						bool bCopy=form.radioButtonCopy.Checked;
						// The focus handler is off and sorting is suspended while rows change, and
						// finally reattaches the handler.
						gridView_Material.FocusedRowChanged-=new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);
						gridView_Material.BeginSort();
						ArrayList al=new ArrayList();
						foreach(int nID in nIDs)
						{
							DataRow drTemp=gridView_Material.GetDataRow(nID);
							if(drTemp!=null)
							{
								al.Add(drTemp);
							}
						}		
						foreach(DataRow drTemp in al)
						{
							if(!bCopy)
							{
								// Rows already in the target section are left unchanged when
								// moving.
								if(!drTemp[this.m_colSection].Equals(nSectionID))
								{
									drTemp[this.m_colSection]=nSectionID;
								}
							}
							else
							{
								// Copying skips flagged rows, while moving applies to all of them.
								if(!Convert.ToBoolean(drTemp["标志"]))
								{
									DataTable dtTemp = drTemp.Table;
									DataRow drNew = dtTemp.NewRow();
									foreach(DataColumn dc in dtTemp.Columns)
									{
										if(!dc.AutoIncrement)
										{
											if(dc==m_colSection)
											{
												// The copy gets the target section and every other
												// non-auto-increment value of the source row, and a
												// new ID.
												drNew[dc]=nSectionID;
											}
											else
											{
												drNew[dc]=drTemp[dc];
											}
										}
									}
									dtTemp.Rows.Add(drNew);
								}
							}
						}
						gridView_Material.ExpandAllGroups();
						gridView_Material.EndSort();
					}
					finally
					{
						gridView_Material.FocusedRowChanged+=new FocusedRowChangedEventHandler(gridView_Material_FocusedRowChanged);
					}
				}
			}
			catch(Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message);
			}
		}

		/// <summary>
		/// Shows a 材料主类 ID as its 类别名称, or as m_str未知类名 when the class table is missing or has no
		/// such ID; non-integer values are left as they are.
		/// </summary>
		private void repositoryItemTextEdit材料主类_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if(e.Value==null || !(e.Value is int))
			{
				return;
			}
			string strTemp=m_str未知类名;
			if (Utility.m_dt材料主类表!=null)
			{
				DataRow[] drTemp=Utility.m_dt材料主类表.Select("ID="+e.Value);
				if(drTemp.Length>0)
				{
					strTemp=drTemp[0]["类别名称"].ToString();
				}
			}
			e.Handled=true;
			e.Value=strTemp;
		}
		#endregion
		internal void SetReadOnly()
		{
			// One chained assignment sets grid editing and all these buttons to the opposite of
			// the global read-only flag.
			this.gridView_Material.OptionsBehavior.Editable=button_Save.Enabled=button_Del.Enabled=button_RefreshPrice.Enabled=
				button_SetPiece.Enabled=button_CopyMove.Enabled=button_Price.Enabled=buttonSetMetrialType.Enabled=!GlobalVariant.m_bReadOnly;
		}

		private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
		{
			Utility.SetControlImeMode(sender);
		}

		/// <summary>
		/// Returns the DataRows of the selected grid rows, skipping group rows; an empty array when
		/// nothing is selected.
		/// </summary>
		private DataRow[] GetSelectRows()
		{
			int[] nIDs=gridView_Material.GetSelectedRows();
			if(nIDs==null || nIDs.Length==0)
			{
				return new DataRow[0];
			}
			ArrayList al=new ArrayList();
			foreach(int nID in nIDs)
			{
				DataRow drTemp=gridView_Material.GetDataRow(nID);
				if(drTemp!=null)
				{
					al.Add(drTemp);
				}
			}
			DataRow[] drs=new DataRow[al.Count];
			Array.Copy(al.ToArray(),drs,al.Count);
			return drs;
		}

		/// <summary>
		/// Applies the price rule entered in Tab4PreferentialForm to the current price column and
		/// recomputes the sums. Errors are swallowed, so a failed adjustment leaves the rows
		/// processed so far changed.
		/// </summary>
		private void OnAdjust单价(object sender, EventArgs e)
		{
			try
			{
				using(Tab4PreferentialForm form=new Tab4PreferentialForm("A0.1"))
				{
					DialogResult dr=form.ShowDialog(this);
					if(dr==DialogResult.OK && form.RealValue.Length>0)
					{
						try
						{
							gridControl_Material.BeginUpdate();
							MenuItem mi=sender as MenuItem;
							// The menu text decides the scope: "整体" adjusts every current row,
							// otherwise only the selected ones.
							DataRow[] drs = mi.Text.StartsWith("整体") ? m_dataset.材料数量表.Select("","",DataViewRowState.CurrentRows) : GetSelectRows();
							int nRounFormat=Utility.表四材料单价保留4位 ? 4 : 3;
							foreach(DataRow dr5 in drs)
							{
								dr5.BeginEdit();
								// Example with three places: a rule result of 10.12345 is stored
								// as 10.123 before the sums are recomputed.
								dr5[m_col当前单价.FieldName]=GARLETORMath.Round(ParseYHText.CalYHData(form.RealValue,Convert.ToDecimal(dr5[m_col当前单价.FieldName])),nRounFormat);
								Calculate所有的合价(dr5);
								dr5.EndEdit();
							}
						}
						finally
						{
							gridControl_Material.EndUpdate();
						}
					}
				}
			}
				
			catch
			{
			}
		}

		/// <summary>
		/// Adds a separator and two price-adjust items to the grid's context menu; both use
		/// OnAdjust单价, which reads the menu text to pick its scope.
		/// </summary>
		private void gridView_Material_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			if(m_col当前单价==null)
			{
				return;
			}
			GridHitInfo ghi=gridView_Material.CalcHitInfo(e.Point);
			// The price adjustment menu appears only on cells of the panel's own price column.
			if(ghi.HitTest!=GridHitTest.RowCell || !ghi.Column.Equals(m_col当前单价))
			{
				return;
			}
			e.Menu.MenuItems.Add(new MenuItem("-"));
			e.Menu.MenuItems.Add(new MenuItem("整体调整单价",new EventHandler(OnAdjust单价)));
			e.Menu.MenuItems.Add(new MenuItem("调整选择项单价",new EventHandler(OnAdjust单价)));
		}
	}
}
