/*
 * Edits one library's standard devices together with each device's accessory rows. The inherited
 * device table m_dt and grid come from OtherControl; this class adds the accessory table, taken
 * from the same LibDataset as m_dt. Both constructors with an ID and SetAllValue run the same
 * sequence: load the devices, set the accessory column rules, then fill the accessories for that
 * library. ChangeDeviceType sets the category that filters the grid and is stamped on new rows.
 * SaveData writes devices and then accessories in the caller's transaction, and the two buttons
 * copy a saved device or open its accessory editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANBERIO;
using NorvaNia;
using System.Data.OleDb;
using System.Data;
namespace brareria.VelvaFen.LibManager
{
	internal sealed class DeviceEditControl : OtherControl
	{
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn14;
		private System.Windows.Forms.Button buttonAddBy;
		private System.Windows.Forms.Button button_AssemblyEdit;

		/// <summary>
		/// Current category ID. Zero means all categories are shown, and SetOtherDataToNewItem
		/// writes this value into 类别ID of each new device row.
		/// </summary>
		private int m_nTypeID=0;

		/// <summary>
		/// Stays null until Initial下级设备表 runs, and SetAllValue replaces it with a table from a new
		/// dataset.
		/// </summary>
		private LibDataset.标准设备下级表DataTable m_dt设备下级表=null;

		private System.ComponentModel.Container components = null;

		// 使用此构造函数初始化页面。
		public DeviceEditControl():base()
		{
			// 此调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
		}
		public DeviceEditControl(int nID,bool bCanEdit):base(nID,bCanEdit,new LibDataset().标准设备表,"Select * From 标准设备表 Where 设备库ID="+nID)
		{
			InitializeComponent();


			// Column defaults use nID and must be set before Fill, so that rows added later get
			// this library's ID and non-null numbers.
			Initial下级设备表(nID);
			Fill下级设备表(nID);
		}
		void Fill下级设备表(int nID)
		{
			// Fill appends to m_dt设备下级表, so Initial下级设备表 must run first to assign the table it
			// fills.
			OleDbDataAdapter adoCommand_下级=Tool.GetRationDataAdapter("Select * From 标准设备下级表 Where 设备库ID="+nID);	
			adoCommand_下级.Fill(m_dt设备下级表);
		}
		void Initial下级设备表(int nID)
		{
			// The accessory table must come from the same dataset as m_dt, so that GetChildRows
			// over the relation "标准设备表标准设备下级表" can find a device's accessories.
			this.m_dt设备下级表=((LibDataset)m_dt.DataSet).标准设备下级表;
			Type type_decimal=typeof(decimal);
			Type type_double=typeof(double);
			Type type_string=typeof(string);
			// The branches are tested in order and the first match wins. For example, a decimal 数量
			// column gets a default of 1, not 0, because its branch comes before the numeric
			// branch.
			foreach(DataColumn dc in m_dt设备下级表.Columns)
			{
				if(dc.AutoIncrement)
				{
					// Negative step makes locally added accessory rows get negative keys, so they
					// cannot clash with keys already loaded from the database before the save
					// assigns real ones.
					dc.AutoIncrementStep=-1;
				}
				else if(dc==m_dt设备下级表.数量Column || dc==m_dt设备下级表.调价系数Column)
				{
					dc.AllowDBNull=false;
					// Quantity and the price factor default to 1 rather than 0, so a new accessory
					// counts once at unchanged price.
					dc.DefaultValue=1;
				}				
				else if(dc.DataType==type_decimal || dc.DataType==type_double)
				{
					dc.DefaultValue=0;
					dc.AllowDBNull=false;
				}
				else if(dc==m_dt设备下级表.设备库IDColumn)
				{
					dc.AllowDBNull=false;
					dc.DefaultValue=nID;
				}
				else if(dc.ColumnName=="名称")
				{
					// 名称 never reaches the string branch, so it gets no "" default. A new
					// accessory is rejected until a name is entered.
					dc.AllowDBNull=false;
				}
				else if(dc.DataType==type_string)
				{
					dc.DefaultValue="";
				}
			}
		}

		/// <summary>
		/// Both tables are cleared and dropped before reloading, and the accessory table is then
		/// taken from the new dataset, so no rows from the previous library survive.
		/// </summary>
		public override void SetAllValue(int nID,bool bCanEdit)
		{
			if(m_dt设备下级表!=null)
			{
				m_dt设备下级表.Clear();
				m_dt设备下级表.Dispose();
				m_dt设备下级表=null;
			}
			if(m_dt!=null)
			{
				m_dt.Clear();
				m_dt.Dispose();
				m_dt=null;
			}
			// The base overload rebuilds m_dt from a new LibDataset. Initial下级设备表 has to follow it
			// because it reads m_dt.DataSet.
			SetAllValue(nID,bCanEdit,new LibDataset().标准设备表,"Select * From 标准设备表 Where 设备库ID="+nID);

			Initial下级设备表(nID);
			Fill下级设备表(nID);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The tables are cleared and disposed but the fields are not set to null, unlike
				// in SetAllValue.
				if(m_dt设备下级表!=null)
				{
					m_dt设备下级表.Clear();
					m_dt设备下级表.Dispose();
				}
				if(m_dt!=null)
				{
					m_dt.Clear();
					m_dt.Dispose();
				}
				
				if(components != null)
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceEditControl));
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonAddBy = new System.Windows.Forms.Button();
			this.button_AssemblyEdit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5,
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn7,
																												  this.dataGridTextBoxColumn8,
																												  this.dataGridTextBoxColumn9,
																												  this.dataGridTextBoxColumn10,
																												  this.dataGridTextBoxColumn11,
																												  this.dataGridTextBoxColumn12,
																												  this.dataGridTextBoxColumn13,
																												  this.dataGridTextBoxColumn14});
			// 
			// dataGrid1
			// 
			this.dataGrid1.AccessibleName = "DataGrid";
			this.dataGrid1.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "名称";
			this.dataGridTextBoxColumn1.MappingName = "名称";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "部标编码";
			this.dataGridTextBoxColumn2.MappingName = "部标编码";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "国标编码";
			this.dataGridTextBoxColumn3.MappingName = "国标编码";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 75;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "规格型号";
			this.dataGridTextBoxColumn4.MappingName = "规格型号";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 75;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "单位";
			this.dataGridTextBoxColumn5.MappingName = "单位";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "g0";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "调价系数";
			this.dataGridTextBoxColumn6.MappingName = "调价系数";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "g0";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "本地价";
			this.dataGridTextBoxColumn7.MappingName = "本地价";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.Width = 75;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "g0";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "本省价";
			this.dataGridTextBoxColumn8.MappingName = "本省价";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.Width = 75;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "g0";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "部颁价";
			this.dataGridTextBoxColumn9.MappingName = "部颁价";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.Width = 75;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "g0";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "预算价";
			this.dataGridTextBoxColumn10.MappingName = "预算价";
			this.dataGridTextBoxColumn10.NullText = "";
			this.dataGridTextBoxColumn10.Width = 75;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "g0";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "出厂价";
			this.dataGridTextBoxColumn11.MappingName = "出厂价";
			this.dataGridTextBoxColumn11.NullText = "";
			this.dataGridTextBoxColumn11.Width = 75;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "g0";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "合同价";
			this.dataGridTextBoxColumn12.MappingName = "合同价";
			this.dataGridTextBoxColumn12.NullText = "";
			this.dataGridTextBoxColumn12.Width = 75;
			// 
			// dataGridTextBoxColumn13
			// 
			this.dataGridTextBoxColumn13.Format = "g0";
			this.dataGridTextBoxColumn13.FormatInfo = null;
			this.dataGridTextBoxColumn13.HeaderText = "自定义价";
			this.dataGridTextBoxColumn13.MappingName = "自定义价";
			this.dataGridTextBoxColumn13.NullText = "";
			this.dataGridTextBoxColumn13.Width = 75;
			// 
			// dataGridTextBoxColumn14
			// 
			this.dataGridTextBoxColumn14.Format = "";
			this.dataGridTextBoxColumn14.FormatInfo = null;
			this.dataGridTextBoxColumn14.HeaderText = "备注";
			this.dataGridTextBoxColumn14.MappingName = "备注";
			this.dataGridTextBoxColumn14.NullText = "";
			this.dataGridTextBoxColumn14.Width = 75;
			// 
			// buttonAddBy
			// 
			this.buttonAddBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddBy.Location = new System.Drawing.Point(8, 384);
			this.buttonAddBy.Name = "buttonAddBy";
			this.buttonAddBy.Size = new System.Drawing.Size(88, 23);
			this.buttonAddBy.TabIndex = 10;
			this.buttonAddBy.Text = "参考新建(&N)";
			this.buttonAddBy.Click += new System.EventHandler(this.buttonAddBy_Click);
			// 
			// button_AssemblyEdit
			// 
			this.button_AssemblyEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_AssemblyEdit.Location = new System.Drawing.Point(104, 384);
			this.button_AssemblyEdit.Name = "button_AssemblyEdit";
			this.button_AssemblyEdit.Size = new System.Drawing.Size(88, 23);
			this.button_AssemblyEdit.TabIndex = 11;
			this.button_AssemblyEdit.Text = "配件编辑(&A)";
			this.button_AssemblyEdit.Click += new System.EventHandler(this.button_AssemblyEdit_Click);
			// 
			// DeviceEditControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonDel,
																		  this.button_AssemblyEdit,
																		  this.buttonAddBy,
																		  this.groupBox1,
																		  this.buttonShowAttachRation,
																		  this.checkBoxDeletePrompt,
																		  this.dataGrid1});
			this.Name = "DeviceEditControl";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public void ChangeDeviceType(int nID)
		{
			this.VerifyCurrentValue();
			// Starts from CanEdit, so type 0 can only take editing rights away and never grants
			// them.
			bool bCanEdit=CanEdit;
			dataGrid1.DefaultFilter="";

			// Type 0 shows every category but disables adding, since a new item takes its 类别ID
			// from m_nTypeID.
			if(nID==0)
			{
				bCanEdit=false;
			}
			else
			{
				// For example, nID=5 gives the default filter 类别ID=5, and nID=0 leaves it empty.
				dataGrid1.DefaultFilter="类别ID="+nID;
			}
			SetRowFilter(dataGrid1.RowFilter.Trim());
			// Stored after the filter is applied and before EnableControls, so later new rows take
			// this category.
			m_nTypeID=nID;						
			this.EnableControls(bCanEdit);
		}
		public override void SaveData(OleDbTransaction trans)
		{
			// Devices are saved before accessories within the same transaction, so a failure in
			// either step can be rolled back as one unit.
			base.SaveData(trans);

			// Accessory changes are written with their own generated commands, separate from the
			// base's device commands.
			OleDbCommandGenerator dbCommandGenerator=new OleDbCommandGenerator(m_dt设备下级表);
			// IID is made the key for the generated commands, so accessory rows are matched by
			// their own ID and not by device code.
			dbCommandGenerator.AutoIncField="IID";
			dbCommandGenerator.SetAutoIncFieldAsPKField();
			dbCommandGenerator.Execute(trans,true);
		}
		
		protected override void EnableControls(bool bCanAddNewItem)
		{
			// The buttons are null until InitializeComponent runs, and in the constructors that
			// happens only after the base constructor. This check skips the button updates until
			// then.
			if(this.button_AssemblyEdit!=null)
			{
				this.button_AssemblyEdit.Text=m_bCanEdit?"配件编辑(&A)":"配件查看(&A)";
				// Enabled only when the control is editable and adding is allowed. For example,
				// category 0 passes false here, so the button is disabled.
				buttonAddBy.Enabled=m_bCanEdit?bCanAddNewItem:false;
			}
			base.EnableControls (bCanAddNewItem);
		}

		protected override bool NeedDragData()
		{
			return true;
		}
		protected override void SetOtherDataToNewItem(System.Data.DataRow dr)
		{
			dr["类别ID"]=m_nTypeID;			
		}
		protected override string TableName()
		{
			return "定额设备表";
		}
		protected override string LibFieldName()
		{
			return "设备库ID";
		}
		protected override string TypeTableName()
		{
			return "设备类别表";
		}
		protected override void SetPKIF()
		{
			// A device is identified by library ID plus 部标编码; accessories refer to their parent
			// device by that code.
			m_oleDbCommandGenerator.AddPK("设备库ID");
			m_oleDbCommandGenerator.AddPK("部标编码");
		}
		/// <summary>
		/// Reports a change if either the device table or the accessory table has pending changes.
		/// A view that does not allow deletes always reports false.
		/// </summary>
		public override bool IsModified ()
		{
			System.Data.DataView dv=DataSourceView;
			if(dv==null)
				return false;

			if(dv.AllowDelete)
			{
				VerifyCurrentValue();
				// The result is discarded; the test that decides is IsDataTableModified.
				dv.Table.GetChanges();

				if(Utility.IsDataTableModified(dv.Table))
					return true;
				return Utility.IsDataTableModified(this.m_dt设备下级表);
			}
			return false;
		}

		private void buttonAddBy_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.buttonAddBy.Enabled=false;
				DataView dv=DataSourceView;
				// An empty grid or a bad row index makes this indexer throw; the catch below shows
				// the message.
				DataRow drCurrent=dv[dataGrid1.CurrentRowIndex].Row;
			
				// A row that is not yet saved has no stored accessories to copy, so it cannot
				// serve as a template.
				if(!m_bCanEdit || drCurrent.RowState==DataRowState.Added || !dv.AllowNew)
					return;
				using(RelativeCopyDeviceForm dlg=new RelativeCopyDeviceForm(drCurrent))
				{
					if(dlg.ShowDialog(this.FindForm())==DialogResult.OK)
					{
						DataRow dr=dlg.ResultDataRow;
						DataRow drNew=m_dt.NewRow();
				
						drNew.BeginEdit();
						// Each column of m_dt is read by name from the dialog's row, so that row
						// must carry every column of the device table.
						foreach(DataColumn dc in this.m_dt.Columns)
						{
							drNew[dc]=dr[dc.ColumnName];
						}
						drNew.EndEdit();
						m_dt.Rows.Add(drNew);
						// The new device is already added at this point; the checkbox only decides
						// whether the template's accessories are copied too.
						if(!dlg.checkBoxAssembly.Checked)
							return;
						//复制配件
						foreach(DataRow drAssembly in drCurrent.GetChildRows("标准设备表标准设备下级表"))
						{
							DataRow drAssemblyNew=m_dt设备下级表.NewRow();
							//复制数据
							foreach(DataColumn dc in m_dt设备下级表.Columns)
							{
								// Skipped so the new accessory keeps the column default, the
								// current library ID.
								if(dc==m_dt设备下级表.设备库IDColumn || dc.AutoIncrement)
									continue;
								if(dc==m_dt设备下级表.主设备部标编码Column)
								{
									// The copy points at the new device's code, not the
									// template's, so it becomes the new device's accessory.
									drAssemblyNew[dc]=drNew["部标编码"];
								}
								else
								{
									drAssemblyNew[dc]=drAssembly[dc.ColumnName];
								}
							}
							m_dt设备下级表.Rows.Add(drAssemblyNew);
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this.FindForm(),ex.Message);
			}
			finally
			{
				// Runs even on the early returns, so the button is always re-enabled here;
				// EnableControls decides its state on later refreshes.
				this.buttonAddBy.Enabled=true;
			}
		}

		private void button_AssemblyEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.button_AssemblyEdit.Enabled=false;
				DataView dv=DataSourceView;
				DataRow drCurrent=dv[dataGrid1.CurrentRowIndex].Row;
			
				// Accessories are keyed to a saved device code, so they cannot be edited for an
				// unsaved row.
				if(drCurrent.RowState==DataRowState.Added)
					return;
				// The casts throw if 部标编码 or 类别ID is null, and the empty catch then ends the click
				// without a message. The form is given the live accessory table, so any rows it
				// changes are seen by IsModified and written by SaveData.
				using(DeviceAssmeblyForm frm=new DeviceAssmeblyForm(m_bCanEdit,m_dt设备下级表,(string)drCurrent["部标编码"],(int)drCurrent["类别ID"]))
				{
					frm.ShowDialog(this.FindForm());
				}
			}
			catch
			{
			}
			finally
			{
				// Re-enabled unconditionally, even when the early return was taken for an unsaved
				// row.
				this.button_AssemblyEdit.Enabled=true;
			}
		}
	}
}
