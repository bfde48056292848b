/*
 * Lets the user choose which books, chapters, sections and subsections of a ration library are
 * shown, and lets them switch the 显示 flag of single rations. The constructor opens the shared
 * ration connection, checks the library kind and loads the library list. Load then builds the
 * check-box tree from the manual tables and the hidden-item rows of 定额显示方案表, and attaches the tree
 * handlers only after that. Checking or unchecking a node cascades the check state and at once
 * rewrites 定额显示方案表, while selecting a node fills the grid with the rations under it. Grid edits to
 * 显示 set bModified and are written back by SaveData; node changes, library switches, OK and the
 * matching system command first offer to save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using LANBERIO;

namespace brareria
{
	/// <summary>
	/// 定额显示方案设置窗体
	/// </summary>
	public partial class BudgetSelectDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private GARLETORDataGrid dataGrid_Ration;
		private System.Data.OleDb.OleDbDataAdapter da_Ration;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle_Code;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_RationNO;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_RationName;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_RationUnit;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_RationJG;
		private GARLETORTextBoxColumn dataGridTextBoxColumn_RationPG;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn_RationType;
		/// <summary>
		/// Ration code that SetSelectedRationCode looks for. The constructor sets it to empty, so
		/// that method falls back to the first row that passes m_strRationFilletString.
		/// </summary>
		private string m_strDefaultRationCode;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Panel panel_Main;
		private System.Windows.Forms.Splitter splitter_Vertical;
		private System.Windows.Forms.TreeView treeView_Control;
		private System.Windows.Forms.ImageList imageList_LeftDownControl;
		/// <summary>
		/// True while the tree and grid are being built or rebuilt. SetSelectedRationCode acts only
		/// while it is set, and Load and the library switch reset it even when loading throws.
		/// </summary>
		private bool m_bInSetup;
		/// <summary>
		/// Row filter that IniData builds from strRationFilter and strTypeFilter; it is empty when
		/// both are empty.
		/// </summary>
		private string m_strRationFilletString;
		private bool m_bRightMouse;
		private System.Drawing.Point m_mousePosition;
		private System.Windows.Forms.ContextMenu contextMenu_Popup;
		private string m_DeviceName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_RationList;
		/// <summary>
		/// Ration library list (ID and 定额库名称) bound to comboBox_RationList.
		/// </summary>
		private System.Data.DataTable m_dtRationList;
		private int m_nDeviceInquiryIndex;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Rows of 标准定额表 for the selected tree node. The same instance is cleared and refilled on
		/// every selection, so dv_Ration, created once, stays bound to it. It stays null when the
		/// constructor fails its connection or version check, and Load uses that to close the form.
		/// </summary>
		private System.Data.DataTable dt_Ration = null;
		private System.Data.DataView dv_Ration = null;
		private string strRationFilter = "";
		private string strTypeFilter = "";
		/// <summary>
		/// Grid row index that ReFillOtherTable records after each grid refill; it is -1 before the
		/// first one.
		/// </summary>
		private int m_nCurrentRowIndex = -1;
		/// <summary>
		/// Library ID whose tree and hidden-item rows are shown. It starts from the global 缺省定额库ID
		/// value (0 if unset) and follows the combo box.
		/// </summary>
		private int m_nCodeLibID = 0;
		/// <summary>
		/// Hit-test of the last mouse press in the grid. CurrentCellChanged clears it after one
		/// toggle, so later keyboard cell moves do not flip 显示 again.
		/// </summary>
		private System.Windows.Forms.DataGrid.HitTestInfo m_hittest = null;
		/// <summary>
		/// Set by grid edits and menu actions, and cleared after a successful save, a grid refill
		/// or a library switch. Node changes, library switches, OK and the close command check it
		/// before offering to save.
		/// </summary>
		private bool bModified = false;
		/// <summary>
		/// False until Load runs. It stops FillLeftBottomView and the combo box handler from
		/// working while the constructor binds the combo box.
		/// </summary>
		private bool m_bHasLoaded = false;

		/// <summary>
		/// Opens the shared ration connection if needed and rejects a library of the wrong kind. On
		/// any failure it shows the message and returns before dt_Ration is created, which Load
		/// takes as the signal to close.
		/// </summary>
		public BudgetSelectDlg()
		{
			InitializeComponent();//窗体控件初始化

			m_bInSetup=true;

			// Registers 缺省定额库ID so that the read at the end of the constructor finds an entry.
			IniGlobalVariant();

			// 设置当前行指示器名称列只读
			SetIndexOfColumn(dataGridTextBoxColumn_RationNO,true);
			// Together with the calls on the neighbouring lines, every text column is greyed and
			// made read-only. The bool column is not passed here.
			SetIndexOfColumn(dataGridTextBoxColumn_RationName,true);
			SetIndexOfColumn(dataGridTextBoxColumn_RationUnit,true);
			SetIndexOfColumn(dataGridTextBoxColumn_RationJG,true);
			SetIndexOfColumn(dataGridTextBoxColumn_RationPG,true);

			//初始化定额数据库连接
			try
			{
				if (NorvaNia.Tool.ConnectionRation.State!=ConnectionState.Open)
				{
					NorvaNia.Tool.OpenRationConnection();
				}

				// Checked again after the open attempt, so a connection that is still not open
				// stops construction here with a readable message.
				if (NorvaNia.Tool.ConnectionRation.State!=ConnectionState.Open)
				{
					throw new Exception("初始化定额库连接出错！请检查系统定额库文件是否存在！");
				}

				CheckRatioVersion();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,GlobalVariant.TitleString);
				return;
			}
			
			m_strDefaultRationCode="";
			dt_Ration = new DataTable("RATION");
			m_dtRationList=new DataTable("TAB");

			// Fills the library list from the procedure text that GetString supplies. Its ID and
			// 定额库名称 columns then serve as value and display members.
			NorvaNia.Tool.GetRationDataAdapter(NorvaNia.Tool.GetString(StringType.procedure_GetRationList)).Fill(m_dtRationList);
			//构造定额库下拉列表
			comboBox_RationList.DataSource = m_dtRationList.DefaultView;
			comboBox_RationList.DisplayMember="定额库名称";
			comboBox_RationList.ValueMember="ID";
			// Falls back to 0 when the variant holds no value. Load later pushes this ID into the
			// combo box.
			m_nCodeLibID = GlobalVariant.g_variantList.GetIntValue("缺省定额库ID",0);
			m_bHasLoaded=false;
			Utility.CurrentHelp = "7-5-2";
		}

		/// <summary>
		/// 检查当前定额库是否为概预算所应用的定额库
		/// </summary>
		private void CheckRatioVersion()
		{
			//检查是否为长线大修定额

			OleDbCommand odc =NorvaNia.Tool.GetRationCommand("Select Count(最低兼容版本字串) as 数量 From 版本描述表 Where 最低兼容版本字串 = 'CXDX'");

			// Counts the version rows that carry the 'CXDX' marker, and
			// GlobalVariant.m_bStandardGYS decides which result is required. When it is false, at
			// least one such row must exist; when it is true, none may. Either mismatch throws, so
			// the constructor aborts.
			object oResult = odc.ExecuteScalar();
			if (!GlobalVariant.m_bStandardGYS)
			{
				if (oResult == null || oResult == DBNull.Value || ((int)oResult) == 0)
				{
					throw new Exception("定额库错误！请使用长线大修相关定额库！");
				}
			}
			else
			{
				if (oResult != null && oResult != DBNull.Value && ((int)oResult) > 0)
				{
					throw new Exception("定额库错误！请使用标准概预算定额库！");
				}
			}
		}
		/// <summary>
		///初始化定额库ID的全局变量
		/// </summary>
		private void IniGlobalVariant()
		{
			GlobalVariant.g_variantList.Add("缺省定额库ID",1,DataType.integerType,0);
		}
		/// <summary>
		/// 设置当前编辑数据表列的只读属性
		/// </summary>
		/// <param name="column">需要设置为不能编辑的DataGrid列</param>
		/// <param name="bApplyAll">是否采用标准类型</param>
		private void SetIndexOfColumn(GARLETORTextBoxColumn column,bool bApplyAll)
		{
			// The light grey background marks the column as read-only to the user. The handler
			// hooked below makes every cell of it report disabled.
			column.BrushColor=Color.FromArgb(245,245,245);
			if (bApplyAll)
			{
				column.CheckCellEnabled+=new brareria.EnableCellEventHandler(this.SetEnableValues);
			}
		}

		private void SetEnableValues(object sender,brareria.DataGridEnableEventArgs e)
		{
			// Every cell of a column hooked here reports not editable, whatever its row.
			e.EnableValue=false;
		}
		/// <summary>
		/// 清除此窗体使用的资源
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
		}//--end of 清除此窗体使用的资源

		private void IniData()
		{
			try
			{
				// SelectedValue can be null or not an int before the list is bound. The exception
				// is ignored and m_nCodeLibID keeps its value.
				m_nCodeLibID=(int)comboBox_RationList.SelectedValue;
			}
			catch(Exception )
			{
			}
			m_strRationFilletString="";
			// The two filters are joined only when both are non-empty; a single filter is used as
			// it is.
			if (strRationFilter.Length==0 && strTypeFilter.Length==0)
				m_strRationFilletString = "";
			else if (strRationFilter.Length==0)
				m_strRationFilletString=strTypeFilter;
			else if (strTypeFilter.Length==0)
				m_strRationFilletString=strRationFilter;
			else
				m_strRationFilletString=strRationFilter + "And" + strTypeFilter;

			// dv_Ration is null until the first tree selection fills the grid, so the view flags
			// are only re-applied once it exists.
			if (dv_Ration!=null)
			{
				dv_Ration.AllowDelete=false;
				dv_Ration.AllowEdit = true;
				dv_Ration.AllowNew = false;
			}
			
			button_OK.Enabled=true;
		}//--end of IniData
		private void BudgetSelectDlg_Load(object sender, System.EventArgs e)
		{	
			// dt_Ration is only null when the constructor failed its connection or version check,
			// so the dialog closes without loading.
			if (dt_Ration==null)
			{
				this.Close();
				return;
			}
			try
			{
				// Set while m_bHasLoaded is still false, so the combo box handler ignores this
				// change instead of asking to save and reloading.
				comboBox_RationList.SelectedValue=m_nCodeLibID;
				m_bHasLoaded=true;
				m_bInSetup=true;

				// m_bHasLoaded must be true before this call, otherwise FillLeftBottomView returns
				// without building the tree.
				FillLeftBottomView();//填充定额库窗口的目录视图

				//填充和定额显示方案有关的表格数据
				IniData();

				//在初始化时屏蔽左边目录视图的区域选择事件
				treeView_Control.AfterCheck+=new TreeViewEventHandler(this.treeView_Control_AfterCheck);
				// The tree handlers are attached only after the tree is filled. Setting Checked
				// while building nodes would otherwise run treeView_Control_AfterCheck and rewrite
				// 定额显示方案表 for each node.
				treeView_Control.AfterSelect += new TreeViewEventHandler(this.treeView_Control_AfterSelect);
				treeView_Control.BeforeSelect += new TreeViewCancelEventHandler(this.treeView_Control_BeforeSelect);
				treeView_Control.BeforeCheck +=new TreeViewCancelEventHandler(this.treeView_Control_BeforeCheck );

				m_bInSetup=false;
			}
			catch (Exception x)
			{
				m_bInSetup=false;
				MessageBox.Show(x.Message);
			}

			//保存数据修改标记
			bModified=false;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{		
			SaveData();
		}

		private void dataGrid_Ration_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Reacts only after a mouse press in the grid. Cell changes made from the keyboard
				// or from code leave m_hittest null.
				if (m_hittest==null)
				{
					return;
				}
				// A left click in column 2 flips 显示 on the current row. Right clicks are handled
				// by the Click handler instead.
				if (m_bRightMouse==false && m_hittest.Column==2)//用鼠标左键单击，而不是选择行时引发该事件
				{
					DataView dv = dataGrid_Ration.DataSource as DataView;
					if (dv.Count<=dataGrid_Ration.CurrentRowIndex)
						return;
					DataRowView dvr = dv[dataGrid_Ration.CurrentRowIndex];
					// Writes 0 or 1 rather than a bool. For example, a row showing true becomes 0.
					dvr["显示"]=(Convert.ToBoolean(dvr["显示"]))?(0):(1);
					bModified = true;
					// Cleared so that the next cell change without a fresh mouse press does not
					// toggle again.
					m_hittest=null;
				}
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}
		/// <summary>
		/// 填充窗体上所有的视图(Begin)
		/// </summary>
		/// <returns></returns>
		private bool FillBottomTreeView(TREEITEMDATA nodeType)//填充窗口的左下方的树视图
		{
			try
			{
				// FillLeftBottomView as shown returns true or throws, so failures reach the catch
				// below as exceptions and are shown as a message.
				if (!FillLeftBottomView())
				{
					throw new Exception("读取定额信息错误！定额数据信息不完全！请重新安装本软件！");
				}				
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message,GlobalVariant.TitleString);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 填充“定额库”窗口中左下方的树视图
		/// </summary>
		private bool FillLeftBottomView()//填充窗口的左下方的树视图
		{
			// Before Load the tree is left empty, but the call still reports success.
			if (!m_bHasLoaded) return true;
			treeView_Control.BeginUpdate();
			NorvaNia.Tool.OpenRationConnection();
			//从数据库中读取所有章节节的信息
			DataTable dtCodeInfo=new DataTable("CODEDISINFO");
			// Hidden-item rows of the current library. A row with a 章ID hides that chapter, and a
			// row with a 节ID hides that section or subsection. Nodes without a matching row start
			// checked.
			OleDbDataAdapter dac=NorvaNia.Tool.GetRationDataAdapter(
				string.Format("Select 定额库ID,章ID,节ID From 定额显示方案表 Where 定额库ID={0}",m_nCodeLibID));
			dac.Fill(dtCodeInfo);							
			OleDbDataAdapter ad=NorvaNia.Tool.GetRationDataAdapter(
				string.Format("Select ID,名称 From {0} Where 定额库ID = {1}","定额手册名表",m_nCodeLibID));
			
			DataTable bookAdapter=new DataTable("BOOK");
			ad.Fill(bookAdapter);
			// Cleared before rebuilding, so a library switch does not leave the previous library's
			// nodes behind.
			treeView_Control.Nodes.Clear();
			foreach (DataRow drBook in bookAdapter.Rows)
			{
				TreeNode tnBook=AddTreeNodeToLBView(
					treeView_Control.Nodes,
					new CodeType(CODETYPE.kindBook,(int)drBook["ID"]),
					(string)drBook["名称"]
					);
				// Books always start checked; their check state is not read from 定额显示方案表.
				tnBook.Checked=true;

				OleDbDataAdapter chapterAdapter=NorvaNia.Tool.GetRationDataAdapter(
					string.Format( "Select ID,章序号,名称 From 定额手册章表 Where 手册ID = {0} Order By 章序号",drBook["ID"]));
				DataTable chapterTab=new DataTable("CHAPTER");
				chapterAdapter.Fill(chapterTab);

				foreach (DataRow drChapter in chapterTab.Rows)
				{
					//查找此章的节、小节
					DataRow[] drsDisinfoChapter=dtCodeInfo.Select(string.Format("章ID = {0}", drChapter["ID"]));
					//将章添加入树视图
					TreeNode tnChapter=AddTreeNodeToLBView(
						tnBook.Nodes,
						new CodeType(CODETYPE.kindChapter,(int)drChapter["ID"]),
						GetChapterString(CODETYPE.kindChapter,(string)drChapter["名称"],(int)drChapter["章序号"])
						);
					// A chapter is checked only when no row of the scheme table names it.
					tnChapter.Checked=(drsDisinfoChapter.Length<=0);

					OleDbDataAdapter subadapter=NorvaNia.Tool.GetRationDataAdapter(
						string.Format("Select ID,节序号,小节序号,节名称,小节名称 " +
						"From 定额手册节表 " +
						"Where 章ID = {0} " +
						"Order by 节序号,小节序号"
						,drChapter["ID"])
						);				
					DataTable subTable=new DataTable("SECTION");
					subadapter.Fill(subTable);
					// Rows arrive ordered by 节序号 and then 小节序号, so all rows of one section are
					// contiguous. The loop relies on this when it skips ahead below.
					int countOfRows=subTable.Rows.Count;
					for (int i=0;i<countOfRows;i++)//某个章的所有节、小节
					{
						DataRow drSection=subTable.Rows[i];
						// Each section node takes the ID and 节名称 of the first row of its group.
						// GetSectionID's lookup of 小节序号 0 or 1 matches this when subsections are
						// numbered from 1.
						TreeNode tnSection=AddTreeNodeToLBView(
							tnChapter.Nodes,
							new CodeType(CODETYPE.kindSection,(int)drSection["ID"]),
							GetChapterString(CODETYPE.kindSection,(string)drSection["节名称"],(int)drSection["节序号"])
							);//显示在树视图上统一称“节”
						
						// A positive 小节序号 is treated as a section with subsections. Every row that
						// shares its 节序号 becomes a child node, the first row included.
						if ((int)drSection["小节序号"]>0)
						{
                            //排序 小节			
							DataRow[] drsSubSections=subTable.Select(string.Format("节序号 = {0}",drSection["节序号"]),"小节序号");

							foreach (DataRow drSubSection in drsSubSections)
							{
								//---Begin 查找隐藏的小节
								DataRow[] drsDisinfoSubSection=dtCodeInfo.Select(string.Format("节ID = {0}", drSubSection["ID"]));
								//---End 查找隐藏的小节

								TreeNode tnSubSection=AddTreeNodeToLBView(
									tnSection.Nodes,
									new CodeType(CODETYPE.kindNodule,(int)drSubSection["ID"]),
									GetChapterString(CODETYPE.kindNodule,(string)drSubSection["小节名称"],(int)drSubSection["小节序号"])
									);

                                // A subsection starts checked only when its chapter is checked and
                                // the scheme table has no row for its ID.
                                tnSubSection.Checked=tnChapter.Checked && drsDisinfoSubSection.Length <= 0 && tnChapter.Checked;
							}
							// Skips the rest of the group; with the loop's own increment, i then
							// lands on the next section. Example: rows 3, 4 and 5 share 节序号 2, so
							// i becomes 5 here and then 6.
							i+=drsSubSections.Length-1;

							// The section node is checked when at least one of its subsections is.
							// Under an unchecked chapter everything stays unchecked.
							if (tnChapter.Checked)
							{
								foreach (TreeNode tnNodule in tnSection.Nodes)
								{
									if (tnNodule.Checked)
									{
										tnSection.Checked=true;
										break;
									}
								}
							}
						}
						else if (tnChapter.Checked)
						{
							//---Begin 查找隐藏的节
							DataRow[] drsDisinfoSection=dtCodeInfo.Select(string.Format("节ID={0}",drSection["ID"]));
							// A section without subsections is checked unless the table hides its
							// ID. Under an unchecked chapter it is left unchecked.
							tnSection.Checked=(drsDisinfoSection.Length<=0);
							//---End 查找隐藏的节
						}
					}
				}
				// Only the book level is expanded; chapters stay collapsed.
				tnBook.Expand();
			}
			treeView_Control.EndUpdate();
			return true;
		}
		//--End of FillLeftBottomView
		
		private string GetChapterString(CODETYPE codeType,string text,int nIndex)
		{
			// Subsections get a plain Arabic prefix; for example, 3 and "text" give "3. text".
			if (codeType==CODETYPE.kindNodule)
			{
				return nIndex.ToString()+". "+text;
			}
			// Chapters and sections get a 第…章 or 第…节 label with the number written in Chinese
			// numerals.
			System.Text.StringBuilder strBuilder=new System.Text.StringBuilder(50);
			strBuilder.Append("第");
			string strIndex=nIndex.ToString();
			int indexLen=strIndex.Length;
			int nTotalLen=0;
			System.Collections.Stack dataConvert=new Stack();
			string[] sRelation={"","一","二","三","四","五","六","七","八","九"};
			string[] sLevel={"","十","百","千","万","十万"};
			// Walks the digits from the last one to the first, pairing each digit's numeral with
			// its place word from sLevel. sLevel has six entries, so numbers of up to six digits
			// are covered. Example: for 12, the units digit gives "二" and the tens digit gives
			// "一十".
			for (int i=indexLen-1;i>-1;i--)
			{
				int j=int.Parse(strIndex[i].ToString());
				System.Text.StringBuilder sBuilder=new System.Text.StringBuilder(10);
				sBuilder.Append(sRelation[j]);
				sBuilder.Append(sLevel[nTotalLen]);
				nTotalLen++;
                // Pushing onto a stack reverses the order, so popping below yields the highest
                // place first. Empty pieces, such as a 0 in the units place, are not pushed. For
                // 12 a chapter label reads 第一十二章.
                if (sBuilder.Length>0)
				{
					dataConvert.Push(sBuilder);
				}
			}

			while (dataConvert.Count>0)
			{
				strBuilder.Append((System.Text.StringBuilder)dataConvert.Pop());
			}

			// Any other code type gets no suffix, only the numeral.
			switch (codeType)
			{
				case CODETYPE.kindChapter:
					strBuilder.Append("章");
					break;
				case CODETYPE.kindSection:
					strBuilder.Append("节");
					break;
			}
			strBuilder.Append(" ");
			strBuilder.Append(text);
			return strBuilder.ToString();
		}//--end of GetChapterString

		//将章、节、小节、节作为一个块添加入TreeView控件中
		private TreeNode AddTreeNodeToLBView(TreeNodeCollection nodes, CodeType type, string name)
		{
			// Each kind uses a pair of image indexes from the tree's image list, the second for
			// the selected state. Anything that is not a book, chapter or section is drawn as a
			// subsection. Tag keeps the CodeType so later handlers can read its kind and ID.
			TreeNode tn=null;
			if (type.IsBook())
			{
				tn=new TreeNode(name,0,1);
			}
			else if (type.IsChapter())
			{
				tn=new TreeNode(name,2,3);
			}
			else if (type.IsSection())
			{
				tn=new TreeNode(name,4,5);
			}
			else 
			{
				tn=new TreeNode(name,6,7);
			}
			tn.Tag=type;
			nodes.Add(tn);
			return tn;
		}
		/// <summary>
		/// 填充窗体上所有的视图(End)
		/// </summary>
		private bool FillBottomRightViewAccording(CodeType info)//info是“定额库”树视图中左下方的树视图选中节点的类型对象
		{
			// Detached while the table is refilled, so loading rows does not raise RowChanged and
			// set bModified. It is reattached at the end.
			dt_Ration.RowChanged-=new DataRowChangeEventHandler(dt_RationRow_Changed);

			string strFilter="";
			// Each kind selects the 标准定额表 rows of all subsections beneath it. A book goes through
			// its chapters and a chapter is matched directly. A section takes every row sharing
			// its 节序号 in the same chapter, and a subsection is matched by its own ID.
			if (info.IsBook())//info是“书(手册)”
			{
				strFilter=string.Format(
					"Select * " +
					"From {0} " +
					"Where 小节ID in (Select ID as 小节ID From 定额手册节表 Where 章ID in (Select ID as 章ID From 定额手册章表 Where 手册ID = {1})) order by 小节ID",
					"标准定额表",info.ID
					);
			}
			else if (info.IsChapter())//info是“章”
			{
				strFilter = string.Format(
					"Select * From {0} Where 小节ID in (Select ID as 小节ID From 定额手册节表 Where 章ID  = {1}) order by 小节ID",
					"标准定额表",info.ID
					);
			}
			else if (info.IsSection())//info是“节”
			{
				strFilter = string.Format(
					"Select * " +
					"From {0} " +
					"Where 小节ID in (SELECT A.ID AS 小节ID FROM 定额手册节表 AS A, (Select 节序号,章ID From 定额手册节表 Where ID = {1}) AS B WHERE A.节序号 = B.节序号 And A.章ID = B.章ID) " + 
					"Order by 小节ID",
					"标准定额表",info.ID);
			}
			else if (info.IsNodule())//info是“小节”
			{
				strFilter = string.Format(
					"Select * " +
					"From {0} " +
					"Where 小节ID = {1}",
					"标准定额表",info.ID);
			}
			else 
			{
				strFilter =string.Format(
					"Select * " +
					"From {0} " +
					"Where 小节ID = -1",
					"标准定额表");
			}

			da_Ration = NorvaNia.Tool.GetRationDataAdapter(strFilter);
			// The same DataTable is cleared and refilled, so the view bound to the grid keeps
			// working without rebinding.
			dt_Ration.Clear();
			da_Ration.Fill(dt_Ration);

			// The view is created and bound on the first fill only; later fills reuse it.
			if (dataGrid_Ration.DataSource==null)
			{
				dv_Ration=new DataView(dt_Ration,"","",DataViewRowState.CurrentRows);
				dataGrid_Ration.DataSource=dv_Ration;
				dv_Ration.AllowDelete=false;
				dv_Ration.AllowEdit=true;
				dv_Ration.AllowNew=false;
			}

			dt_Ration.RowChanged+=new DataRowChangeEventHandler(dt_RationRow_Changed);
			if (dt_Ration.Rows.Count != dv_Ration.Count)
			{
				MessageBox.Show("Bug");
			}
			
			return true;
		}
		//--End of FillRightView 右视图填充		
		/// <summary>
		/// 当左下角目录视图的选定节点改变时,填充右上边格网控件的内容
		/// </summary>
		private void treeView_Control_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{							
			// Grid handlers are detached so that moving the current cell below does not count as a
			// click and toggle 显示. All of them are reattached after the try block, even when
			// filling throws.
			dataGrid_Ration.DoubleClick-=new EventHandler(this.dataGrid_Ration_DoubleClick);
			dataGrid_Ration.MouseDown-=new MouseEventHandler(this.dataGrid_Ration_MouseDown);
			dataGrid_Ration.Click-=new EventHandler(dataGrid_Ration_Click);
			dataGrid_Ration.CurrentCellChanged-=new EventHandler(this.dataGrid_Ration_CurrentCellChanged);
			dt_Ration.RowChanged-=new DataRowChangeEventHandler(this.dt_RationRow_Changed);
			try
			{
				FillBottomRightViewAccording(e.Node.Tag as CodeType);

				ReFillOtherTable();
            	// Puts the current cell on the first row, or on -1 when the node has no rations.
            	dataGrid_Ration.CurrentCell = new DataGridCell(dv_Ration.Count>0?0:-1,0);
				dataGrid_Ration.CurrentRowIndex = dv_Ration.Count>0?0:-1;
			}
			catch(Exception )
			{
			}
			dt_Ration.RowChanged+=new DataRowChangeEventHandler(dt_RationRow_Changed);
			dataGrid_Ration.DoubleClick+=new EventHandler(this.dataGrid_Ration_DoubleClick);
			dataGrid_Ration.MouseDown+=new MouseEventHandler(this.dataGrid_Ration_MouseDown);
			dataGrid_Ration.Click+=new EventHandler(dataGrid_Ration_Click);
			dataGrid_Ration.CurrentCellChanged+=new EventHandler(this.dataGrid_Ration_CurrentCellChanged);
			//设置数据修改标记
			bModified=false;
		}
		
		/// <summary>
		/// 数据没有保存就切换节点时，询问用户
		/// </summary>
		private void treeView_Control_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Runs before AfterSelect refills dt_Ration, so unsaved 显示 edits have to be saved or
			// rejected here. Otherwise they would be cleared along with the old rows.
			if (this.bModified)//改变了数据后，没有保存
			{
				DialogResult dlgResult = MessageBox.Show(this,"显示信息被修改，是否保存？",GlobalVariant.TitleString,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if (dlgResult==DialogResult.Yes)
				{
					SaveData();
				}
				else if (dlgResult==DialogResult.No)//放弃接受更改
				{
					dt_Ration.RejectChanges();
				}
				else
				{
					//不切换节点
					e.Cancel=true;
				}
			}
		}
		
		protected override void WndProc(ref Message m)
		{
			const int WM_SYSCOMMAND = 0x112;
			
			// System commands are compared after masking off the low four bits, as Windows
			// requires for the command value in WParam.
			if (m.Msg==WM_SYSCOMMAND)
			{
				DialogResult dlgResult;
				// Only the one command value compared here prompts, and only when edits are
				// unsaved. Other system commands pass straight on.
				if ((m.WParam.ToInt32() & 0xFFF0)==0xf060 && bModified)
				{
					dlgResult=MessageBox.Show(this,"显示信息被修改，是否保存？",GlobalVariant.TitleString,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
					if (dlgResult==DialogResult.Yes)//则保存数据
					{
						SaveData();
					}
					else if (dlgResult==DialogResult.Cancel)
					{
						// Returning without calling base.WndProc swallows the command, so the
						// window stays open with its edits. Answering No lets the command proceed
						// without saving.
						return;
					}
				}
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// 记录格网的当前行索引
		/// </summary>
		private void ReFillOtherTable()
		{
			m_nCurrentRowIndex=dataGrid_Ration.CurrentRowIndex;
		}

		/// <summary>
		/// 设置选定范围
		/// </summary>
		private void SetSelectedChapterOrSection(int nBook,int nChapter,int nSection,int nNodule)
		{
			// The arguments are sequence numbers (手册序号, 章序号, 节序号, 小节序号), not IDs. Selecting the
			// found node raises AfterSelect, which fills the grid.
			TreeNode tn=FindTreeNode(nBook,nChapter,nSection,nNodule);

			if (tn != null)
			{
				treeView_Control.SelectedNode = tn;
			}
		}

		/// <summary>
		/// 根据传入的章节号设置 目录树型视图选择项 和 右上边的格网控件
		/// </summary>
		/// <returns>返回是否找到指定的节点</returns>
		private TreeNode FindTreeNode(int nBook,int nChapter,int nSection,int nNodule)
		{			
			int nBookID=0;
			int nChapterID=0;
			int nSectionID=0;
			int nNoduleID=0;

			// Each level is looked up only when the level above was found and the requested number
			// is positive. A 0 argument stops the descent there, and FindTreeNodeByID returns the
			// deepest node it matches.
			if (GetBookID(nBook,out nBookID) && nChapter>0)
			{
				GetChapterID(nChapter,nBookID,out nChapterID);
				if (nSection>0)
				{
					GetSectionID(nSection,nChapterID,out nSectionID);
					if (nNodule>0)
					{
						// Subsections are rows of the same table as sections, so the lookup
						// combines the section's 节序号 with the chapter ID.
						GetNoduleID(nSection,nNodule,nChapterID,out nNoduleID);
					}
				}
			}

			return FindTreeNodeByID(nBookID,nChapterID,nSectionID,nNoduleID);
		}

		private bool GetBookID(int nBook, out int nBookID)
		{
			OleDbCommand odcBook = NorvaNia.Tool.GetRationCommand(
				string.Format("Select ID From 定额手册名表 Where 定额库ID = {0} And 手册序号 = {1}",m_nCodeLibID,nBook));
			
			// ExecuteScalar gives null when there is no row and DBNull for a null ID. Both count
			// as not found, with an ID of 0.
			object oBook=odcBook.ExecuteScalar();
			if (oBook==null || oBook==DBNull.Value)
			{
				nBookID=0;
				return false;
			}
			nBookID = (int)oBook;
			return true;
		}

		private bool GetChapterID(int nChapter, int nBookID, out int nChapterID)
		{
			OleDbCommand odcChapter = NorvaNia.Tool.GetRationCommand(
				string.Format("Select ID From 定额手册章表 Where 手册ID = {0} And 章序号 = {1}",nBookID,nChapter));
			object oChapter=odcChapter.ExecuteScalar();
			if (oChapter==null || oChapter==DBNull.Value)
			{
				nChapterID=0;
				return false;
			}
			nChapterID = (int)oChapter;

			return true;
		}

		private bool GetSectionID(int nSection, int nChapterID, out int nSectionID)
		{
			// Matches the row with 小节序号 0 (a section without subsections) or 1 (a first
			// subsection). This is the row whose ID the tree gives the section node.
			OleDbCommand odcSection = NorvaNia.Tool.GetRationCommand(
				string.Format("Select ID From 定额手册节表 Where 章ID = {0} And 节序号 = {1} And (小节序号  = 0 Or 小节序号 = 1)",
				nChapterID,nSection));
			object oSection=odcSection!=null?odcSection.ExecuteScalar():null;
			if (oSection==null || oSection==DBNull.Value)
			{
				nSectionID=0;
				return false;
			}
			nSectionID = (int)oSection;

			return true;
		}

		private bool GetNoduleID(int nSection, int nNodule, int nChapterID, out int nNoduleID)
		{
			OleDbCommand odcNodule = NorvaNia.Tool.GetRationCommand(
				string.Format("Select ID From 定额手册节表 Where 章ID = {0} And 节序号 = {1} And 小节序号  = {2}",
				nChapterID,nSection,nNodule));
			object oNodule=odcNodule!=null?odcNodule.ExecuteScalar():null;
			if (oNodule==null || oNodule==DBNull.Value)
			{
				nNoduleID=0;
				return false;
			}
			nNoduleID = (int)oNodule;

			return true;
		}

		/// <summary>
		/// 根据IID值查找树视图中相应的节点
		/// </summary>
		/// <returns>返回匹配最多的节点</returns>
		private TreeNode FindTreeNodeByID(int nBookID,int nChapterID,int nSectionID,int nNoduleID)
		{
			TreeNode tnTemp=null;
			// Returns null when no book is requested or the tree is empty.
			if (nBookID==0 || treeView_Control.Nodes.Count==0) 
				return tnTemp;			
			int index=0;
			int count=treeView_Control.Nodes.Count;
			foreach(TreeNode tnBook in treeView_Control.Nodes)
			{
				CodeType ocInfo = tnBook.Tag as CodeType;
				if (ocInfo.IsBook() && ocInfo.ID == nBookID)
				{
					tnTemp=tnBook;
					break;
				}
				index++;
			}
			// index reaching count means the loop found no match, so the deepest node found so far
			// is returned. Example: if the book and chapter match but the section ID is absent,
			// the chapter node comes back.
			if (nChapterID==0 || index == count) 
				return tnTemp;
			index=0;
			count=tnTemp.Nodes.Count;
			foreach(TreeNode tn2 in tnTemp.Nodes)
			{
				CodeType ci = tn2.Tag as CodeType;
				if (ci.IsChapter() && ci.ID==nChapterID)
				{
					tnTemp=tn2;
					break;
				}
				index++;
			}
			if (nSectionID==0 || index==count) 
				return tnTemp;
			index=0;
			count=tnTemp.Nodes.Count;
			foreach(TreeNode tn2 in tnTemp.Nodes)
			{
				CodeType ci=tn2.Tag as CodeType;
				if (ci.IsSection() && ci.ID==nSectionID)
				{
					tnTemp=tn2;
					break;
				}
				index++;
			}
			if (nNoduleID==0 || index==count) 
				return tnTemp;
			foreach(TreeNode tn2 in tnTemp.Nodes)
			{
				CodeType ci=tn2.Tag as CodeType;
				if (ci.IsNodule() && ci.ID==nNoduleID)
				{
					tnTemp=tn2;
					break;
				}		
			}
			return tnTemp;
		}


		/// <summary>
		/// 根据指定的参数设置当前定额
		/// </summary>
		private void SetSelectedRationCode()
		{
			// Acts only while the dialog is loading.
			if (!m_bInSetup) return;

			// Find searches the view's sort key, so the sort must be set to 定额编号 before the code
			// is looked up.
			dv_Ration.Sort="[定额编号]";
			string sRationCode = m_strDefaultRationCode;

			if (m_strDefaultRationCode.Length==0)
			{
				// With no default code, the first row passing m_strRationFilletString supplies
				// one. If no row matches, sRationCode stays empty.
				DataRow[] drs = dt_Ration.Select(m_strRationFilletString);
				if (drs.Length>0)
				{
					sRationCode = drs[0]["定额编号"].ToString();
				}
			}

			int index=dv_Ration.Find(sRationCode);

			//移动当前定额到指定定额
			if (index>=0 && dv_Ration.Count>0)
			{
				// Find returns -1 when the code is absent, which leaves the selection unchanged.
				dataGrid_Ration.Select(index);
				dataGrid_Ration.CurrentRowIndex=index;
			}
		}

		#region " 数据处理 "
		private void dt_RationRow_Changed(object sender,DataRowChangeEventArgs e)
		{
			// Any committed row change marks the data unsaved. Refills detach this handler first.
			bModified=true;
		}

		private void dataGrid_Ration_DoubleClick(object sender, System.EventArgs e)
		{
					
		}
		/// <summary>
		/// Records the button, the position in grid coordinates and what was hit, for the
		/// CurrentCellChanged and Click handlers that follow the press.
		/// </summary>
		private void dataGrid_Ration_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_bRightMouse=(e.Button==MouseButtons.Right);
			m_mousePosition=new Point(e.X,e.Y);
			m_hittest=dataGrid_Ration.HitTest(m_mousePosition);
		}
		private void dataGrid_Ration_Click(object sender, EventArgs e)
		{
			if (m_bRightMouse && m_hittest!=null)
			{
				// Right clicks outside any row, on the header or empty space, open no menu.
				if (m_hittest.Row<0)
					return;
				ArrayList selectedRows=new ArrayList();
				DataView dv = dataGrid_Ration.DataSource as DataView;
				// Collects the indexes of selected rows. Only their count is used, to decide
				// whether the first two items are enabled.
				for (int i=dv.Count-1;i>-1;i--)
				{
					if (dataGrid_Ration.IsSelected(i)) selectedRows.Add(i);
				}
				string[] items = null;
				items = new string[]
							{
								"设为显示(&S)",
								"设为不显示(&H)",
								"-",
								"全选(&A)"
							};
				contextMenu_Popup.MenuItems.Clear();
				for (int i=0;i<items.Length;i++)
				{
                    System.Windows.Forms.MenuItem mi = new System.Windows.Forms.MenuItem();
					// After Add, the item's Index equals its position i. menuItem_Click passes
					// that on as the function number: 0 shows and 1 hides.
					mi.Index=i;
					mi.Text = items[i];
					contextMenu_Popup.MenuItems.Add(mi);
					if (mi.Text!="-")
					{
						// With nothing selected, the show and hide entries are disabled while 全选
						// stays active. The separator gets no handler.
						if (selectedRows.Count==0 && i<2)
						{
							mi.Enabled=false;
						}
						else
							mi.Click += new EventHandler(menuItem_Click);
					}
				}
				// The press position is in grid coordinates. It goes to the screen and back into
				// form coordinates because the menu is shown relative to the form.
				contextMenu_Popup.Show(this,this.PointToClient(dataGrid_Ration.PointToScreen(m_mousePosition)));
			}
		}
		private void menuItem_Click(object sender, EventArgs e)
		{
			MenuItem mi = sender as MenuItem;
			int nFuncIndex = mi.Index;
			// 全选 only selects rows and changes no data, so it returns before bModified is set.
			if (mi.Text.StartsWith("全选"))
			{
				for (int i=0;i<dv_Ration.Count;i++)
					dataGrid_Ration.Select(i);
				return;
			}
			ModifyDisplayInfo(nFuncIndex);
			bModified=true;
		}
		private void ModifyDisplayInfo(int nFuncIndex)
		{
			// Item 0 shows and any other index hides. Every selected row in the bound view gets
			// the same value.
			bool bDisplay=(nFuncIndex==0);
			DataView dv = dataGrid_Ration.DataSource as DataView;
			for (int i=dv.Count-1;i>-1;i--)
			{
				if (dataGrid_Ration.IsSelected(i))
				{
					dv[i]["显示"]=(bDisplay);
				}
			}
			// Repaints so the bool column shows the new values at once.
			dataGrid_Ration.Invalidate();
		}
		#endregion

		public string DeviceName
		{
			set
			{
				this.m_DeviceName=value;
			}
		}

		public string DeviceInquiryIndex
		{
			set
			{
				try
				{
					// A value that is not an integer leaves the previous index in place.
					this.m_nDeviceInquiryIndex=int.Parse(value);
				}
				catch(Exception )
				{}
			}
		}

		private void treeView_Control_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		
		}

		#region 树视图的复选框被选中或取消选中时修改设置数据

		/// <summary>
		/// 树视图的复选框被选中或取消选中时修改设置数据
		/// </summary>
		private void treeView_Control_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			NorvaNia.Tool.OpenRationConnection();
			
			//检查“节”
			CodeType info = e.Node.Tag as CodeType;
			// Nodes without a CodeType tag are ignored.
			if (info==null) return;

			// Both check handlers are detached while the cascade sets Checked on other nodes, so
			// those changes do not each rewrite the table. Only the node the user clicked is
			// written below.
			treeView_Control.AfterCheck-=new TreeViewEventHandler(this.treeView_Control_AfterCheck);
			treeView_Control.BeforeCheck-=new TreeViewCancelEventHandler(this.treeView_Control_BeforeCheck );
			//改变了一个节点的复选状态，继而改变 其下子节点 或 当前节点的父节点 的状态
			CheckAllChildrenByParent(e.Node,!info.IsBook());
			treeView_Control.AfterCheck+=new TreeViewEventHandler(this.treeView_Control_AfterCheck);
			treeView_Control.BeforeCheck+=new TreeViewCancelEventHandler(this.treeView_Control_BeforeCheck );

			// The cascade has already run, so the writes below see the updated parents. For
			// example, unchecking the last checked section of a chapter leaves the chapter
			// unchecked, and InvisibleSectionInBase then hides the whole chapter.
			if (info.IsBook())
			{
				if (e.Node.Checked)
				{
					VisibleAllChaptersInBase(info.ID,null);
				}
				else
				{
					InvisibleAllChaptersInBase(info.ID);
				}
			}
			else if (info.IsChapter())
			{
				if (e.Node.Checked)
				{
					VisibleAllSectionInBase(info.ID,null);
				}
				else
				{
					InvisibleAllSectionsInBase(info.ID);
				}
			}		
			else if (info.IsSection())
			{
				if (e.Node.Checked)
				{
					VisibleSectionInBase(e.Node,null);
				}
				else
				{
					InvisibleSectionInBase(e.Node);
				}
			}
			else if (info.IsNodule())
			{
				if (e.Node.Checked)
				{
					VisibleNodule(e.Node,null);
				}
				else
				{
					InvisibleNodule(e.Node);
				}
			}
		}
		/// <summary>
		/// 通过子节点,向上取消复选框的状态
		/// </summary>
		private void UnCheckAllParentByChildren(TreeNode node)
		{
			// Walks up while each level has no checked child left. It stops at the first parent
			// that still has one, that is already unchecked, or at the root. Example: unchecking
			// the only checked subsection unchecks its section, and then the chapter if no other
			// section is checked.
			if (node.Checked) 
				return;
			TreeNode parentNode=node.Parent;
			if (parentNode==null) 
				return;
			if (!parentNode.Checked) 
				return;
			foreach(TreeNode tnTemp in parentNode.Nodes)
			{
				if (tnTemp.Checked)
					return;
			}
			parentNode.Checked = false;
			UnCheckAllParentByChildren(parentNode);
		}

		/// <summary>
		/// 通过父节点,向下取消复选框的状态
		/// </summary>
		private void CheckAllChildrenByParent(TreeNode nodeParent,bool bCheckParent)
		{
			//改变除了父节点以上的节点的状态
			if (bCheckParent)
			{
				if (nodeParent.Checked) //由未选中转变成选状态
				{
					// Checking a node checks its ancestors up to the first one that is already
					// checked.
					for (TreeNode node = nodeParent;node.Parent!=null;node=node.Parent)
					{
						//将父节点的状态
						if (node.Parent.Checked) break;
                        node.Parent.Checked=true;
					}
				}
				else
				{
					UnCheckAllParentByChildren(nodeParent);
				}
			}
			//nodeparent子树下的所有子节点都要和nodeparent保持同样的选定状态
			foreach(TreeNode tn in nodeParent.Nodes)
			{
				// Every descendant takes the node's state. The recursive call passes false, so
				// descendants do not touch their parents again.
				tn.Checked=nodeParent.Checked;
				CheckAllChildrenByParent(tn,false);
			}
		}

		/// <summary>
		/// 在基表中显示某个手册下所有的章(调整 定额显示方案表)；
		/// </summary>
		/// <returns></returns>
		bool  VisibleAllChaptersInBase(int bookID,OleDbTransaction trans)
		{
			try
			{
                // Removes every scheme row that names a chapter of the book or a section of one of
                // its chapters; Group By yields each row ID once. Visibility is the absence of a
                // row, so this shows the whole book.
                string str=string.Format("Delete From 定额显示方案表 Where ID In (Select A.ID From 定额显示方案表 A,定额手册节表 B,定额手册章表 C Where C.手册ID={0} And B.章ID=C.ID And (A.章ID=C.ID Or A.节ID=B.ID) Group By A.ID)"	,bookID);
				OleDbCommand odc;
				// Without a caller transaction the command comes from GetRationCommand. With one,
				// it is bound to that transaction so it commits or rolls back together with the
				// caller's work.
				if (trans==null)
				{
					NorvaNia.Tool.OpenRationConnection();
					odc=NorvaNia.Tool.GetRationCommand(str);
				}
				else
				{
					odc=new OleDbCommand(str,NorvaNia.Tool.ConnectionRation,trans);
				}
				
				odc.ExecuteNonQuery();
			}
			catch(Exception )
			{
				// Failures are reported only through the false return.
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中隐藏某个手册下所有的章(调整 定额显示方案表)；
		/// </summary>
		/// <returns></returns>
		bool InvisibleAllChaptersInBase(int bookID)
		{
			OleDbTransaction tans=null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				// The delete and the insert share one transaction, so the book ends either fully
				// hidden or unchanged. Deleting first drops section rows and avoids a second
				// chapter row for the same chapter.
				tans=NorvaNia.Tool.ConnectionRation.BeginTransaction();

				//执行删除及插入指令
				//删除
				VisibleAllChaptersInBase(bookID,tans);
				//插入
				OleDbCommand odc1 = new OleDbCommand(string.Format("Insert Into 定额显示方案表 (章ID,定额库ID,节ID) Select ID As 章ID,{1} As 定额库ID,0 As 节ID From 定额手册章表 Where 手册ID={0}",bookID,m_nCodeLibID),NorvaNia.Tool.ConnectionRation,tans);			

				// Inserts one row per chapter of the book with 节ID 0, the form that
				// FillLeftBottomView reads back as a hidden chapter.
				odc1.ExecuteNonQuery();
				tans.Commit();
			}
			catch(Exception )
			{
				try
				{
					// Rollback errors are swallowed, so the method still returns false.
					if (tans!=null)
					{
						tans.Rollback();
					}
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中显示某一章下面所有节
		/// </summary>
		public bool VisibleAllSectionInBase(int nChapterID,OleDbTransaction trans)
		{
            OleDbTransaction sqlTransaction=null;
			try
			{
				// Opens its own transaction only when none is passed. Commit and rollback below
				// likewise apply only to a transaction it opened itself.
				if (trans==null)
				{
					NorvaNia.Tool.OpenRationConnection();
					sqlTransaction = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				}
				else
					sqlTransaction = trans;

				string strDelete1 = string.Format(
					"delete from 定额显示方案表 where 章ID={0}",nChapterID);
				OleDbCommand odc1 = new OleDbCommand(strDelete1,NorvaNia.Tool.ConnectionRation,sqlTransaction);				
				// Two deletes run: first the chapter's own row, then the rows for every section or
				// subsection of the chapter, which leaves the chapter fully visible.
				odc1.ExecuteNonQuery();

				string strDelete2 = string.Format(
					"delete from 定额显示方案表 where 节ID in (select ID from 定额手册节表 where 章ID={0})",nChapterID);
				OleDbCommand odc2 = new OleDbCommand(strDelete2,NorvaNia.Tool.ConnectionRation,sqlTransaction);				
				odc2.ExecuteNonQuery();

				if (trans==null)
				{
					sqlTransaction.Commit();
				}
			}
			catch(Exception )
			{
				try
				{
					if (trans==null && sqlTransaction!=null)
					{
						sqlTransaction.Rollback();
					}
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中隐藏某一章下面所有节
		/// </summary>
		public bool InvisibleAllSectionsInBase(int nChapterID)
		{
			NorvaNia.Tool.OpenRationConnection();
            OleDbTransaction sqlTransaction = NorvaNia.Tool.ConnectionRation.BeginTransaction();
			try
			{
				// Clears the chapter's rows first, so a single chapter row with 节ID 0 replaces any
				// section rows.
				VisibleAllSectionInBase(nChapterID,sqlTransaction);
				
				string strInsert = string.Format(
					"Insert Into 定额显示方案表 (定额库ID,章ID,节ID) Values ({0},{1},0)",m_nCodeLibID,nChapterID);
				OleDbCommand odc2=new OleDbCommand(strInsert,NorvaNia.Tool.ConnectionRation,sqlTransaction);
				odc2.ExecuteNonQuery();
				sqlTransaction.Commit();
			}
			catch(Exception )
			{
				sqlTransaction.Rollback();
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中显示某节(调整 定额显示方案表)
		/// </summary>
		public bool VisibleSectionInBase(TreeNode secNode,OleDbTransaction trans)
		{
			OleDbTransaction sqlTransaction=null;
			OleDbDataReader sqlDReader = null;
            try
			{
				if (trans==null)
				{
					NorvaNia.Tool.OpenRationConnection();
					sqlTransaction =NorvaNia.Tool.ConnectionRation.BeginTransaction();
				}
				else
				{
					sqlTransaction = trans;
				}
				// The parent node's tag gives the chapter ID. The section node's tag gives the ID
				// of the first row of its 节序号 group.
				int nChapterID = (secNode.Parent.Tag as CodeType).ID;
				int nSectionID = (secNode.Tag as CodeType).ID;

				bool  bVisibleAll=false;
				// A row with this 章ID means the whole chapter is currently hidden.
				OleDbCommand odc = new OleDbCommand(string.Format("Select Count(*) From 定额显示方案表 Where 章ID={0}",nChapterID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
				sqlDReader  = odc.ExecuteReader();
				if (sqlDReader.Read())
				{
					bVisibleAll = sqlDReader.GetInt32(0)>0;
				}
				// The reader is closed before the next command runs on the same connection. The
				// catch also closes it when a later step fails.
				sqlDReader.Close();
				sqlDReader  = null;
				if (bVisibleAll)
				{
					// Turns a hidden chapter into per-section rows. The chapter row is deleted and
					// every row of the chapter with a different 节序号 is inserted as hidden, so only
					// this section becomes visible. Example: in a chapter with sections 1, 2 and
					// 3, showing section 2 leaves sections 1 and 3 hidden.
					odc = new OleDbCommand(string.Format("Delete From 定额显示方案表 Where 章ID={0}",nChapterID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
					odc.ExecuteNonQuery();
					odc = new OleDbCommand(string.Format("Insert Into 定额显示方案表 (定额库ID,章ID,节ID) Select {2},0,ID From 定额手册节表 Where ID<>{1} And 章ID={0} And 节序号<>(Select 节序号 From 定额手册节表 Where ID={1})",nChapterID,nSectionID,m_nCodeLibID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
				}
				else
				{
					// Otherwise only the rows of this section's group are deleted. The self-join
					// picks every row in the same chapter that has the same 节序号 as the given one,
					// subsections included.
					odc = new OleDbCommand(string.Format("Delete From 定额显示方案表 Where 节ID In (Select A.ID From 定额手册节表 A Left Outer Join 定额手册节表 B On A.章ID=B.章ID And A.节序号=B.节序号 Where B.ID={0})",nSectionID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
				}
				odc.ExecuteNonQuery();

				if (trans==null)
				{
					sqlTransaction.Commit();
				}
			}
			catch(Exception )
			{
				try
				{
					if (sqlDReader!=null)
					{
						sqlDReader.Close();
					}
					if (trans==null && sqlTransaction!=null)
					{
						sqlTransaction.Rollback();
					}
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中隐藏某节(调整 定额显示方案表)
		/// </summary>
		public bool InvisibleSectionInBase(TreeNode secNode)
		{
			// When no section remained checked, the cascade has already unchecked the chapter, and
			// the whole chapter is hidden instead.
			if (!secNode.Parent.Checked)
			{
				return InvisibleAllSectionsInBase((secNode.Parent.Tag as CodeType).ID);
			}

			OleDbTransaction sqlTransaction = NorvaNia.Tool.ConnectionRation.BeginTransaction();
			try
			{
				// First clears this section's rows in the shared transaction, expanding a hidden
				// chapter if needed. Then one row is inserted for each row of the section's 节序号
				// group.
				VisibleSectionInBase(secNode,sqlTransaction);
				OleDbCommand odc2 = new OleDbCommand(string.Format("Insert Into 定额显示方案表 (定额库ID,章ID,节ID) Select {0},0,A.ID From 定额手册节表 A Left Outer Join 定额手册节表 B On A.章ID=B.章ID And A.节序号=B.节序号 Where B.ID={1}",m_nCodeLibID,(secNode.Tag as CodeType).ID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
				odc2.ExecuteNonQuery();
				sqlTransaction.Commit();
			}
			catch(Exception )
			{
				try
				{
					sqlTransaction.Rollback();
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中显示某小节(调整 定额显示方案表)
		/// </summary>
		public bool VisibleNodule(TreeNode noduleNode,OleDbTransaction trans)
		{
			OleDbTransaction sqlTransaction=null;
			try
			{
				if (trans==null)
				{
					NorvaNia.Tool.OpenRationConnection();
					sqlTransaction =NorvaNia.Tool.ConnectionRation.BeginTransaction();
				}
				else
				{
					sqlTransaction = trans;
				}
				// Makes the whole section visible, then re-hides each sibling subsection that is
				// still unchecked, so the stored rows follow the section's current check boxes.
				VisibleSectionInBase(noduleNode.Parent,sqlTransaction);
				foreach (TreeNode tn in noduleNode.Parent.Nodes)
				{
					if (!tn.Checked)
					{
                        OleDbCommand odc2 = new OleDbCommand(string.Format("Insert Into 定额显示方案表 (定额库ID,章ID,节ID) Values ({0},0,{1})",m_nCodeLibID,(tn.Tag as CodeType).ID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
						odc2.ExecuteNonQuery();
					}
				}
				if (trans==null)
				{
					sqlTransaction.Commit();
				}
			}
			catch(Exception)
			{
				try
				{
					if (trans==null && sqlTransaction!=null)
					{
						sqlTransaction.Rollback();
					}
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		/// <summary>
		/// 在基表中隐藏某小节(调整 定额显示方案表)
		/// </summary>
		public bool InvisibleNodule(TreeNode noduleNode)
		{
			// When the cascade has unchecked the section because no subsection stays checked, the
			// whole section is hidden.
			if (!noduleNode.Parent.Checked)
			{
				return InvisibleSectionInBase(noduleNode.Parent);
			}
			OleDbTransaction sqlTransaction = NorvaNia.Tool.ConnectionRation.BeginTransaction();
			try
			{
				// VisibleNodule rebuilds the section's rows from the siblings' check states in the
				// same transaction before the row for this subsection is inserted.
				VisibleNodule(noduleNode,sqlTransaction);
				OleDbCommand odc2 = new OleDbCommand(string.Format("Insert Into 定额显示方案表 (定额库ID,章ID,节ID) Values ({0},0,{1}) ",m_nCodeLibID,(noduleNode.Tag as CodeType).ID),NorvaNia.Tool.ConnectionRation,sqlTransaction);
				odc2.ExecuteNonQuery();
				sqlTransaction.Commit();
			}
			catch(Exception )
			{
				try
				{
					sqlTransaction.Rollback();
				}
				catch(Exception )
				{}
				return false;
			}
			return true;
		}
		#endregion
   
		/// <summary>
		/// 结束编辑
		/// </summary>
		private void EndEditGrid()
		{
			// Commits a pending edit in the current row so the change reaches dt_Ration before it
			// is saved. The range check keeps the view index valid.
			if (dataGrid_Ration.CurrentRowIndex>=0 && dataGrid_Ration.CurrentRowIndex<dv_Ration.Count)
			{
				dv_Ration[dataGrid_Ration.CurrentRowIndex].EndEdit();
			}
			dataGrid_Ration.EndEditDataGrid();
		}

		#region 保存数据
		/// <summary>
		/// 保存数据
		/// </summary>
		/// <returns>保存成功/保存失败</returns>
		private bool SaveData()
		{			
			//结束编辑;否则可能出现BUG第二次更新看不到
			EndEditGrid();
			NorvaNia.Tool.OpenRationConnection();
			
			//产生保存语句
			OleDbTransaction tans=null;
			try
			{
				//事务处理方式保存数据
				tans= NorvaNia.Tool.ConnectionRation.BeginTransaction();
				// The generator is given dt_Ration, the table 标准定额表, the key columns 定额编号 and
				// 小节ID, and the field 显示. It executes inside the transaction begun above.
				OleDbCommandGenerator oledbcm = new OleDbCommandGenerator(this.dt_Ration,"标准定额表");
				oledbcm.AddRangePK (new string[]{"定额编号","小节ID"});
				oledbcm.SetIFFromUF(new string[]{"显示"});
				oledbcm.Execute(tans,false,false,false);
				tans.Commit();

				// Accepting only after the commit marks the rows unchanged, so the next save does
				// not send them again.
				dt_Ration.AcceptChanges();

			}
			catch(Exception)
			{
				try
				{
					// tans is still null when BeginTransaction itself failed. The inner catch
					// absorbs that case along with any rollback error.
					tans.Rollback();
				}
				catch(Exception )
				{}
				// Rejecting restores the last accepted values, so a failed save discards the edits
				// instead of keeping them pending.
				dt_Ration.RejectChanges();
				MessageBox.Show(this,"保存失败！",GlobalVariant.TitleString);
				return false;
			}
			bModified = false;
			return true;
		}
		#endregion
		
		private void comboBox_RationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo box fires while the constructor binds it and while Load sets its value.
			// Both happen before m_bHasLoaded is true and are ignored.
			if (!m_bHasLoaded) return;
			DialogResult dlgResult;
			if (bModified)//显示方案改变但未保存
			{
				//提示保存
				dlgResult=MessageBox.Show(this,"显示信息被修改，是否保存？",GlobalVariant.TitleString,MessageBoxButtons.YesNo,MessageBoxIcon.Question);	
				// Only Yes and No are offered here, so a library switch cannot be cancelled; the
				// flag is cleared either way.
				if (dlgResult==DialogResult.Yes)//则保存数据
				{
					SaveData();
				}
				else if (dlgResult==DialogResult.No)
				{
					dt_Ration.RejectChanges();
				}
				bModified=false;
			}
			//切换标准库
			try
			{
				// A SelectedValue that is not an int throws here, and the outer catch skips the
				// reload.
				int nNewCodeLibID = (int)comboBox_RationList.SelectedValue;
				try
				{
					//设置正在装载的标记
					m_bInSetup=true;

					//保存新的标准库ID
					m_nCodeLibID = nNewCodeLibID;					

					//重新装载左边的目录树
					FillLeftBottomView();

					//填充和定额显示方案有关的表格数据
					IniData();

					// Selecting the first book raises AfterSelect, which refills the grid for the
					// new library. A library with no books makes this throw, and the inner catch
					// reports it.
					treeView_Control.SelectedNode = treeView_Control.Nodes[0];
					m_bInSetup=false;
				}
				catch(Exception x)
				{
					m_bInSetup=false;
					MessageBox.Show(x.Message);
				}

				//保存数据修改标记
				bModified=false;
			}
			catch(Exception )
			{
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Cancel keeps the dialog open. No closes it with the grid edits unsaved, while tree
			// changes were already written at the moment they were checked.
			if (bModified)//改变了数据后，没有保存
			{
                DialogResult dlgResult = MessageBox.Show(this,"显示信息被修改，是否保存？",GlobalVariant.TitleString,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);	
				if (dlgResult==DialogResult.Yes)
				{
					SaveData();
				}
				else if (dlgResult==DialogResult.Cancel)
				{
					return;
				}
			}
			this.DialogResult=DialogResult.OK;
			this.Close();
		}
	}//--end of 类BudgetSelectDlg
}//--end of namespace
