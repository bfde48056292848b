/*
 * Lists the rows of one wizard table in a list box, shows the selected row's remark beside it, and
 * hands back the selected row's integer key. The constructor picks the query from the tree-item
 * kind: for 单项工程 only rows with 控制向导 = 0, otherwise every row with relabelled captions.
 * GetFromDatabase must run after construction to fill the list. List index equals row index, which
 * the remark display and ID lookup depend on.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen
{
	/// <summary>
	///	向“单项工程”下面挂接更下级结点的TabControl的子页
	/// </summary>
	public class TabControl_AppWizardCreateSP : panelBaseControl
	{
		public System.Windows.Forms.ListBox listBox_AppWizard;

		private System.Windows.Forms.Label label_AppWizardDesc;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public DataSet m_dataSet=new DataSet();
		private OleDbDataAdapter m_dataAdapter=null;
		public TabControl_AppWizardCreateSP(TREEITEMDATA enumData)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// The adapter is built on the shared connection, which is opened here if not already
			// open.
			if (Tool.ConnectionRation.State!=System.Data.ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			Tag=enumData;
			if(enumData==TREEITEMDATA.单项工程)
			{
				this.m_dataAdapter = Tool.GetRationDataAdapter("Select * From 工程向导名称表 Where 控制向导 = 0");
			}
			else
			{
				this.Text="载入总体控制...";
				this.label1.Text="选择总体控制信息向导(&L):";
				this.label2.Text="控制备注(&Z):";
				this.m_dataAdapter = Tool.GetRationDataAdapter("Select * From 工程向导名称表");
			}
			try
			{
				m_dataAdapter.Fill(m_dataSet,"工程向导名称表");
			}
			catch(Exception exp)
			{
				CommonForm.ShowExceptionInfoForm(51,"向导建立单项工程出错！",exp.Message);
				// Returning here skips attaching the selection handler, so the remark label keeps
				// its default text.
				return;
			}
				
			this.listBox_AppWizard.SelectedIndexChanged+=new EventHandler(listBox_AppWizard_SelectedIndexChanged);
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabControl_AppWizardCreateSP));
			this.listBox_AppWizard = new System.Windows.Forms.ListBox();
			this.label_AppWizardDesc = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox_AppWizard
			// 
			this.listBox_AppWizard.ItemHeight = 12;
			this.listBox_AppWizard.Location = new System.Drawing.Point(8, 32);
			this.listBox_AppWizard.Name = "listBox_AppWizard";
			this.listBox_AppWizard.Size = new System.Drawing.Size(240, 208);
			this.listBox_AppWizard.TabIndex = 0;
			// 
			// label_AppWizardDesc
			// 
			this.label_AppWizardDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_AppWizardDesc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_AppWizardDesc.Location = new System.Drawing.Point(256, 32);
			this.label_AppWizardDesc.Name = "label_AppWizardDesc";
			this.label_AppWizardDesc.Size = new System.Drawing.Size(128, 208);
			this.label_AppWizardDesc.TabIndex = 1;
			this.label_AppWizardDesc.Text = "模板说明";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(158, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "选择单项工程模板(&L):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(256, 8);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "模板备注(&Z):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TabControl_AppWizardCreateSP
			// 
			this.ClientSize = new System.Drawing.Size(392, 245);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.label1,
																		  this.label_AppWizardDesc,
																		  this.listBox_AppWizard});
			this.Name = "TabControl_AppWizardCreateSP";
			this.Text = "模板建立单项工程...";
			this.ResumeLayout(false);

		}
		#endregion
		
		public override bool CanClosePage()
		{
			// A page may close only once a row is selected, which listBox_GetCurrentControlID
			// needs.
			if(this.listBox_AppWizard.SelectedIndex>=0)
				return true;
			return false;
		}

		/*根据数据集内容填充列表框，该函数只有在数据集更改后才能被调用一次（因为数据集对本列表框来说是常量，不可更改）。
		 *根据派生页类可能的属性将本虚函数设计为非抽象函数。
		 */
		public override bool GetFromDatabase()
		{
			// Column 1 supplies the display text. Selecting index 0 raises SelectedIndexChanged,
			// so the remark label updates as soon as the list fills.
			try
			{
				//清空界面
				this.listBox_AppWizard.Items.Clear();
				//从数据库把所有数据灌入到界面中
				//初始化表名
				string tstr="工程向导名称表";
				//界面添加名称数据
				for(int i=0;i<m_dataSet.Tables[tstr].Rows.Count;i++)
					this.listBox_AppWizard.Items.Add(m_dataSet.Tables[tstr].Rows[i][1]);
				//选择界面内第一个名称项
				if(this.listBox_AppWizard.Items.Count>0)
					this.listBox_AppWizard.SelectedIndex=0;
			}
			catch(Exception exp)
			{
				CommonForm.ShowExceptionInfoForm(52,"【向导建立单项工程】从数据库取出数据出错！",exp.Message);
				return false;
			}
			return true;
		}
		private void listBox_AppWizard_SelectedIndexChanged(object sender,EventArgs e)
		{
			// A DBNull in column 3 shows a placeholder instead of failing the string cast.
			if(this.listBox_AppWizard.SelectedIndex>=0 && m_dataSet.Tables["工程向导名称表"].Rows[this.listBox_AppWizard.SelectedIndex][3]!=DBNull.Value)
			{
				string tstr="工程向导名称表";
				this.label_AppWizardDesc.Text=(string)m_dataSet.Tables[tstr].Rows[this.listBox_AppWizard.SelectedIndex][3];
			}
			else
				this.label_AppWizardDesc.Text="<空>";
		}
		

		//得到当前选中的专业向导的自增ID
		public void listBox_GetCurrentControlID(out int nControlID)
		{
			string tstr="工程向导名称表";
			// Column 0 must hold an int; with no selection, SelectedIndex is -1 and the row lookup
			// throws.
			nControlID=(int)m_dataSet.Tables[tstr].Rows[this.listBox_AppWizard.SelectedIndex][0];

		}
		
	}
}
