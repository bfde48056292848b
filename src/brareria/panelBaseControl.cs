/*
 * Provides a base UserControl for data pages, where every hook is virtual and its default reports
 * success or does nothing, so subclasses override only what they need. The first Load sets
 * bLoaded, calls TrySwitchEventHandler(true) and then unsubscribes itself, so the setup runs once.
 * Dispose calls TrySwitchEventHandler(false) to pair with that setup. IsModified asks CheckEdit
 * for a fresh state before returning the flag.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace brareria
{
	public class panelBaseControl : System.Windows.Forms.UserControl
	{
		protected bool bModified = false;	// 当前对象是否经过修改
		protected bool bLoaded = false;		// 该用户是否已完成了装载
		protected string m_errorMsg = "";	// 操作过程中产生的错误信息

		//增加控件与帮助文本的接口
		private string m_strHelpString=null;	//帮助信息串

		public panelBaseControl()
		{
			// Subscribed in the constructor so the one-time setup in usercontrol_Load runs when
			// the control is first loaded.
			this.Load += new EventHandler(this.usercontrol_Load);

		}

		public virtual void CheckEdit()//检查Lodaed==true后被改动的情况
		{
		}

		public virtual bool CanClosePage()//是否允许关闭页面
		{
			return true;
		}

		public virtual bool SaveData()//由页面控制是否需要进行数据保存运作
		{
			return true;
		}

		public string ErrorMessage
		{
			get
			{
				string strTmp = this.m_errorMsg;
				// Reading clears the message, so a second read without a new error returns an
				// empty string.
				this.m_errorMsg = "";
				return strTmp;
			}
		}

		private void usercontrol_Load(object sender, System.EventArgs e)
		{
			this.bLoaded = true;
			this.TrySwitchEventHandler( true );
            // A new delegate over the same instance and method compares equal to the subscribed
            // one, so this removes the handler and later Load events skip the setup.
            this.Load -= new System.EventHandler(this.usercontrol_Load);
		}

		public virtual bool UpdateDatabase()
		{
			//数据表规定，必须首先要有数据提取页
			return true;
		}

		public virtual bool SaveTmpValueToGlobalVariantList()
		{
			// 将数据表的改动保存
			return true;
		}

		public virtual DialogResult AskForDeleteItem(string prompt)
		{
			string strPrompt = prompt;
			// Only null gets the default prompt; an empty string is shown as it is.
			if( prompt == null )
			{
				strPrompt = "确定删除数据条目?";
			}
			// 这个过程的选择不需要使用“确认/取消”，所以不宜使用CommonForm.ChooseContinue()
			return (MessageBox.Show(this,
				strPrompt,
				GlobalVariant.TitleString,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question));
		}

		// 以gap.nCurrentSPID为键值
		// 将当前项目的数据装入对应该控件的DataTable
		public virtual bool GetFromDatabase()
		{
			return true;
		}

		public virtual bool GetTmpVariantList()
		{
			// 临时数据,供比较
			// 装入临时数据供比较，默认与GetFromDatabase的结果一致
			// 如果临时数据来源与Tmp表，则需要修改该过程(名称保持一致)
			return true;
		}

		public virtual void TrySwitchEventHandler( bool bAdd )
		{
		}

		protected virtual void ModifyLinkedField( System.Data.DataRow row, System.Data.DataColumn column )
		{
		}

		public virtual void ResetButtonState()
		{
		}


		// Getter and Setter
		public bool IsModified
		{
			get
			{
				// 检查标志是否被修改
				CheckEdit();
				// CheckEdit runs first so an override can set bModified from edits made after
				// loading.
				return this.bModified;
			}
			set
			{
				this.bModified = value;
			}
		}

		public virtual bool AddDataToTable( System.Data.DataRow row )
		{
			// Only marks the page modified; the row is not stored by this base version.
			this.bModified = true;
			return true;
		}

		public virtual bool ReplaceTableRowData( System.Data.DataRow row )
		{
			this.bModified = true;
			return true;
		}

		protected object GetTabID( string tabName )
		{
			// The current SPID is joined into the SQL text while the table name goes in as a
			// parameter, with null sent as an empty string; ExecuteScalar gives null when no row
			// matches.
			System.Data.OleDb.OleDbCommand cmd = NorvaNia.Tool.GetRationCommand( "Select 信息ID From 系统控制表格名称表 Where 向导ID = " + GlobalVariant.m_nCurrentSPID.ToString() + " And 表格名称 = ?" );
			cmd.Parameters.AddWithValue( "@表格名称", tabName == null ? "" : tabName );
			return cmd.ExecuteScalar();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the disposing path removes the handlers added at load.
				this.TrySwitchEventHandler( false );
			}
			base.Dispose( disposing );
		}

		#region 增加控件与帮助文本的接口
		public string HelpString
		{
			set
			{
				m_strHelpString=value;
			}
			get
			{
				return m_strHelpString;
			}
		}
		//在Mouse点击、Enter、SelectedIndexChanged事件时调用
		public void SetHelpString()
		{
			// A null help string leaves Utility.CurrentHelp as it was.
			if (m_strHelpString!=null)
			{
				Utility.CurrentHelp=m_strHelpString;
			}
		}
		#endregion

		/// <summary>
		/// These change hooks are empty here, so a page ignores a change unless it overrides the
		/// matching method.
		/// </summary>
		public virtual void Do_ProjectTypeChanged(int nMainType, int nSubType)
		{
		}

		public virtual void Do_ProjectPropertyChanged(int nProjectProperty)
		{
		}

		public virtual void Do_ConstructLevelChanged(int nConstructLevel)
		{
		}

		public virtual void Do_ProjectLevelChanged(int nProjectLevel)
		{
		}

		public virtual void Do_BudgetStageChanged(int nBudgetStage, int nDesignStage)
		{
		}

		public virtual void Do_HumanPriceControlChanged(bool bControlWithAll)
		{
		}

		public virtual void Do_ForeignProjectControlChanged(bool bForeignProject)
		{
		}

		public virtual void Do_ConstructConditionChanged(bool bNormalCondition)
		{
		}

		public virtual void Do_ContainMaterialChanged(bool bContainMaterial)
		{
		}

		public virtual void Do_CalConstructItemChanged(bool bCalConstructItem)
		{
		}

		public virtual void Do_DistOfCPToSiteChanged(decimal nDist)
		{
		}

		public virtual void Do_DistOfBuilderToSiteChanged(decimal nDist)
		{
		}
	}
}
