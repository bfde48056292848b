/*
 * Edits one floating-point fee rate in a text box and keeps it in step with one row of table
 * 费率表表二. BindFeeValue records the fee table name and up to three optional filters (名称, 条件, 基数).
 * ReadData then loads the matching 费率值, or inserts a row holding the current value when none
 * exists. WriteData updates that row with the value typed in. SetValueData turns the text into
 * dVal, using dDefault when parsing fails, and it runs on Enter, on focus loss and before every
 * read of the value. Call BindFeeValue first, and set FeeBankInfo.feeBankID before reading or
 * writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria
{
	public class CfgFloatEdit : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Only BindFeeValue sets this flag, and WriteData refuses to run while it is false.
		/// </summary>
		private bool bBinded = false;
		/// <summary>
		/// A null filter string leaves its column out of the SQL and out of the parameter list.
		/// </summary>
		private string str费率名称, str名称, str条件, str基数;
		/// <summary>
		/// dVal is the last committed value; dDefault is the value last loaded or set, used as the
		/// fallback for bad input and by CancelChanges.
		/// </summary>
		public double dVal, dDefault;
		private System.ComponentModel.Container components = null;

		public CfgFloatEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.BorderStyle = BorderStyle.FixedSingle;
			this.AcceptsReturn = true;
			// The value stays 70 until ReadData finds a row or SetDefaultValue is called, and
			// ReadData inserts this 70 when no row exists.
			dVal = dDefault = 70;
			this.Text = dVal.ToString();
		}
		/// <summary>
		/// Commits the current text first. For example, the text "abc" turns dVal back into
		/// dDefault, and the box then shows that number.
		/// </summary>
		public double GetInputValue()
		{ 
			SetValueData();
			return dVal;
		}
		public void BindFeeValue(string strFN,string name)
		{ 
			BindFeeValue(strFN,name,null,null);
		}
		public void BindFeeValue(string strFN,string name,string con)
		{
			BindFeeValue(strFN,name,con,null);
		}
		public void BindFeeValue(string strFN,string name,string con,string bas)
		{ 
			bBinded = true;
			str费率名称 = strFN;
			str名称 = name;
			str条件 = con;
			str基数 = bas;
		}
		/// <summary>
		/// OleDb matches "?" placeholders by position, not by name, so these three must stay in the
		/// same order in which ReadData and WriteData append their "?" conditions.
		/// </summary>
		private void AddConditionParameters(OleDbCommand cmd)
		{
			if(str名称 != null)
				cmd.Parameters.AddWithValue("@名称", str名称);
			if(str条件 != null)
				cmd.Parameters.AddWithValue("@条件", str条件);
			if(str基数 != null)
				cmd.Parameters.AddWithValue("@基数", str基数);
		}
		public void ReadData()
		{
			ReadData(null);
		}
		public void ReadData(OleDbTransaction tran)
		{
			// The table ID comes from the fee table name lookup, and the fee bank ID getter throws
			// while it is still unset.
			string strSQL = string.Format("select 费率值 from 费率表表二 where 表名ID={1} and 费率库ID={2}",GetInputValue(),FeeBankInfo.FeeTableID(str费率名称),FeeBankInfo.feeBankID);
			if(str名称 != null)
				strSQL+=" and 名称=?";
			if(str条件 != null)
				strSQL+=" and 条件=?";
			if(str基数 != null)
				strSQL+=" and 基数=?";
			OleDbCommand cmd = new OleDbCommand(strSQL,NorvaNia.Tool.ConnectionRation,tran);
			AddConditionParameters(cmd);
			NorvaNia.Tool.OpenRationConnection();
			object o = cmd.ExecuteScalar();
			// ExecuteScalar returns null when no row matches. A value that is found becomes both
			// dVal and dDefault, so CancelChanges goes back to it.
			if(o != null)
			{
				dVal = dDefault = double.Parse(o.ToString());
				this.Text = dVal.ToString();//显示出来
				return;
			}
			//否则插入一条记录 用默认值
			strSQL = "insert into 费率表表二 (表名ID,费率库ID";
			if(str名称 != null)
				strSQL +=",名称";
			if(str条件 != null)
				strSQL +=",条件";
			if(str基数 != null)
				strSQL +=",基数";
			strSQL +=",费率值";
			strSQL +=string.Format(")values('{0}','{1}'",FeeBankInfo.FeeTableID(str费率名称),FeeBankInfo.feeBankID);
			if(str名称 != null)
				strSQL +=",?";
			if(str条件 != null)
				strSQL +=",?";
			if(str基数 != null)
				strSQL +=",?";
			strSQL +=",?)";
			cmd = new OleDbCommand(strSQL,NorvaNia.Tool.ConnectionRation,tran);
			AddConditionParameters(cmd);
			cmd.Parameters.AddWithValue("@费率值", dVal);
			NorvaNia.Tool.OpenRationConnection();
			// Any affected-row count other than one raises an error that includes the SQL text.
			if(cmd.ExecuteNonQuery()!=1)
			{
				throw new Exception("插入费率值失败:"+strSQL);
			}
		}
		public void WriteData()
		{ 
			WriteData(null);
		}
		public void WriteData(OleDbTransaction tran)
		{ 
			if(!bBinded)
			{ 
				throw new Exception("该EditBox尚未绑定到任何费率值");
			}
			// {0} is the value just committed from the text, so typing "12.5" writes 费率值=12.5 into
			// every row that matches the filters.
			string strSQL = string.Format("update 费率表表二 set 费率值={0} where 表名ID={1} and 费率库ID={2}",GetInputValue(),FeeBankInfo.FeeTableID(str费率名称),FeeBankInfo.feeBankID);
			if(str名称 != null)
				strSQL+=" and 名称=?";
			if(str条件 != null)
				strSQL+=" and 条件=?";
			if(str基数 != null)
				strSQL+=" and 基数=?";
			NorvaNia.Tool.OpenRationConnection();
			OleDbCommand cmd = new OleDbCommand(strSQL,NorvaNia.Tool.ConnectionRation,tran);
			AddConditionParameters(cmd);
			// The affected-row count is ignored here, so creating the row is left to ReadData.
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Both fields are set, so later bad input or CancelChanges falls back to this number.
		/// </summary>
		public void SetDefaultValue(double ff)
		{ 
			dDefault = dVal = ff;
			this.Text = ff.ToString();
		}

		public override bool PreProcessMessage(ref Message msg)
		{
			// 0x100 is the Win32 key-down message and 13 is the Enter key. Returning true marks
			// the key as handled, so Enter commits the text instead of reaching default
			// processing.
			if (msg.Msg == 0x100) //键盘消息
			{
				if (msg.WParam.ToInt32() == 13) //键盘回车
				{
					SetValueData();
					return true;
				}
			}
			return base.PreProcessMessage(ref msg);
		}	
		
		/// <summary>
		/// Commits the text, then raises AccessData. With no subscriber, the invocation throws, and
		/// the empty catch absorbs it, so the commit still happens.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			try
			{
				SetValueData();
				AccessData(this,e);
			}
			catch(Exception)
			{
			}
		}
		public void CancelChanges()
		{ 
			dVal = dDefault;
			this.Text = dVal.ToString();
		}
		public void SetValueData()
		{
			try
			{
				dVal = System.Convert.ToDouble(this.Text);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				dVal = dDefault;
			}
			this.Text = dVal.ToString();
		}
		/// <summary>
		/// Raised after each commit caused by losing focus.
		/// </summary>
		public event EventHandler AccessData;
		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
		}
		#endregion
	}
}
