/*
 * Shows one row of 工程项目信息表 as seven fields, and either inserts a new row or rewrites an existing
 * one. Which of the two it does is chosen by the TREEITEMDATA value the constructor stores in Tag.
 * GetFromDatabase fills the 建设单位 list from the ration connection and, when viewing, loads the row
 * whose 项目ID is GlobalVariant.m_nCurrentItemID. UpdateDatabase writes all seven fields in one
 * transaction on the project connection. After an insert it stores the new row's ID back in
 * GlobalVariant.m_nCurrentItemID, so later pages that read that global work on the new project.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 建设项目信息页（工程项目信息表）：NEWCONSTRUCTITEM 时新建建设项目，VIEWCONSTRUCTITEM 时查看并修改当前建设项目。
	/// </summary>
	public class TabControl_NewConstruct : panelBaseControl
	{
		public System.Windows.Forms.TextBox textBox_ItemName;
		private System.Windows.Forms.TextBox textBox_ItemPlace;
		private System.Windows.Forms.ComboBox comboBox_Constructor;
		private System.Windows.Forms.TextBox textBox_DesignUnit;
		private System.Windows.Forms.TextBox textBox_WriteUnit;
		private System.Windows.Forms.TextBox textBox_ItemNo;
		private System.Windows.Forms.DateTimePicker dateTimePicker_WriteDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.ComponentModel.Container components = null;

		public TabControl_NewConstruct(TREEITEMDATA enumData)
		{
			InitializeComponent();
			// Tag holds the mode. Any value other than NEWCONSTRUCTITEM is treated as viewing an
			// existing project.
			Tag = enumData;
			Text = (enumData == TREEITEMDATA.NEWCONSTRUCTITEM) ? "新建工程项目" : "建设项目信息";
		}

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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_ItemName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_ItemPlace = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox_Constructor = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_DesignUnit = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_WriteUnit = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_ItemNo = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.dateTimePicker_WriteDate = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "建设项目名称(&N):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_ItemName
			// 
			this.textBox_ItemName.Location = new System.Drawing.Point(144, 16);
			this.textBox_ItemName.Name = "textBox_ItemName";
			this.textBox_ItemName.Size = new System.Drawing.Size(320, 21);
			this.textBox_ItemName.TabIndex = 1;
			this.textBox_ItemName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "建设项目地点(&P):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_ItemPlace
			// 
			this.textBox_ItemPlace.Location = new System.Drawing.Point(144, 48);
			this.textBox_ItemPlace.Name = "textBox_ItemPlace";
			this.textBox_ItemPlace.Size = new System.Drawing.Size(320, 21);
			this.textBox_ItemPlace.TabIndex = 3;
			this.textBox_ItemPlace.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "建设单位(&C):";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox_Constructor
			// 
			this.comboBox_Constructor.Location = new System.Drawing.Point(144, 80);
			this.comboBox_Constructor.Name = "comboBox_Constructor";
			this.comboBox_Constructor.Size = new System.Drawing.Size(320, 20);
			this.comboBox_Constructor.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "设计单位(&D):";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_DesignUnit
			// 
			this.textBox_DesignUnit.Location = new System.Drawing.Point(144, 112);
			this.textBox_DesignUnit.Name = "textBox_DesignUnit";
			this.textBox_DesignUnit.Size = new System.Drawing.Size(320, 21);
			this.textBox_DesignUnit.TabIndex = 7;
			this.textBox_DesignUnit.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 23);
			this.label5.TabIndex = 8;
			this.label5.Text = "编制单位(&W):";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_WriteUnit
			// 
			this.textBox_WriteUnit.Location = new System.Drawing.Point(144, 144);
			this.textBox_WriteUnit.Name = "textBox_WriteUnit";
			this.textBox_WriteUnit.Size = new System.Drawing.Size(320, 21);
			this.textBox_WriteUnit.TabIndex = 9;
			this.textBox_WriteUnit.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(24, 176);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 23);
			this.label6.TabIndex = 10;
			this.label6.Text = "项目编号(&I):";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_ItemNo
			// 
			this.textBox_ItemNo.Location = new System.Drawing.Point(144, 176);
			this.textBox_ItemNo.Name = "textBox_ItemNo";
			this.textBox_ItemNo.Size = new System.Drawing.Size(320, 21);
			this.textBox_ItemNo.TabIndex = 11;
			this.textBox_ItemNo.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(24, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 23);
			this.label7.TabIndex = 12;
			this.label7.Text = "编制时间(&T):";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker_WriteDate
			// 
			this.dateTimePicker_WriteDate.Location = new System.Drawing.Point(144, 208);
			this.dateTimePicker_WriteDate.Name = "dateTimePicker_WriteDate";
			this.dateTimePicker_WriteDate.Size = new System.Drawing.Size(160, 21);
			this.dateTimePicker_WriteDate.TabIndex = 13;
			// 
			// TabControl_NewConstruct
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_ItemName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_ItemPlace);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBox_Constructor);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_DesignUnit);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_WriteUnit);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox_ItemNo);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.dateTimePicker_WriteDate);
			this.Name = "TabControl_NewConstruct";
			this.Size = new System.Drawing.Size(500, 260);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 建设单位取自系统库的建设单位表；查看时读入当前建设项目。
		/// </summary>
		public override bool GetFromDatabase()
		{
			// The 建设单位 list comes from the ration connection, which may still be closed here.
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			DataTable dtConstructor = new DataTable();
			Tool.GetRationDataAdapter("Select 单位名称 From 建设单位表").Fill(dtConstructor);
			// Clearing first keeps repeated loads from listing names twice. Only Text is saved, so
			// a name typed by hand is kept as well.
			comboBox_Constructor.Items.Clear();
			foreach(DataRow row in dtConstructor.Rows)
				comboBox_Constructor.Items.Add(row["单位名称"].ToString());

			// A new project reads no row. Only the date is preset, to today.
			if(Tag.Equals(TREEITEMDATA.NEWCONSTRUCTITEM))
			{
				dateTimePicker_WriteDate.Value = DateTime.Now;
				return true;
			}
			OleDbCommand cmd = Tool.GetProjectCommand("Select 建设项目名称,建设项目地点,建设单位,设计单位,编制单位,项目编号,编制时间 From 工程项目信息表 Where 项目ID = ?");
			// OLE DB binds parameters by position, so this name is only a label for the single ?
			// mark.
			cmd.Parameters.AddWithValue("@项目ID", GlobalVariant.m_nCurrentItemID);
			using(OleDbDataReader reader = cmd.ExecuteReader())
			{
				// When no row has the current ID, the method returns false and leaves the fields
				// as they were.
				if(!reader.Read())
					return false;
				textBox_ItemName.Text = reader["建设项目名称"].ToString();
				textBox_ItemPlace.Text = reader["建设项目地点"].ToString();
				comboBox_Constructor.Text = reader["建设单位"].ToString();
				textBox_DesignUnit.Text = reader["设计单位"].ToString();
				textBox_WriteUnit.Text = reader["编制单位"].ToString();
				textBox_ItemNo.Text = reader["项目编号"].ToString();
				// A DBNull or non-date 编制时间 leaves the picker at its previous value.
				if(reader["编制时间"] is DateTime)
					dateTimePicker_WriteDate.Value = (DateTime)reader["编制时间"];
			}
			return true;
		}

		public override bool CanClosePage()
		{
			// Only the name is required, and a name of spaces alone counts as empty. The message
			// is left in m_errorMsg for the caller.
			if(textBox_ItemName.Text.Trim().Length == 0)
			{
				m_errorMsg = "建设项目名称为空！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// 新建时插入建设项目并记下其项目ID（GlobalVariant.m_nCurrentItemID）；查看时改写当前建设项目。
		/// </summary>
		public override bool UpdateDatabase()
		{
			OleDbTransaction trans = null;
			try
			{
				trans = Tool.ConnectionProject.BeginTransaction();
				OleDbCommand cmd;
				bool bNew = Tag.Equals(TREEITEMDATA.NEWCONSTRUCTITEM);
				if(bNew)
					cmd = new OleDbCommand("Insert Into 工程项目信息表 (建设项目名称,建设项目地点,建设单位,设计单位,编制单位,项目编号,编制时间) Values (?,?,?,?,?,?,?)", Tool.ConnectionProject, trans);
				else
					cmd = new OleDbCommand("Update 工程项目信息表 Set 建设项目名称 = ?,建设项目地点 = ?,建设单位 = ?,设计单位 = ?,编制单位 = ?,项目编号 = ?,编制时间 = ? Where 项目ID = ?", Tool.ConnectionProject, trans);
				// Parameters follow the order of the ? marks: the seven fields, then 项目ID for an
				// update's Where clause. Reordering the SQL or these lines would put values into
				// the wrong columns.
				cmd.Parameters.AddWithValue("@建设项目名称", textBox_ItemName.Text.Trim());
				cmd.Parameters.AddWithValue("@建设项目地点", textBox_ItemPlace.Text);
				cmd.Parameters.AddWithValue("@建设单位", comboBox_Constructor.Text);
				cmd.Parameters.AddWithValue("@设计单位", textBox_DesignUnit.Text);
				cmd.Parameters.AddWithValue("@编制单位", textBox_WriteUnit.Text);
				cmd.Parameters.AddWithValue("@项目编号", textBox_ItemNo.Text);
				// Only the date part is stored, so the time of day from the picker is dropped.
				cmd.Parameters.AddWithValue("@编制时间", dateTimePicker_WriteDate.Value.Date);
				if(!bNew)
					cmd.Parameters.AddWithValue("@项目ID", GlobalVariant.m_nCurrentItemID);
				cmd.ExecuteNonQuery();
				// LatestID is called with the open transaction before Commit. Its result becomes
				// the current project ID.
				if(bNew)
					GlobalVariant.m_nCurrentItemID = Tool.OleDbTool.LatestID("工程项目信息表", trans);
				trans.Commit();
			}
			catch(Exception exp)
			{
				// A failing rollback is ignored, so the message shown is the one from the original
				// error.
				if(trans != null)
				{
					try
					{
						trans.Rollback();
					}
					catch(Exception)
					{
					}
				}
				CommonForm.ShowExceptionInfoForm(55, "【建设项目信息】保存信息出错！", exp.Message);
				return false;
			}
			// The box is trimmed to match the saved name, and bModified is cleared, only after a
			// successful commit.
			textBox_ItemName.Text = textBox_ItemName.Text.Trim();
			bModified = false;
			return true;
		}
	}
}
