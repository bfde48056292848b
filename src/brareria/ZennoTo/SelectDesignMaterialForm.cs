/*
 * Loads the optional material rows for one ration code and ration library from X定额材料表 and shows
 * them on tab pages. There is one tab page per 类索引, and each page holds a CheckedListBox with one
 * GroupItem per 组索引. Rows arrive ordered by 类索引, 组索引 and IID, so a new page or item starts only
 * when the value differs from the previous row. Each list's Tag records whether its class index is
 * negative, and the ItemCheck handler reads it to allow several checked groups or just one.
 * Selected then collects the rows of every checked group across all pages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.ZennoTo
{
	/// <summary>
	/// 替换设计定材料：列出定额库中为该定额设定的可选材料（X定额材料表），按类（类索引）分页，
	/// 页内每组（组索引）一项；类索引为负的类可选多组，其余每类只选一组。
	/// Selected 为所选各组的全部材料行（部标编码、数量等）。
	/// </summary>
	internal class SelectDesignMaterialForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControlClass;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled once in the constructor; HasCustomMaterial is true only if the query returned at
		/// least one row.
		/// </summary>
		private DataTable m_dtMaterial = new DataTable("X定额材料表");

		public SelectDesignMaterialForm(string strRationCode, int nRationLibID)
		{
			InitializeComponent();

			if (Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			OleDbDataAdapter da = Tool.GetRationDataAdapter("Select 部标编码,名称,规格型号,单位,数量,类索引,组索引 From X定额材料表 Where 定额编号=? And 定额库ID=? Order By 类索引,组索引,IID");
			// OleDb parameters bind by position, so these two must stay in the order of the ?
			// placeholders.
			da.SelectCommand.Parameters.AddWithValue("@定额编号", strRationCode);
			da.SelectCommand.Parameters.AddWithValue("@定额库ID", nRationLibID);
			da.Fill(m_dtMaterial);

			// 每类一页，页中每组一项，项文字为该组各材料
			object objClass = null;
			CheckedListBox listGroup = null;
			object objGroup = null;
			GroupItem item = null;
			foreach (DataRow dr in m_dtMaterial.Rows)
			{
				// The first row always opens a page because listGroup is null. A class that is not
				// contiguous in the sorted rows would get a second page.
				if (listGroup == null || !dr["类索引"].Equals(objClass))
				{
					objClass = dr["类索引"];
					// Uses the absolute value, so class -2 and class 2 would both be titled 第2类.
					TabPage page = new TabPage("第" + Math.Abs(Convert.ToInt32(objClass)) + "类");
					listGroup = new CheckedListBox();
					listGroup.Dock = DockStyle.Fill;
					listGroup.CheckOnClick = true;
					listGroup.Tag = Convert.ToInt32(objClass) < 0;
					listGroup.ItemCheck += new ItemCheckEventHandler(listGroup_ItemCheck);
					page.Controls.Add(listGroup);
					tabControlClass.TabPages.Add(page);
					// Makes the first row of a new page start a new item, even if its 组索引 equals
					// the last group of the previous class.
					item = null;
				}
				if (item == null || !dr["组索引"].Equals(objGroup))
				{
					objGroup = dr["组索引"];
					item = new GroupItem();
					listGroup.Items.Add(item);
				}
				item.Rows.Add(dr);
			}
		}

		/// <summary>
		/// 该定额在定额库中是否设有可选的材料。
		/// </summary>
		internal bool HasCustomMaterial
		{
			get
			{
				return m_dtMaterial.Rows.Count > 0;
			}
		}

		/// <summary>
		/// 所选各组的材料行。
		/// </summary>
		internal DataRow[] Selected
		{
			get
			{
				ArrayList al = new ArrayList();
				foreach (TabPage page in tabControlClass.TabPages)
				{
					// Relies on the list being the only control the constructor added to each
					// page.
					CheckedListBox listGroup = (CheckedListBox)page.Controls[0];
					foreach (GroupItem item in listGroup.CheckedItems)
					{
						al.AddRange(item.Rows);
					}
				}
				return (DataRow[])al.ToArray(typeof(DataRow));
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
			this.tabControlClass = new System.Windows.Forms.TabControl();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControlClass
			// 
			this.tabControlClass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlClass.Location = new System.Drawing.Point(8, 8);
			this.tabControlClass.Name = "tabControlClass";
			this.tabControlClass.SelectedIndex = 0;
			this.tabControlClass.Size = new System.Drawing.Size(416, 248);
			this.tabControlClass.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(252, 264);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "确定(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(344, 264);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// SelectDesignMaterialForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(432, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.tabControlClass});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDesignMaterialForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择设计定材料";
			this.Load += new System.EventHandler(this.SelectDesignMaterialForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SelectDesignMaterialForm_Load(object sender, System.EventArgs e)
		{
			if (Owner != null)
			{
				Icon = Owner.Icon;
			}
		}

		private void listGroup_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			CheckedListBox listGroup = (CheckedListBox)sender;
			// 多选类（类索引为负）可选多组，其余类选中一组时取消该类的其他组
			if ((bool)listGroup.Tag || e.NewValue != CheckState.Checked)
			{
				return;
			}
			for (int i = 0; i < listGroup.Items.Count; i++)
			{
				if (i != e.Index && listGroup.GetItemChecked(i))
				{
					listGroup.SetItemChecked(i, false);
				}
			}
		}

		/// <summary>
		/// 一组材料，列表中显示为各材料的名称、规格型号和数量。
		/// </summary>
		private class GroupItem
		{
			internal ArrayList Rows = new ArrayList();

			public override string ToString()
			{
				string strText = "";
				foreach (DataRow dr in Rows)
				{
					if (strText.Length > 0)
					{
						strText += " + ";
					}
					// A row renders as 名称 规格型号 数量单位, for example "A B 2m", and several rows are
					// joined by " + ".
					strText += string.Format("{0} {1} {2}{3}", dr["名称"], dr["规格型号"], dr["数量"], dr["单位"]);
				}
				return strText;
			}
		}
	}
}
