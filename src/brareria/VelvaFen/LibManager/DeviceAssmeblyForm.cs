/*
 * Dialog that edits or views the parts of one main device in a 标准设备下级表 table shared with its
 * caller, through a DataView filtered on 主设备部标编码. Grid columns are built in code from a fixed list
 * of names. A TableNewRow handler stamps new rows with the device code and type ID so they stay
 * inside the filter. The handler is removed in Dispose. Closing ends the pending cell edit, and
 * the button returns DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 一个主设备的配件（标准设备下级表中主设备部标编码为它的行）。修改留在表中，
	/// 随设备库一起保存；新配件的主设备编码、类别取主设备的。
	/// </summary>
	internal sealed class DeviceAssmeblyForm : System.Windows.Forms.Form
	{
		private TurbDataGrid dataGridAssembly;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelDevice;

		private LibDataset.标准设备下级表DataTable m_dt;
		private string m_strDeviceCode;
		private int m_nTypeID;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeviceAssmeblyForm(bool bCanEdit,LibDataset.标准设备下级表DataTable dt,string strDeviceCode,int nTypeID)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_dt = dt;
			m_strDeviceCode = strDeviceCode;
			m_nTypeID = nTypeID;
			this.Text = (bCanEdit ? "配件编辑：" : "配件查看：")+strDeviceCode;
			this.labelDevice.Text = "主设备部标编码："+strDeviceCode;

			string[] columns = {"名称","规格型号","单位","数量","本地价","本省价","部颁价","预算价","出厂价","合同价","自定义价","调价系数","备注"};
			foreach(string strColumn in columns)
			{
				DataGridTextBoxColumn column = new DataGridTextBoxColumn();
				// String columns use no format, and all other columns use "g0".
				column.Format = m_dt.Columns[strColumn].DataType == typeof(string) ? "" : "g0";
				column.FormatInfo = null;
				column.HeaderText = strColumn;
				column.MappingName = strColumn;
				column.NullText = "";
				column.Width = strColumn == "名称" ? 150 : 75;
				dataGridTableStyle1.GridColumnStyles.Add(column);
			}
			// The style applies only when its MappingName matches the bound table's name.
			dataGridTableStyle1.MappingName = m_dt.TableName;

			// Single quotes are doubled for the filter expression, so a code A'1 becomes
			// '主设备部标编码='A''1''.
			DataView dv = new DataView(m_dt,"主设备部标编码='"+strDeviceCode.Replace("'","''")+"'",null,DataViewRowState.CurrentRows);
			dv.AllowNew = bCanEdit;
			dv.AllowEdit = bCanEdit;
			dv.AllowDelete = bCanEdit;
			dataGridAssembly.ReadOnly = !bCanEdit;
			// The handler is attached to the whole shared table, so any new row created there
			// while this form lives gets this device's code.
			m_dt.TableNewRow += new DataTableNewRowEventHandler(this.m_dt_TableNewRow);
			dataGridAssembly.DataSource = dv;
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
				if(m_dt != null)
					m_dt.TableNewRow -= new DataTableNewRowEventHandler(this.m_dt_TableNewRow);
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridAssembly = new TurbDataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelDevice = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAssembly)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridAssembly
			// 
			this.dataGridAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridAssembly.CaptionVisible = false;
			this.dataGridAssembly.DataMember = "";
			this.dataGridAssembly.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridAssembly.Location = new System.Drawing.Point(8, 32);
			this.dataGridAssembly.Name = "dataGridAssembly";
			this.dataGridAssembly.Size = new System.Drawing.Size(576, 264);
			this.dataGridAssembly.TabIndex = 1;
			this.dataGridAssembly.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										 this.dataGridTableStyle1});
			this.dataGridAssembly.TreatEnterToTab = true;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGridAssembly;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(504, 304);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "关闭(&C)";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelDevice
			// 
			this.labelDevice.Location = new System.Drawing.Point(8, 8);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(400, 16);
			this.labelDevice.TabIndex = 0;
			// 
			// DeviceAssmeblyForm
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(592, 336);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelDevice,
																		  this.buttonClose,
																		  this.dataGridAssembly});
			this.MinimizeBox = false;
			this.Name = "DeviceAssmeblyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "配件编辑";
			((System.ComponentModel.ISupportInitialize)(this.dataGridAssembly)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 新配件属于这个主设备
		/// </summary>
		private void m_dt_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			// TableNewRow fires when the row is created, before it is added or edited, so these
			// values are defaults that the user can still see in the new row.
			e.Row["主设备部标编码"] = m_strDeviceCode;
			e.Row["类别ID"] = m_nTypeID;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// 正在编辑的值写入表中再关闭
			dataGridAssembly.EndEditDataGrid(true);
		}
	}
}
