/*
 * Shows the standard rations of one library in a grid, filtered by the node picked in the ration
 * tree. InitialTubeGrid loads the whole library once into an empty view. ChangeDeviceType then
 * refilters the view: a section node shows its own rations and lets new rows take its ID, while
 * any other node shows the rations of every section beneath it. The current ration is shared
 * through the static AttachBaseControl.m_drRation; SetCurrentRation updates it and raises
 * RationChangeEvent. The other events tell attachment controls about deletes, renames, copies,
 * saves and visibility. LibID and CanEdit must be set before InitialTubeGrid, because it reads
 * both.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 定额条目表格：装入一个定额库的全部定额（标准定额表），显示定额树上选中结点下的定额。
	/// 能放定额的结点（小节，或没有小节的节）选中时才可加定额，并通知显示关联区；
	/// 当前定额放在 AttachBaseControl.m_drRation 中，变化时引发 RationChangeEvent。
	/// </summary>
	internal class RationControl : System.Windows.Forms.UserControl
	{
		private TurbDataGrid dataGridRation;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Label labelNewCode;
		private System.Windows.Forms.TextBox textBoxNewCode;
		private System.Windows.Forms.Button buttonAddBy;

		/// <summary>
		/// Holds every ration of the library once loaded, and it is what the view and the save
		/// operate on.
		/// </summary>
		private LibDataset.标准定额表DataTable m_dt = new LibDataset.标准定额表DataTable();
		private DataView m_dv = null;
		private int m_nLibID = 0;
		private bool m_bCanEdit = false;
		/// <summary>
		/// Set by the first InitialTubeGrid, so any later LibID change does not reload the table.
		/// </summary>
		private bool m_bLoaded = false;
		private int m_nSectionID = -1;			//选中的能放定额的结点（节表ID），没有时为 -1
		/// <summary>
		/// Holds the last value sent through ShowAttachEvent, so the event fires only when the
		/// value flips.
		/// </summary>
		private bool m_bShowAttach = false;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 参考新建了定额：sender 为 object[3]，[0] 参考的定额行，[1] 新定额行，[2] 要复制的关联（1 仪器仪表、2 机械、4 材料）
		/// </summary>
		public event System.EventHandler AddNewRationEvent;
		/// <summary>
		/// 要删除定额，sender 为该定额行
		/// </summary>
		public event System.EventHandler DeleteRationEvent;
		/// <summary>
		/// 定额编号改了，sender 为该定额行
		/// </summary>
		public event System.EventHandler EditRationEvent;
		/// <summary>
		/// 当前定额变了（见 AttachBaseControl.m_drRation）
		/// </summary>
		public event System.EventHandler RationChangeEvent;
		/// <summary>
		/// 定额已保存，sender 为保存所在的 OleDbTransaction
		/// </summary>
		public event System.EventHandler SaveRationEvent;
		/// <summary>
		/// 显示或隐藏关联区，sender 为 bool
		/// </summary>
		public event System.EventHandler ShowAttachEvent;

		public RationControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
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
				// Clears the shared current ration only when it belongs to this table, leaving a
				// ration from another table untouched.
				if(m_dt != null && AttachBaseControl.m_drRation != null && AttachBaseControl.m_drRation.Table == m_dt)
					AttachBaseControl.m_drRation = null;
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridRation = new TurbDataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.labelNewCode = new System.Windows.Forms.Label();
			this.textBoxNewCode = new System.Windows.Forms.TextBox();
			this.buttonAddBy = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridRation)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridRation
			// 
			this.dataGridRation.CaptionVisible = false;
			this.dataGridRation.DataMember = "";
			this.dataGridRation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridRation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridRation.Name = "dataGridRation";
			this.dataGridRation.Size = new System.Drawing.Size(588, 260);
			this.dataGridRation.TabIndex = 0;
			this.dataGridRation.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.dataGridTableStyle1});
			this.dataGridRation.TreatEnterToTab = true;
			this.dataGridRation.CurrentCellChanged += new System.EventHandler(this.dataGridRation_CurrentCellChanged);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGridRation;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5,
																												  this.dataGridBoolColumn1,
																												  this.dataGridTextBoxColumn6});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "标准定额表";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "定额编号";
			this.dataGridTextBoxColumn1.MappingName = "定额编号";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "条目名称";
			this.dataGridTextBoxColumn2.MappingName = "条目名称";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 200;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "单位";
			this.dataGridTextBoxColumn3.MappingName = "单位";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 60;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "g0";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "技工工日";
			this.dataGridTextBoxColumn4.MappingName = "技工工日";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 70;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "g0";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "普工工日";
			this.dataGridTextBoxColumn5.MappingName = "普工工日";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 70;
			// 
			// dataGridBoolColumn1
			// 
			this.dataGridBoolColumn1.AllowNull = false;
			this.dataGridBoolColumn1.FalseValue = false;
			this.dataGridBoolColumn1.HeaderText = "显示";
			this.dataGridBoolColumn1.MappingName = "显示";
			this.dataGridBoolColumn1.NullValue = false;
			this.dataGridBoolColumn1.TrueValue = true;
			this.dataGridBoolColumn1.Width = 40;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "技术参数";
			this.dataGridTextBoxColumn6.MappingName = "技术参数";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 100;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonAddBy,
																					  this.textBoxNewCode,
																					  this.labelNewCode});
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 260);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(588, 32);
			this.panelBottom.TabIndex = 1;
			// 
			// labelNewCode
			// 
			this.labelNewCode.Location = new System.Drawing.Point(4, 8);
			this.labelNewCode.Name = "labelNewCode";
			this.labelNewCode.Size = new System.Drawing.Size(88, 16);
			this.labelNewCode.TabIndex = 0;
			this.labelNewCode.Text = "新定额编号(&C):";
			this.labelNewCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxNewCode
			// 
			this.textBoxNewCode.Location = new System.Drawing.Point(96, 5);
			this.textBoxNewCode.Name = "textBoxNewCode";
			this.textBoxNewCode.Size = new System.Drawing.Size(120, 21);
			this.textBoxNewCode.TabIndex = 1;
			this.textBoxNewCode.Text = "";
			// 
			// buttonAddBy
			// 
			this.buttonAddBy.Location = new System.Drawing.Point(224, 4);
			this.buttonAddBy.Name = "buttonAddBy";
			this.buttonAddBy.Size = new System.Drawing.Size(112, 24);
			this.buttonAddBy.TabIndex = 2;
			this.buttonAddBy.Text = "参考当前定额新建(&R)";
			this.buttonAddBy.Click += new System.EventHandler(this.buttonAddBy_Click);
			// 
			// RationControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGridRation,
																		  this.panelBottom});
			this.Name = "RationControl";
			this.Size = new System.Drawing.Size(588, 292);
			((System.ComponentModel.ISupportInitialize)(this.dataGridRation)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 定额库ID（InitialTubeGrid 装入该库的定额）
		/// </summary>
		public int LibID
		{
			get
			{
				return m_nLibID;
			}
			set
			{
				m_nLibID = value;
			}
		}

		public bool CanEdit
		{
			get
			{
				return m_bCanEdit;
			}
			set
			{
				m_bCanEdit = value;
				// Only the copy panel follows this setter; the view's edit rights are fixed by
				// InitialTubeGrid from the value at that time.
				panelBottom.Enabled = value;
			}
		}

		public bool NeedDataGridDblClick
		{
			get
			{
				return dataGridRation.TreatDblClickRow;
			}
			set
			{
				dataGridRation.TreatDblClickRow = value;
			}
		}

		/// <summary>
		/// 定额表（关联表经定额编号、小节ID与它建立关系）
		/// </summary>
		internal DataTable Table
		{
			get
			{
				return m_dt;
			}
		}

		/// <summary>
		/// 装入定额库的全部定额，只装一次
		/// </summary>
		public void InitialTubeGrid()
		{
			if(m_bLoaded)
				return;
			m_bLoaded = true;
			m_dt.定额库IDColumn.DefaultValue = m_nLibID;
			// A placeholder; ChangeDeviceType replaces it with the chosen section's ID.
			m_dt.小节IDColumn.DefaultValue = 0;
			m_dt.技工工日Column.DefaultValue = 0;
			m_dt.普工工日Column.DefaultValue = 0;
			m_dt.显示Column.DefaultValue = true;
			m_dt.条目名称Column.DefaultValue = "";
			m_dt.单位Column.DefaultValue = "";
			m_dt.技术参数Column.DefaultValue = "";
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 标准定额表 Where 定额库ID=?");
			da.SelectCommand.Parameters.AddWithValue("@定额库ID",m_nLibID);
			da.Fill(m_dt);
			m_dt.RowDeleting += new DataRowChangeEventHandler(this.m_dt_RowDeleting);
			m_dt.RowChanged += new DataRowChangeEventHandler(this.m_dt_RowChanged);

			// The filter "1=0" matches no row, so the grid stays empty and no row can be added
			// until a node is chosen.
			m_dv = new DataView(m_dt,"1=0","定额编号",DataViewRowState.CurrentRows);
			m_dv.AllowNew = false;
			m_dv.AllowEdit = m_bCanEdit;
			m_dv.AllowDelete = m_bCanEdit;
			dataGridRation.ReadOnly = !m_bCanEdit;
			dataGridRation.ResetDataSource(m_dv);
			Utility.SetDataGridImeMode(dataGridRation);
		}

		/// <summary>
		/// 定额树上选中了 node：能放定额的结点显示它的定额并可加定额，其他结点显示其下所有的定额
		/// </summary>
		public void ChangeDeviceType(TreeNode node)
		{
			if(m_dv == null)
				return;
			VerifyCurrentValue();
			MainControlRation.RationTypeData rtd = node.Tag as MainControlRation.RationTypeData;
			// Assumes every tree node carries a RationTypeData tag.
			bool bHasRation = rtd.HasRation(node);
			string strFilter;
			if(bHasRation)
			{
				m_nSectionID = rtd.ID;
				m_dt.小节IDColumn.DefaultValue = m_nSectionID;
				// For example, section 12 gives "小节ID=12", and rows added afterwards get 小节ID 12.
				strFilter = "小节ID="+m_nSectionID;
			}
			else
			{
				m_nSectionID = -1;
				ArrayList ids = new ArrayList();
				CollectSectionIDs(node,ids);
				// For example, sections 3 and 7 below the node give "小节ID In (3,7)"; with no
				// section below it, "1=0" shows nothing.
				strFilter = ids.Count == 0 ? "1=0" : "小节ID In ("+string.Join(",",(string[])ids.ToArray(typeof(string)))+")";
			}
			// 换过滤条件时先解除表格的绑定：Mono 的 DataGrid 在不能加行的空视图又有了行时会失去它的行
			dataGridRation.CurrentCellChanged -= new System.EventHandler(this.dataGridRation_CurrentCellChanged);
			dataGridRation.DataSource = null;
			m_dv.RowFilter = strFilter;
			m_dv.AllowNew = m_bCanEdit && bHasRation;
			dataGridRation.DataSource = m_dv;
			dataGridRation.CurrentCellChanged += new System.EventHandler(this.dataGridRation_CurrentCellChanged);
			buttonAddBy.Enabled = bHasRation;
			if(bHasRation != m_bShowAttach)
			{
				m_bShowAttach = bHasRation;
				if(ShowAttachEvent != null)
					ShowAttachEvent(m_bShowAttach,EventArgs.Empty);
			}
			// Forced so listeners refresh even when the same row stays current after the filter
			// changes.
			SetCurrentRation(true);
		}

		private static void CollectSectionIDs(TreeNode node,ArrayList ids)
		{
			MainControlRation.RationTypeData rtd = node.Tag as MainControlRation.RationTypeData;
			// Visits the node itself and then all its descendants depth-first. A node without
			// RationTypeData adds nothing, but its children are still visited.
			if(rtd != null && rtd.HasRation(node))
				ids.Add(rtd.ID.ToString());
			foreach(TreeNode child in node.Nodes)
				CollectSectionIDs(child,ids);
		}

		/// <summary>
		/// 能否给当前定额加关联：选中的是能放定额的结点，且有当前定额
		/// </summary>
		public bool CanAttach()
		{
			DataRow dr = AttachBaseControl.m_drRation;
			// The row must also belong to this table and still be live, since a ration from
			// another control or a deleted row cannot take attachments.
			return m_nSectionID >= 0 && dr != null && dr.Table == m_dt && dr.RowState != DataRowState.Detached && dr.RowState != DataRowState.Deleted;
		}

		/// <summary>
		/// 表格当前行的定额作为当前定额；bForce 为 true 时即使没有变化也通知
		/// </summary>
		private void SetCurrentRation(bool bForce)
		{
			DataRow dr = null;
			int nIndex = dataGridRation.CurrentRowIndex;
			// Outside a section node the current ration is always null.
			if(m_nSectionID >= 0 && m_dv != null && nIndex >= 0 && nIndex < m_dv.Count)
			{
				dr = m_dv[nIndex].Row;
				// 正在新加、还没有进表的行不算
				if(dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Deleted)
					dr = null;
			}
			// Without force, nothing is raised when the row has not changed.
			if(!bForce && dr == AttachBaseControl.m_drRation)
				return;
			AttachBaseControl.m_drRation = dr;
			if(RationChangeEvent != null)
				RationChangeEvent(this,EventArgs.Empty);
		}

		private void dataGridRation_CurrentCellChanged(object sender, System.EventArgs e)
		{
			SetCurrentRation(false);
		}

		private void m_dt_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			// 新加而未保存的定额没有原值，它的关联随关系一起删除
			if(e.Row.RowState != DataRowState.Added && DeleteRationEvent != null)
				DeleteRationEvent(e.Row,EventArgs.Empty);
		}

		private void m_dt_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Checking for Modified first avoids reading the Original version of an Added row,
			// which has none.
			if(e.Action == DataRowAction.Change && e.Row.RowState == DataRowState.Modified
				&& !e.Row["定额编号",DataRowVersion.Original].Equals(e.Row["定额编号"]))
			{
				if(EditRationEvent != null)
					EditRationEvent(e.Row,EventArgs.Empty);
			}
			// 新加的定额进表、或当前定额的编号改了之后，关联区按新的编号显示
			if((e.Action == DataRowAction.Add || e.Action == DataRowAction.Change) && m_nSectionID >= 0)
			{
				int nIndex = dataGridRation.CurrentRowIndex;
				// Refreshes the shared ration only when the changed row is the one the grid has
				// current.
				if(nIndex >= 0 && nIndex < m_dv.Count && m_dv[nIndex].Row == e.Row)
					SetCurrentRation(true);
			}
		}

		private void VerifyCurrentValue()
		{
			if(dataGridRation.DataSource != null)
				dataGridRation.EndEditDataGrid(true);
		}

		public bool IsModified()
		{
			VerifyCurrentValue();
			return Utility.IsDataTableModified(m_dt);
		}

		/// <summary>
		/// 保存定额，再引发 SaveRationEvent 由关联控件在同一事务中保存关联
		/// </summary>
		public void SaveData(OleDbTransaction trans)
		{
			VerifyCurrentValue();
			// 命令生成器按原来的定额编号、小节ID找行，不改这两列；改了编号的定额在这之后另改编号
			ArrayList renamed = new ArrayList();
			// Collects the renamed rows before saving, because AcceptChanges later discards their
			// original codes.
			foreach(DataRow dr in m_dt.Select(null,null,DataViewRowState.ModifiedCurrent))
			{
				if(!dr["定额编号",DataRowVersion.Original].Equals(dr["定额编号"]))
					renamed.Add(dr);
			}
			OleDbCommandGenerator generator = new OleDbCommandGenerator(m_dt);
			generator.AddPK("定额编号");
			generator.AddPK("小节ID");
			generator.Execute(Tool.ConnectionRation,trans,false,false,true);
			foreach(DataRow dr in renamed)
			{
				// Finds the row by its old code and section. For example, A-1 renamed to A-2 in
				// section 5 runs Set 定额编号='A-2' Where 定额编号='A-1' And 小节ID=5. Parameters must be
				// added in the order of the ? marks.
				OleDbCommand cmd = new OleDbCommand("Update 标准定额表 Set 定额编号=? Where 定额编号=? And 小节ID=?",Tool.ConnectionRation,trans);
				cmd.Parameters.AddWithValue("@新定额编号",dr["定额编号"]);
				cmd.Parameters.AddWithValue("@定额编号",dr["定额编号",DataRowVersion.Original]);
				cmd.Parameters.AddWithValue("@小节ID",dr["小节ID",DataRowVersion.Original]);
				cmd.ExecuteNonQuery();
			}
			// Must come after the rename loop, which still reads the Original versions. Committing
			// the transaction is left to the caller.
			m_dt.AcceptChanges();
			// Listeners save the attachments inside the same transaction, before it is committed.
			if(SaveRationEvent != null)
				SaveRationEvent(trans,EventArgs.Empty);
		}

		/// <summary>
		/// 参考当前定额新建：复制当前定额为新编号的定额，并复制它的关联
		/// </summary>
		private void buttonAddBy_Click(object sender, System.EventArgs e)
		{
			VerifyCurrentValue();
			DataRow drOld = AttachBaseControl.m_drRation;
			if(!m_bCanEdit || !CanAttach())
			{
				MessageBox.Show(this.FindForm(),"请先选择参考的定额！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			string strCode = textBoxNewCode.Text.Trim();
			if(strCode.Length == 0)
			{
				MessageBox.Show(this.FindForm(),"新定额编号为空，不能新建！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxNewCode.Focus();
				return;
			}
			// Duplicate codes are checked only within the current section, and quotes are doubled
			// for the filter, so O'1 becomes 'O''1'.
			if(m_dt.Select("小节ID="+m_nSectionID+" And 定额编号='"+strCode.Replace("'","''")+"'").Length > 0)
			{
				MessageBox.Show(this.FindForm(),"定额编号"+strCode+"已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxNewCode.Focus();
				return;
			}
			DataRow drNew = m_dt.NewRow();
			foreach(DataColumn dc in m_dt.Columns)
				drNew[dc] = drOld[dc];
			drNew["定额编号"] = strCode;
			m_dt.Rows.Add(drNew);
			// 仪器仪表只在有仪器仪表的版本中复制
			int nFlag = 2|4;
			if(Tool.HasApparatus)
				nFlag |= 1;
			if(AddNewRationEvent != null)
				AddNewRationEvent(new object[]{drOld,drNew,nFlag},EventArgs.Empty);
			textBoxNewCode.Text = "";
			// Finds the new row's position in the sorted, filtered view so it can become the
			// current row.
			for(int i=0;i<m_dv.Count;i++)
			{
				if(m_dv[i].Row == drNew)
				{
					dataGridRation.CurrentRowIndex = i;
					break;
				}
			}
			// Raises RationChangeEvent only if the current row is now a different ration.
			SetCurrentRation(false);
		}
	}
}
