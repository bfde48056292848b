/*
 * Confirms a material's fields before it is added to the library. The dialog fills its text boxes
 * from the material row, loads the ration library's 材料类别表 into a combo, and on OK checks the input
 * and writes every field back into the row. The combo binds ID as its value and keeps each
 * category's 材料主类ID, so one selection sets both 材料类别 and 材料主类. The constructor uses Tool's ration
 * connection, opening it first if it is not open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 材料入库：把表三甲的一条材料写入材料库之前，确认其编号、名称、规格型号、单位、单价和材料类别。
	/// 确定后所填的值写回该材料行，再由 TableTreatCls.MaterialAddToLib 入库。
	/// </summary>
	public class DialogOfMaterialAddToLib : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox编号;
		private System.Windows.Forms.TextBox textBox名称;
		private System.Windows.Forms.TextBox textBox规格型号;
		private System.Windows.Forms.TextBox textBox单位;
		private System.Windows.Forms.TextBox textBox单价;
		private System.Windows.Forms.ComboBox comboBox类别;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Edited in place; nothing is written to the row unless OK passes all checks.
		/// </summary>
		private DataRow m_dr;
		private DataTable m_dt类别;

		public DialogOfMaterialAddToLib(DataRow dr)
		{
			InitializeComponent();

			m_dr = dr;
			textBox编号.Text = Convert.ToString(dr["材料编号"]);
			textBox名称.Text = Convert.ToString(dr["材料名称"]);
			textBox规格型号.Text = Convert.ToString(dr["规格型号"]);
			textBox单位.Text = Convert.ToString(dr["单位"]);
			textBox单价.Text = Convert.ToString(dr["单价"]);

			// 材料类别取自定额库的材料类别表
			m_dt类别 = new DataTable("材料类别表");
			if (Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			Tool.GetRationDataAdapter("Select ID,类别名称,材料主类ID From 材料类别表 Order By ID").Fill(m_dt类别);
			comboBox类别.DataSource = m_dt类别;
			comboBox类别.DisplayMember = "类别名称";
			comboBox类别.ValueMember = "ID";
			// The combo starts empty, and the stored category is selected only if its ID is in the
			// table. A null or unknown category therefore leaves the combo empty, and OK then asks
			// the user to choose one.
			comboBox类别.SelectedIndex = -1;
			if (!(dr["材料类别"] is DBNull) && m_dt类别.Select("ID=" + dr["材料类别"]).Length > 0)
			{
				comboBox类别.SelectedValue = dr["材料类别"];
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox编号 = new System.Windows.Forms.TextBox();
			this.textBox名称 = new System.Windows.Forms.TextBox();
			this.textBox规格型号 = new System.Windows.Forms.TextBox();
			this.textBox单位 = new System.Windows.Forms.TextBox();
			this.textBox单价 = new System.Windows.Forms.TextBox();
			this.comboBox类别 = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "材料编号:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox编号
			// 
			this.textBox编号.Location = new System.Drawing.Point(84, 12);
			this.textBox编号.Name = "textBox编号";
			this.textBox编号.Size = new System.Drawing.Size(200, 21);
			this.textBox编号.TabIndex = 1;
			this.textBox编号.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "材料名称:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox名称
			// 
			this.textBox名称.Location = new System.Drawing.Point(84, 40);
			this.textBox名称.Name = "textBox名称";
			this.textBox名称.Size = new System.Drawing.Size(200, 21);
			this.textBox名称.TabIndex = 3;
			this.textBox名称.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "规格型号:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox规格型号
			// 
			this.textBox规格型号.Location = new System.Drawing.Point(84, 68);
			this.textBox规格型号.Name = "textBox规格型号";
			this.textBox规格型号.Size = new System.Drawing.Size(200, 21);
			this.textBox规格型号.TabIndex = 5;
			this.textBox规格型号.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "单位:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox单位
			// 
			this.textBox单位.Location = new System.Drawing.Point(84, 96);
			this.textBox单位.Name = "textBox单位";
			this.textBox单位.Size = new System.Drawing.Size(200, 21);
			this.textBox单位.TabIndex = 7;
			this.textBox单位.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 124);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "单价:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox单价
			// 
			this.textBox单价.Location = new System.Drawing.Point(84, 124);
			this.textBox单价.Name = "textBox单价";
			this.textBox单价.Size = new System.Drawing.Size(200, 21);
			this.textBox单价.TabIndex = 9;
			this.textBox单价.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "材料类别:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox类别
			// 
			this.comboBox类别.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox类别.Location = new System.Drawing.Point(84, 152);
			this.comboBox类别.Name = "comboBox类别";
			this.comboBox类别.Size = new System.Drawing.Size(200, 20);
			this.comboBox类别.TabIndex = 11;
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(112, 188);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(204, 188);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// DialogOfMaterialAddToLib
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(296, 220);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.comboBox类别,
																		  this.label6,
																		  this.textBox单价,
																		  this.label5,
																		  this.textBox单位,
																		  this.label4,
																		  this.textBox规格型号,
																		  this.label3,
																		  this.textBox名称,
																		  this.label2,
																		  this.textBox编号,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogOfMaterialAddToLib";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "材料入库";
			this.Load += new System.EventHandler(this.DialogOfMaterialAddToLib_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DialogOfMaterialAddToLib_Load(object sender, System.EventArgs e)
		{
			if (Owner != null)
			{
				// When the dialog is shown with an owner, it takes the owner's icon.
				Icon = Owner.Icon;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// 库中材料以编号区分，且必须属于某个类别
			if (textBox编号.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "请输入材料编号!", "提示");
				textBox编号.Focus();
				return;
			}
			if (comboBox类别.SelectedIndex < 0)
			{
				MessageBox.Show(this, "请选择材料类别!", "提示");
				comboBox类别.Focus();
				return;
			}
			decimal dPrice;
			try
			{
				// The price is parsed in the current culture; empty or non-numeric text is caught
				// and reported.
				dPrice = decimal.Parse(textBox单价.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show(this, "单价不正确!", "提示");
				textBox单价.Focus();
				return;
			}
			DataRowView drv类别 = (DataRowView)comboBox类别.SelectedItem;
			// BeginEdit and EndEdit group the seven assignments into one row edit.
			m_dr.BeginEdit();
			m_dr["材料编号"] = textBox编号.Text.Trim();
			m_dr["材料名称"] = textBox名称.Text.Trim();
			m_dr["规格型号"] = textBox规格型号.Text.Trim();
			m_dr["单位"] = textBox单位.Text.Trim();
			m_dr["单价"] = dPrice;
			m_dr["材料类别"] = drv类别["ID"];
			// 材料主类 comes from the selected category's own 材料主类ID, so it matches the chosen
			// category.
			m_dr["材料主类"] = drv类别["材料主类ID"];
			m_dr.EndEdit();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
