/*
 * A dialog that makes a new device row from a sample row. The constructor fills the GB code, name,
 * spec and unit boxes from the source row and puts the source's 部标编码 into the title.
 * buttonOK_Click checks that the entered code is not empty and not already in the source row's
 * table. It then copies the sample into a standalone row with the edited fields replaced, stores
 * it for ResultDataRow and closes the dialog with OK. checkBoxAssembly is public, so the caller
 * reads it directly after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 参考新建设备：以一个设备为样板，输入新的部标编码（和名称、规格等）得到新设备的数据行
	/// ResultDataRow；checkBoxAssembly 选中时调用者同时复制样板的配件。
	/// </summary>
	internal sealed class RelativeCopyDeviceForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelCode;
		private System.Windows.Forms.TextBox textBoxCode;
		private System.Windows.Forms.Label labelGBCode;
		private System.Windows.Forms.TextBox textBoxGBCode;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelSpec;
		private System.Windows.Forms.TextBox textBoxSpec;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.TextBox textBoxUnit;
		public System.Windows.Forms.CheckBox checkBoxAssembly;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// The sample row. Its Table is also the table searched for duplicate codes.
		/// </summary>
		private DataRow m_drSource;
		/// <summary>
		/// Stays null unless OK passes validation.
		/// </summary>
		private DataRow m_drResult = null;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RelativeCopyDeviceForm(DataRow drSource)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_drSource = drSource;
			// A DBNull value turns into an empty string here, so empty source fields show as blank
			// boxes.
			this.textBoxGBCode.Text = drSource["国标编码"].ToString();
			this.textBoxName.Text = drSource["名称"].ToString();
			this.textBoxSpec.Text = drSource["规格型号"].ToString();
			this.textBoxUnit.Text = drSource["单位"].ToString();
			this.Text = "参考"+drSource["部标编码"]+"新建设备";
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
			this.labelCode = new System.Windows.Forms.Label();
			this.textBoxCode = new System.Windows.Forms.TextBox();
			this.labelGBCode = new System.Windows.Forms.Label();
			this.textBoxGBCode = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelSpec = new System.Windows.Forms.Label();
			this.textBoxSpec = new System.Windows.Forms.TextBox();
			this.labelUnit = new System.Windows.Forms.Label();
			this.textBoxUnit = new System.Windows.Forms.TextBox();
			this.checkBoxAssembly = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCode
			// 
			this.labelCode.Location = new System.Drawing.Point(8, 16);
			this.labelCode.Name = "labelCode";
			this.labelCode.Size = new System.Drawing.Size(96, 16);
			this.labelCode.TabIndex = 0;
			this.labelCode.Text = "新部标编码(&B):";
			this.labelCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxCode
			// 
			this.textBoxCode.Location = new System.Drawing.Point(112, 14);
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.Size = new System.Drawing.Size(200, 21);
			this.textBoxCode.TabIndex = 1;
			this.textBoxCode.Text = "";
			// 
			// labelGBCode
			// 
			this.labelGBCode.Location = new System.Drawing.Point(8, 44);
			this.labelGBCode.Name = "labelGBCode";
			this.labelGBCode.Size = new System.Drawing.Size(96, 16);
			this.labelGBCode.TabIndex = 2;
			this.labelGBCode.Text = "国标编码(&G):";
			this.labelGBCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxGBCode
			// 
			this.textBoxGBCode.Location = new System.Drawing.Point(112, 42);
			this.textBoxGBCode.Name = "textBoxGBCode";
			this.textBoxGBCode.Size = new System.Drawing.Size(200, 21);
			this.textBoxGBCode.TabIndex = 3;
			this.textBoxGBCode.Text = "";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 72);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(96, 16);
			this.labelName.TabIndex = 4;
			this.labelName.Text = "名称(&N):";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(112, 70);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(200, 21);
			this.textBoxName.TabIndex = 5;
			this.textBoxName.Text = "";
			// 
			// labelSpec
			// 
			this.labelSpec.Location = new System.Drawing.Point(8, 100);
			this.labelSpec.Name = "labelSpec";
			this.labelSpec.Size = new System.Drawing.Size(96, 16);
			this.labelSpec.TabIndex = 6;
			this.labelSpec.Text = "规格型号(&S):";
			this.labelSpec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxSpec
			// 
			this.textBoxSpec.Location = new System.Drawing.Point(112, 98);
			this.textBoxSpec.Name = "textBoxSpec";
			this.textBoxSpec.Size = new System.Drawing.Size(200, 21);
			this.textBoxSpec.TabIndex = 7;
			this.textBoxSpec.Text = "";
			// 
			// labelUnit
			// 
			this.labelUnit.Location = new System.Drawing.Point(8, 128);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size(96, 16);
			this.labelUnit.TabIndex = 8;
			this.labelUnit.Text = "单位(&U):";
			this.labelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxUnit
			// 
			this.textBoxUnit.Location = new System.Drawing.Point(112, 126);
			this.textBoxUnit.Name = "textBoxUnit";
			this.textBoxUnit.Size = new System.Drawing.Size(200, 21);
			this.textBoxUnit.TabIndex = 9;
			this.textBoxUnit.Text = "";
			// 
			// checkBoxAssembly
			// 
			this.checkBoxAssembly.Checked = true;
			this.checkBoxAssembly.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAssembly.Location = new System.Drawing.Point(112, 156);
			this.checkBoxAssembly.Name = "checkBoxAssembly";
			this.checkBoxAssembly.Size = new System.Drawing.Size(200, 24);
			this.checkBoxAssembly.TabIndex = 10;
			this.checkBoxAssembly.Text = "同时复制配件(&A)";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 192);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(232, 192);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "取消(&X)";
			// 
			// RelativeCopyDeviceForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(330, 228);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.checkBoxAssembly,
																		  this.textBoxUnit,
																		  this.labelUnit,
																		  this.textBoxSpec,
																		  this.labelSpec,
																		  this.textBoxName,
																		  this.labelName,
																		  this.textBoxGBCode,
																		  this.labelGBCode,
																		  this.textBoxCode,
																		  this.labelCode});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RelativeCopyDeviceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "参考新建设备";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 新设备的数据：样板的全部列，换上输入的编码、名称、规格、单位
		/// </summary>
		public DataRow ResultDataRow
		{
			get
			{
				// Null after Cancel, or when the dialog was closed before a valid OK.
				return m_drResult;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string strCode = textBoxCode.Text.Trim();
			// buttonOK has no DialogResult, so each early return below leaves the dialog open for
			// correction.
			if(strCode.Length == 0)
			{
				MessageBox.Show(this,"新部标编码为空，不能新建！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxCode.Focus();
				return;
			}
			// Single quotes are doubled to keep the filter expression valid. For example, A'1
			// becomes the filter 部标编码='A''1'.
			if(m_drSource.Table.Select("部标编码='"+strCode.Replace("'","''")+"'").Length > 0)
			{
				MessageBox.Show(this,"部标编码"+strCode+"已经存在！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBoxCode.Focus();
				return;
			}
			// The result sits in a new table with the same name and the same column names and
			// types, but no constraints. This keeps it out of the source table.
			DataTable dt = new DataTable(m_drSource.Table.TableName);
			foreach(DataColumn dc in m_drSource.Table.Columns)
				dt.Columns.Add(dc.ColumnName,dc.DataType);
			DataRow dr = dt.NewRow();
			// ItemArray copies values by position. This works because the columns were added above
			// in the source's own order.
			dr.ItemArray = m_drSource.ItemArray;
			dr["部标编码"] = strCode;
			dr["国标编码"] = textBoxGBCode.Text.Trim();
			dr["名称"] = textBoxName.Text.Trim();
			dr["规格型号"] = textBoxSpec.Text.Trim();
			dr["单位"] = textBoxUnit.Text.Trim();
			dt.Rows.Add(dr);
			m_drResult = dr;
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
	}
}
