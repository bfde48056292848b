/*
 * A modal dialog for editing fee banks: a tree on the left lists the items and the area to its
 * right shows the editor control of the selected node. When the selection changes, the current
 * editor is removed and the node's own editor is inserted at the same child index. The dialog
 * offers to save pending edits when switching items and when closing. Save and Quit on the toolbar
 * act on whichever editor is current.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace brareria
{
	public class FeeBankBrowser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel bkPanel;
		private JCmdTreeView feebankContentTree;
        private JBudgetFeeCtrlBase feebankItem=null;
		private int ifbi;
        /// <summary>
        /// Set to the shown editor after every selection change, so the next change knows which
        /// editor to check for unsaved edits.
        /// </summary>
        private JBudgetFeeCtrlBase curseled = null;
		private System.Windows.Forms.ToolBar toolBarFeeBank;
		private System.Windows.Forms.ToolBarButton buttonSave;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ToolBarButton buttonQuit;
		private System.Windows.Forms.ToolBarButton buttonSeperator;
		private System.Windows.Forms.ImageList imageListTreeNode;
		private System.ComponentModel.IContainer components;
		public FeeBankBrowser()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Remembers where the designer put the editor among the panel's children, so a
			// swapped-in editor can take the same place and its Fill docking still takes only the
			// space left beside the tree and splitter.
			this.ifbi = this.bkPanel.Controls.GetChildIndex(this.feebankItem);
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeeBankBrowser));
			this.bkPanel = new System.Windows.Forms.Panel();
			this.feebankItem = new brareria.JBudgetFeeCtrl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.feebankContentTree = new brareria.JCmdTreeView();
			this.imageListTreeNode = new System.Windows.Forms.ImageList(this.components);
			this.toolBarFeeBank = new System.Windows.Forms.ToolBar();
			this.buttonSave = new System.Windows.Forms.ToolBarButton();
			this.buttonSeperator = new System.Windows.Forms.ToolBarButton();
			this.buttonQuit = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.bkPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bkPanel
			// 
			this.bkPanel.Controls.Add(this.feebankItem);
			this.bkPanel.Controls.Add(this.splitter1);
			this.bkPanel.Controls.Add(this.feebankContentTree);
			this.bkPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bkPanel.Location = new System.Drawing.Point(0, 29);
			this.bkPanel.Name = "bkPanel";
			this.bkPanel.Size = new System.Drawing.Size(774, 475);
			this.bkPanel.TabIndex = 0;
			// 
			// feebankItem
			// 
			this.feebankItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.feebankItem.Location = new System.Drawing.Point(213, 0);
			this.feebankItem.Name = "feebankItem";
			this.feebankItem.Size = new System.Drawing.Size(561, 475);
			this.feebankItem.TabIndex = 2;
			// 
			// splitter1
			// 
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(210, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 475);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// feebankContentTree
			// 
			this.feebankContentTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.feebankContentTree.HotTracking = true;
			this.feebankContentTree.ImageList = this.imageListTreeNode;
			this.feebankContentTree.Indent = 19;
			this.feebankContentTree.ItemHeight = 20;
			this.feebankContentTree.Name = "feebankContentTree";
			this.feebankContentTree.SelectedImageIndex = 1;
			this.feebankContentTree.Size = new System.Drawing.Size(210, 475);
			this.feebankContentTree.TabIndex = 0;
			this.feebankContentTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.feebankContentTree_AfterSelect);
			// 
			// imageListTreeNode
			// 
			this.imageListTreeNode.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListTreeNode.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeNode.ImageStream")));
			this.imageListTreeNode.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarFeeBank
			// 
			this.toolBarFeeBank.AutoSize = false;
			this.toolBarFeeBank.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.buttonSave,
																							  this.buttonSeperator,
																							  this.buttonQuit});
			this.toolBarFeeBank.DropDownArrows = true;
			this.toolBarFeeBank.ImageList = this.imageListToolBar;
			this.toolBarFeeBank.Name = "toolBarFeeBank";
			this.toolBarFeeBank.ShowToolTips = true;
			this.toolBarFeeBank.Size = new System.Drawing.Size(774, 26);
			this.toolBarFeeBank.TabIndex = 3;
			this.toolBarFeeBank.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarFeeBank.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarFeeBank_ButtonClick);
			// 
			// buttonSave
			// 
			this.buttonSave.ImageIndex = 0;
			this.buttonSave.Text = "保存";
			this.buttonSave.ToolTipText = "保存费率库数据";
			// 
			// buttonSeperator
			// 
			this.buttonSeperator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// buttonQuit
			// 
			this.buttonQuit.ImageIndex = 1;
			this.buttonQuit.Text = "退出";
			this.buttonQuit.ToolTipText = "放弃修改，退出";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FeeBankBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(774, 504);
			this.Controls.Add(this.toolBarFeeBank);
			this.Controls.Add(this.bkPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeeBankBrowser";
			this.ShowInTaskbar = false;
			this.Text = "费率库编辑";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FeeBankBrowser_Closing);
			this.Load += new System.EventHandler(this.FeeBankBrowser_Load);
			this.bkPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void feebankContentTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// 处理编辑的项目
			if(this.curseled != null && this.curseled.HaveChanged() )
			{
				// Only Yes or No is offered, so the new selection always goes ahead: No discards
				// the old editor's edits through CancelChanges.
				DialogResult dr=MessageBox.Show("保存设置吗","确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if(dr==DialogResult.Yes)
					this.curseled.SaveItemData();
				else
					this.curseled.CancelChanges();
			}

			// 加载新选定项目的编辑界面
			JCmdTreeViewNode node=(JCmdTreeViewNode)this.feebankContentTree.SelectedNode;
			if(node == null)
				return;

			this.bkPanel.Controls.Remove(this.feebankItem);
			// A node with no editor leaves the panel empty, and curseled becomes null, so the next
			// switch asks nothing.
			this.feebankItem = node.itemctrl;	
			if(this.feebankItem != null)
			{
				this.bkPanel.Controls.Add(this.feebankItem);
				// Restores the recorded child index, because WinForms docks controls by their
				// order in the collection.
				this.bkPanel.Controls.SetChildIndex( this.feebankItem,this.ifbi);
				this.feebankItem.Location = new System.Drawing.Point(147,0);
				this.feebankItem.Dock=DockStyle.Fill;
				this.feebankItem.Name = "feebankItem";
				this.feebankItem.Size = new System.Drawing.Size(413, 381);
				this.feebankItem.TabIndex = 2;
			}	
			this.curseled = this.feebankItem;
		
			this.bkPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Static helper that passes the name straight to FeeBankInfo.FeeTableID.
		/// </summary>
		public static int FeeTableID(string strName)
		{
			return FeeBankInfo.FeeTableID(strName);
		} 

		private void FeeBankBrowser_Load(object sender, System.EventArgs e)
		{
			// Skipped in the designer so no tree data is loaded at design time.
			if(this.DesignMode)
				return ;
			this.CenterToParent();			
			this.feebankContentTree.Initial();
			// Selecting the first node fires AfterSelect, which loads the first editor; Initial
			// must have added at least one node.
			this.feebankContentTree.SelectedNode = this.feebankContentTree.Nodes[0];
			
			if(this.Owner !=null)
				this.Icon = this.Owner.Icon;

			if (brareria.ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				// Button 0 is Save, so read-only users can still browse and quit.
				this.toolBarFeeBank.Buttons[0].Enabled = false;
			}
			brareria.ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);	
		}

		private void FeeBankBrowser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.feebankItem != null && this.feebankItem.HaveChanged())
			{
				// Unlike a switch, closing can be cancelled. No closes without saving and without
				// calling CancelChanges.
				DialogResult dr=MessageBox.Show("保存设置吗","确认",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if(dr == DialogResult.Cancel)
				{
					e.Cancel = true;
					return ;
				}
				else if(dr == DialogResult.Yes)
					this.feebankItem.SaveItemData();
			} 
		}

        private void toolBarFeeBank_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by their Text, so changing a caption breaks this dispatch.
			if(e.Button.Text.Equals("保存")==true)
			{
				if(this.feebankItem != null && this.feebankItem.HaveChanged())
					this.feebankItem.SaveItemData();
			}
			else if(e.Button.Text.Equals("退出")==true)
				this.Close();
		}
	}
}
