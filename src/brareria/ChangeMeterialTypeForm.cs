/*
 * Lets the user pick a material category from a tree and writes it into the given material row.
 * The constructor shows the row's name and spec, and fills the tree through Utility.Initial材料树
 * using the icons of the caller's tree. The OK handler checks the selection, then writes the
 * category and, where that column exists, the parent's main category, before closing with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 为临时输入的（非库中）材料设定材料类别：在材料类别树中选一个类别，写入材料行的材料类别与材料主类。
	/// </summary>
	public class ChangeMeterialTypeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_Material;
		private System.Windows.Forms.TreeView treeView_Type;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Written only by button_OK_Click, just before the dialog closes with OK.
		/// </summary>
		private DataRow m_row;	// 要设定类别的材料行

		/// <param name="row">材料行（材料类别为空或不大于0）</param>
		/// <param name="treeMaterial">主视图下方的材料树，类别树借用它的图标</param>
		public ChangeMeterialTypeForm(DataRow row, TreeView treeMaterial)
		{
			InitializeComponent();
			m_row = row;
			treeView_Type.ImageList = treeMaterial.ImageList;
			// The label is filled only when the row has a 材料名称 column; without a 规格型号 column it
			// shows the name followed by two spaces.
			if(row.Table.Columns.Contains("材料名称"))
				label_Material.Text = row["材料名称"].ToString() + "  " + (row.Table.Columns.Contains("规格型号") ? row["规格型号"].ToString() : "");
			Utility.Initial材料树(treeView_Type, 0, 1, 2, 3, 4, 5);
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Material = new System.Windows.Forms.Label();
			this.treeView_Type = new System.Windows.Forms.TreeView();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Material
			// 
			this.label_Material.Location = new System.Drawing.Point(12, 8);
			this.label_Material.Name = "label_Material";
			this.label_Material.Size = new System.Drawing.Size(272, 20);
			this.label_Material.TabIndex = 0;
			// 
			// treeView_Type
			// 
			this.treeView_Type.HideSelection = false;
			this.treeView_Type.Location = new System.Drawing.Point(12, 32);
			this.treeView_Type.Name = "treeView_Type";
			this.treeView_Type.Size = new System.Drawing.Size(272, 280);
			this.treeView_Type.TabIndex = 1;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(124, 324);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "确定";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(209, 324);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "取消";
			// 
			// ChangeMeterialTypeForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(296, 360);
			this.Controls.Add(this.label_Material);
			this.Controls.Add(this.treeView_Type);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeMeterialTypeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "设定材料类别";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 类别树中材料类别节点的 Tag 为类别ID，其上级材料主类节点的 Tag 为负的主类ID。
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeView_Type.SelectedNode;
			// Main-category nodes carry a negative Tag, so the <= 0 test accepts only category
			// nodes, whose Tag is positive.
			if(node == null || (int)node.Tag <= 0)
			{
				MessageBox.Show(this, "请选择材料类别！", GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			m_row["材料类别"] = (int)node.Tag;
			if(m_row.Table.Columns.Contains("材料主类"))
				m_row["材料主类"] = -(int)node.Parent.Tag;
			DialogResult = DialogResult.OK;
		}
	}
}
