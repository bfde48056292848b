/*
 * Maintains the single projects under each server project the user may manage. The tree is built
 * from NetwareVersionInterface tables, and selecting a single-project node copies its row into the
 * edit fields. Add, Modify and Delete send those fields through the same interface. After a
 * successful call the whole tree is reloaded with FillTree rather than patched. A failed call
 * shows the interface's Message and leaves the tree as it was. CheckButtons follows every reload
 * and selection, so the buttons track what the selected node's Tag holds.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using NorvaNia;

namespace brareria
{
	/// <summary>
	/// 网络功能.系统项目管理: the single projects of the projects the user may manage on the server.
	/// A single project is added to the selected project, or the selected one is changed or
	/// deleted (NetwareVersionInterface.AddNewProjItem / ModifyProjItemInfo / DeleteProjItem).
	/// </summary>
	public class AuthoOfSys : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView_Item;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Number;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Designer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Checker;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Make;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_Desc;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Modify;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_Close;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//网络版信息
		private NetwareVersionInterface m_netUtil = null;

		public AuthoOfSys(NetwareVersionInterface netUtil)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_netUtil = netUtil;
			// Nothing is selected yet, so Modify and Delete start disabled, and so does Add.
			CheckButtons();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView_Item = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Number = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Designer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Checker = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePicker_Make = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_Desc = new System.Windows.Forms.TextBox();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Modify = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeView_Item
			// 
			this.treeView_Item.HideSelection = false;
			this.treeView_Item.Location = new System.Drawing.Point(8, 8);
			this.treeView_Item.Name = "treeView_Item";
			this.treeView_Item.Size = new System.Drawing.Size(220, 276);
			this.treeView_Item.TabIndex = 0;
			this.treeView_Item.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Item_AfterSelect);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(236, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "工程名称:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(304, 12);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(180, 21);
			this.textBox_Name.TabIndex = 2;
			this.textBox_Name.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(236, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "工程编号:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Number
			// 
			this.textBox_Number.Location = new System.Drawing.Point(304, 40);
			this.textBox_Number.Name = "textBox_Number";
			this.textBox_Number.Size = new System.Drawing.Size(180, 21);
			this.textBox_Number.TabIndex = 4;
			this.textBox_Number.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(236, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "编制人:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Designer
			// 
			this.textBox_Designer.Location = new System.Drawing.Point(304, 68);
			this.textBox_Designer.Name = "textBox_Designer";
			this.textBox_Designer.Size = new System.Drawing.Size(180, 21);
			this.textBox_Designer.TabIndex = 6;
			this.textBox_Designer.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(236, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 20);
			this.label4.TabIndex = 7;
			this.label4.Text = "审核人:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Checker
			// 
			this.textBox_Checker.Location = new System.Drawing.Point(304, 96);
			this.textBox_Checker.Name = "textBox_Checker";
			this.textBox_Checker.Size = new System.Drawing.Size(180, 21);
			this.textBox_Checker.TabIndex = 8;
			this.textBox_Checker.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(236, 124);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 20);
			this.label5.TabIndex = 9;
			this.label5.Text = "编制日期:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker_Make
			// 
			this.dateTimePicker_Make.Location = new System.Drawing.Point(304, 124);
			this.dateTimePicker_Make.Name = "dateTimePicker_Make";
			this.dateTimePicker_Make.Size = new System.Drawing.Size(180, 21);
			this.dateTimePicker_Make.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(236, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 20);
			this.label6.TabIndex = 11;
			this.label6.Text = "工程说明:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Desc
			// 
			this.textBox_Desc.Location = new System.Drawing.Point(304, 152);
			this.textBox_Desc.Multiline = true;
			this.textBox_Desc.Name = "textBox_Desc";
			this.textBox_Desc.Size = new System.Drawing.Size(180, 92);
			this.textBox_Desc.TabIndex = 12;
			this.textBox_Desc.Text = "";
			// 
			// button_Add
			// 
			this.button_Add.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Add.Location = new System.Drawing.Point(236, 260);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(56, 23);
			this.button_Add.TabIndex = 13;
			this.button_Add.Text = "新增(&A)";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Modify
			// 
			this.button_Modify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Modify.Location = new System.Drawing.Point(300, 260);
			this.button_Modify.Name = "button_Modify";
			this.button_Modify.Size = new System.Drawing.Size(56, 23);
			this.button_Modify.TabIndex = 14;
			this.button_Modify.Text = "修改(&M)";
			this.button_Modify.Click += new System.EventHandler(this.button_Modify_Click);
			// 
			// button_Delete
			// 
			this.button_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Delete.Location = new System.Drawing.Point(364, 260);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Size = new System.Drawing.Size(56, 23);
			this.button_Delete.TabIndex = 15;
			this.button_Delete.Text = "删除(&D)";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Close.Location = new System.Drawing.Point(428, 260);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(56, 23);
			this.button_Close.TabIndex = 16;
			this.button_Close.Text = "关闭(&C)";
			// 
			// AuthoOfSys
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(492, 293);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Close,
																		  this.button_Delete,
																		  this.button_Modify,
																		  this.button_Add,
																		  this.textBox_Desc,
																		  this.label6,
																		  this.dateTimePicker_Make,
																		  this.label5,
																		  this.textBox_Checker,
																		  this.label4,
																		  this.textBox_Designer,
																		  this.label3,
																		  this.textBox_Number,
																		  this.label2,
																		  this.textBox_Name,
																		  this.label1,
																		  this.treeView_Item});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuthoOfSys";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "系统项目管理";
			this.Load += new System.EventHandler(this.AuthoOfSys_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AuthoOfSys_Load(object sender, System.EventArgs e)
		{
			// Owner is read without a check, so the dialog has to be shown with an owner form.
			this.Icon = this.Owner.Icon;
			// The server queries for the tree run when the dialog loads, not at construction.
			FillTree();
		}

		/// <summary>
		/// Projects at the first level (Tag: the project ID), their single projects below (Tag: the
		/// DataRow of the single project).
		/// </summary>
		private void FillTree()
		{
			// Clearing the nodes also clears the selection and drops every DataRow tag from the
			// previous load; the edit fields keep their last text.
			treeView_Item.Nodes.Clear();
			DataTable table = m_netUtil.GetCanManageProjectsTable();
			// A null table means the query failed; its text comes from m_netUtil.Message and the
			// tree stays empty.
			if(table == null)
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			foreach(DataRow tr in table.Rows)
			{
				// ProjID is parsed from its string form, so a negative or non-integer value throws
				// here.
				uint projID = uint.Parse(tr["ProjID"].ToString());
				TreeNode node = new TreeNode(tr["ProjName"].ToString());
				// This boxed uint is what button_Add_Click and button_Modify_Click unbox with
				// (uint); any other tag type would fail at that cast.
				node.Tag = projID;
				treeView_Item.Nodes.Add(node);
				DataTable tableitem = m_netUtil.GetCanmanageProjItemsTable(projID);
				// A project whose items cannot be read still appears, just without children.
				if(tableitem == null)
					continue;
				foreach(DataRow tritem in tableitem.Rows)
				{
					// The node text joins name and number, for example "Pump station __ A-01".
					TreeNode nodeitem = new TreeNode(tritem["ItemName"].ToString() + " __ " + tritem["ItemNumber"].ToString());
					// The row itself is the tag: it marks the node as a single project and
					// supplies ItemID and the fields shown on selection.
					nodeitem.Tag = tritem;
					node.Nodes.Add(nodeitem);
				}
			}
			// Needed because Clear left no node selected.
			CheckButtons();
		}

		/// <summary>
		/// Adding needs a selected project (or one of its single projects); changing and deleting
		/// a selected single project.
		/// </summary>
		private void CheckButtons()
		{
			TreeNode node = treeView_Item.SelectedNode;
			button_Add.Enabled = node != null;
			// Project nodes carry a uint tag, so only single-project nodes pass the DataRow test.
			button_Modify.Enabled = node != null && node.Tag is DataRow;
			button_Delete.Enabled = node != null && node.Tag is DataRow;
		}

		private void treeView_Item_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Selecting a project node leaves the fields as they were, so Add sends whatever was
			// last shown or typed.
			DataRow dr = e.Node.Tag as DataRow;
			if(dr != null)
			{
				textBox_Name.Text = dr["ItemName"].ToString();
				textBox_Number.Text = dr["ItemNumber"].ToString();
				textBox_Designer.Text = dr["ItemDesigner"].ToString();
				textBox_Checker.Text = dr["ItemChecker"].ToString();
				textBox_Desc.Text = dr["ItemDesc"].ToString();
				// The date is copied only when the cell holds a DateTime; a DBNull date keeps the
				// picker's previous value.
				if(dr["ItemMakeDate"] is DateTime)
					dateTimePicker_Make.Value = (DateTime)dr["ItemMakeDate"];
			}
			CheckButtons();
		}

		/// <summary>
		/// Builds the record sent to the server from the edit fields; projID names the parent
		/// project.
		/// </summary>
		private CProjItemInfo GetItemInfo(uint projID)
		{
			CProjItemInfo info = new CProjItemInfo();
			info.m_nProjID = projID;
			// The text fields are trimmed, and nothing here rejects an empty name or number.
			info.m_strItemName = textBox_Name.Text.Trim();
			info.m_strItemNumber = textBox_Number.Text.Trim();
			info.m_strItemDesc = textBox_Desc.Text.Trim();
			info.m_strItemDesigner = textBox_Designer.Text.Trim();
			info.m_strItemChecker = textBox_Checker.Text.Trim();
			// .Date drops the time of day the picker carries, so only the calendar day is sent.
			info.m_dateItemMakeDate = dateTimePicker_Make.Value.Date;
			return info;
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeView_Item.SelectedNode;
			if(node == null)
				return;
			// The tree has only two levels, so after this step node is a project node whose tag is
			// the uint project ID.
			if(node.Parent != null)
				node = node.Parent;

			uint nNewItemID;
			if(!m_netUtil.AddNewProjItem(GetItemInfo((uint)node.Tag), out nNewItemID))
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			FillTree();
		}

		private void button_Modify_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeView_Item.SelectedNode;
			if(node == null || !(node.Tag is DataRow))
				return;

			DataRow dr = (DataRow)node.Tag;
			// The item keeps its ItemID while its data is replaced from the fields; the project ID
			// comes from the parent node's uint tag.
			if(!m_netUtil.ModifyProjItemInfo(uint.Parse(dr["ItemID"].ToString()), GetItemInfo((uint)node.Parent.Tag)))
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			FillTree();
		}

		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeView_Item.SelectedNode;
			if(node == null || !(node.Tag is DataRow))
				return;
			// The confirmation comes before the server call; any answer but Yes leaves the item
			// untouched.
			if(DialogResult.Yes != MessageBox.Show(this, "确定删除吗？是/否(Yes/No)", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return;

			DataRow dr = (DataRow)node.Tag;
			if(!m_netUtil.DeleteProjItem(uint.Parse(dr["ItemID"].ToString())))
			{
				MessageBox.Show(this, m_netUtil.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			FillTree();
		}
	}
}
