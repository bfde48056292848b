/*
 * Dialog that fills in the name and table-number columns of one DataRow. The two combo boxes offer
 * values remembered in 表一增加项.XML under the program folder. On OK the name is validated and both
 * trimmed values are written into the row. Any value not yet in the lookup tables is added, and
 * the XML file is saved again. Before showing the dialog, the caller must set IsEdit and m_reader
 * and give it an Owner, because Load reads Owner.Icon and IsEdit, and validation calls m_reader.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using brareria.LantaNor;
using brareria.ZennoTo;

namespace brareria
{
	/// <summary>
	/// Tab1NewItemForm 的摘要说明。
	/// </summary>
	internal partial class Tab1NewItemForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		protected internal System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox工程或费用名称;
		private System.Windows.Forms.ComboBox comboBox概预算表格编号;private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Set through IsEdit, which also sets the window caption; Load reads it to decide whether
		/// to prefill from m_dr.
		/// </summary>
		private bool m_bIsEdit=false;
		private DataRow m_dr;
		private System.Data.DataSet m_ds=new System.Data.DataSet();
		/// <summary>
		/// Name the row had when the dialog opened, or "" for a new item. A name equal to it skips
		/// the reserved-name check.
		/// </summary>
		private string m_strOldText;
		public DataTable1Reader m_reader;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dr">要编辑的行</param>
		public Tab1NewItemForm(DataRow dr)
		{
			InitializeComponent();
			m_dr=dr;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				m_ds.Dispose();
			}
			base.Dispose( disposing );
		}
		private void FillComboBox(ComboBox cmb,DataTable dt)
		{//填充下列表框

			foreach(DataRow dr in dt.Rows )
			{
				cmb.Items.Add(dr["名称"]);
			}
		}
		private void Tab1NewItemForm_Load(object sender, System.EventArgs e)
		{
			Icon=Owner.Icon;
			DataTable dt1,dt2;
			try
			{
				// If the file is missing or cannot be read, the catch block builds empty lookup
				// tables with the same names and a single 名称 column, so saving later recreates the
				// file.
				m_ds.ReadXml(Utility.SoftPath+@"\表一增加项.XML");
				dt1=m_ds.Tables["工程或费用名称"];
				dt2=m_ds.Tables["概预算表编号"];
			}
			catch
			{
				dt1=new DataTable("工程或费用名称");
				dt1.Columns.Add("名称");
				dt2=new DataTable("概预算表编号");
				dt2.Columns.Add("名称");
				m_ds.Tables.Add(dt1);
				m_ds.Tables.Add(dt2);				
			}
			// The sort on 名称 is also what lets Check use DefaultView.Find, which searches by the
			// sort key.
			dt1.DefaultView.Sort="名称";
			dt2.DefaultView.Sort="名称";
			FillComboBox(comboBox工程或费用名称,dt1);
			FillComboBox(comboBox概预算表格编号,dt2);
			if(IsEdit)  //编辑
			{
				// The loaded name is kept as m_strOldText, so an unchanged name passes validation
				// even if m_reader already knows it.
				m_strOldText=comboBox工程或费用名称.Text=(string)m_dr["工程或费用名称"];
				comboBox概预算表格编号.Text=(string)m_dr["概预算表编号"];
			}
			else
			{
				m_strOldText="";
			}
			comboBox概预算表格编号.Select();			
		}
		private void Check(string strName)
		{
			DataTable dt=m_ds.Tables[strName];
			// Find returns -1 only when no row has this 名称, so each value is stored once however
			// often it is used.
			if(dt.DefaultView.Find(m_dr[strName])==-1)
			{
				DataRow dr=dt.NewRow();
				dr["名称"]=m_dr[strName];
				dt.Rows.Add(dr);
			}
		}
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			System.ComponentModel.CancelEventArgs cancel=new System.ComponentModel.CancelEventArgs();
			// Runs the validation handler directly, so OK is checked even when focus never left
			// the name box. A cancelled result leaves the row untouched and the dialog open.
			comboBox工程或费用名称_Validating(this,cancel);
			if(cancel.Cancel)
			{
				return;
			}
			m_dr["工程或费用名称"]=comboBox工程或费用名称.Text.Trim();
			m_dr["概预算表编号"]=comboBox概预算表格编号.Text.Trim();
			comboBox工程或费用名称.DataSource=null;
			comboBox概预算表格编号.DataSource=null;
			//改变增加的项
			Check("工程或费用名称");
			// Must run after m_dr is updated, because Check reads the new values from the row.
			Check("概预算表编号");
			m_ds.WriteXml(Utility.SoftPath+@"\表一增加项.XML");			
			DialogResult=DialogResult.OK;			
			
		}
		/// <summary>
		/// 获取和设定,是否为编辑
		/// </summary>
		public bool IsEdit
		{
			set
			{
				m_bIsEdit=value;
				if(m_bIsEdit)
				{
					this.Text="编辑表一项";										
				}
				else
				{
					this.Text="新增表一项";
				}
			}
			get{return m_bIsEdit;}
		}

		private void comboBox工程或费用名称_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string strText=comboBox工程或费用名称.Text.Trim();
			if(strText.Length==0)
			{
				e.Cancel = true;
				errorProvider1.SetError(comboBox工程或费用名称,"工程或费用名称不能为空");
			}
			else if(m_strOldText!=strText)
			{
				// Rejects 合计, 其它合计, any name beginning with 预备费, and any name m_reader.HasName
				// reports; for example "预备费A" is refused.
				if(strText=="合计" || strText=="其它合计" || strText.StartsWith("预备费") ||m_reader.HasName(strText))
				{
					e.Cancel = true;
					errorProvider1.SetError(comboBox工程或费用名称,"工程或费用名称不能使用:"+strText);
				}
				else
				{
					errorProvider1.SetError(comboBox工程或费用名称,"");
				}
			}
			else
			{
				errorProvider1.SetError(comboBox工程或费用名称,"");
			}
			
		}
	}
}
