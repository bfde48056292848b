/*
 * Edits which members may work on each single project. Load fills the member list and a tree of
 * projects with their single projects. Selecting a node clears every check and rechecks the
 * members in that item's purview table, with m_bFilling set so ItemCheck ignores those changes. A
 * check or uncheck by the user calls SetPurview for the selected item and that member, and a
 * non-empty Message cancels the change. Member and item IDs are carried as uint in each Tag.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 网络功能.权限设置: for each single project of the projects the user manages, which members
	/// may work on it. Checking a member grants the right, unchecking takes it away
	/// (NetwareVersionInterface.SetPurview).
	/// </summary>
	public class AuthoritySetDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView_Item;
		private System.Windows.Forms.ListView listView_Member;
		private System.Windows.Forms.ColumnHeader columnHeader_Name;
		private System.Windows.Forms.Label label_Prompt;
		private System.Windows.Forms.Button button_Close;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//网络版信息
		private NetwareVersionInterface m_netUtil = null;
		// Set while the member list is filled, so filling does not change any right.
		private bool m_bFilling = false;

		public AuthoritySetDlg(NetwareVersionInterface netUtil)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_netUtil = netUtil;
			// The list stays disabled until a single project node is selected, because rights are
			// set per single project.
			listView_Member.Enabled = false;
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
			this.listView_Member = new System.Windows.Forms.ListView();
			this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
			this.label_Prompt = new System.Windows.Forms.Label();
			this.button_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeView_Item
			// 
			this.treeView_Item.HideSelection = false;
			this.treeView_Item.Location = new System.Drawing.Point(8, 8);
			this.treeView_Item.Name = "treeView_Item";
			this.treeView_Item.Size = new System.Drawing.Size(240, 256);
			this.treeView_Item.TabIndex = 0;
			this.treeView_Item.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Item_AfterSelect);
			// 
			// listView_Member
			// 
			this.listView_Member.CheckBoxes = true;
			this.listView_Member.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeader_Name});
			this.listView_Member.FullRowSelect = true;
			this.listView_Member.GridLines = true;
			this.listView_Member.Location = new System.Drawing.Point(256, 8);
			this.listView_Member.Name = "listView_Member";
			this.listView_Member.Size = new System.Drawing.Size(196, 256);
			this.listView_Member.TabIndex = 1;
			this.listView_Member.View = System.Windows.Forms.View.Details;
			this.listView_Member.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_Member_ItemCheck);
			// 
			// columnHeader_Name
			// 
			this.columnHeader_Name.Text = "成员";
			this.columnHeader_Name.Width = 170;
			// 
			// label_Prompt
			// 
			this.label_Prompt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_Prompt.Location = new System.Drawing.Point(8, 272);
			this.label_Prompt.Name = "label_Prompt";
			this.label_Prompt.Size = new System.Drawing.Size(364, 20);
			this.label_Prompt.TabIndex = 2;
			this.label_Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Close.Location = new System.Drawing.Point(380, 272);
			this.button_Close.Name = "button_Close";
			this.button_Close.TabIndex = 3;
			this.button_Close.Text = "关闭(&C)";
			// 
			// AuthoritySetDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(460, 297);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Close,
																		  this.label_Prompt,
																		  this.listView_Member,
																		  this.treeView_Item});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuthoritySetDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "权限设置";
			this.Load += new System.EventHandler(this.AuthoritySetDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AuthoritySetDlg_Load(object sender, System.EventArgs e)
		{
			// The dialog must be shown with an owner, because its icon is read from Owner.
			this.Icon = this.Owner.Icon;

			DataTable members = m_netUtil.GetMembersTable();
			DataTable table = m_netUtil.GetItemsTable();
			// If either table is missing, nothing is filled and the dialog only shows the error
			// text.
			if(members == null || table == null)
			{
				label_Prompt.Text = m_netUtil.Message;
				return;
			}
			foreach(DataRow member in members.Rows)
			{
				ListViewItem item = new ListViewItem(member["TrueName"].ToString());
				// Stored as uint because ItemCheck unboxes it with a (uint) cast, which throws for
				// any other boxed type.
				item.Tag = uint.Parse(member["IID"].ToString());
				listView_Member.Items.Add(item);
			}

			// Projects at the first level, their single projects below; the Tag of a single
			// project node is its ID.
			foreach(DataRow tr in table.Rows)
			{
				uint projID = uint.Parse(tr["ProjID"].ToString());
				TreeNode node = new TreeNode(tr["ProjName"].ToString());
				treeView_Item.Nodes.Add(node);
				// A project whose single-project table is null still appears, only without
				// children.
				DataTable tableitem = m_netUtil.GetProjectsTable(projID);
				if(tableitem == null)
					continue;
				foreach(DataRow tritem in tableitem.Rows)
				{
					TreeNode nodeitem = new TreeNode(tritem["ItemName"].ToString() + " __ " + tritem["ItemNumber"].ToString());
					nodeitem.Tag = uint.Parse(tritem["ItemID"].ToString());
					node.Nodes.Add(nodeitem);
				}
			}
		}

		private void treeView_Item_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			label_Prompt.Text = "";
			// Rights are given per single project.
			bool bItem = e.Node != null && e.Node.Tag != null;
			listView_Member.Enabled = bItem;

			m_bFilling = true;
			try
			{
				foreach(ListViewItem item in listView_Member.Items)
					item.Checked = false;
				if(!bItem)
					return;

				DataTable purview = m_netUtil.GetPurview((uint)e.Node.Tag);
				if(purview == null)
				{
					label_Prompt.Text = m_netUtil.Message;
					return;
				}
				foreach(DataRow dr in purview.Rows)
				{
					foreach(ListViewItem item in listView_Member.Items)
					{
						// IDs are compared as text, so Tag 12u gives "12", which matches a
						// MemberID of 12.
						if(item.Tag.ToString() == dr["MemberID"].ToString())
							item.Checked = true;
					}
				}
			}
			finally
			{
				// Cleared in finally, so an exception from GetPurview cannot leave ItemCheck muted
				// for later clicks.
				m_bFilling = false;
			}
		}

		private void listView_Member_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(m_bFilling || treeView_Item.SelectedNode == null || treeView_Item.SelectedNode.Tag == null)
				return;

			uint itemID = (uint)treeView_Item.SelectedNode.Tag;
			uint userID = (uint)listView_Member.Items[e.Index].Tag;
			// The last argument is true when the new state is not Checked, which is the uncheck
			// case.
			m_netUtil.SetPurview(itemID, userID, e.NewValue != CheckState.Checked);
			// SetPurview reports its errors through Message.
			string strMessage = m_netUtil.Message;
			if(strMessage.Length > 0)
			{
				label_Prompt.Text = strMessage;
				// Restoring the current value cancels the click, so the box keeps showing the
				// stored right.
				e.NewValue = e.CurrentValue;
			}
		}
	}
}
