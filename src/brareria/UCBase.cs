/*
 * Abstract base user control for coefficient-setting panels that share an OleDb connection, a
 * project ID, a main object and a fee query condition, all set from outside through properties.
 * Subclasses implement SetData and GetData and may override DoRefreshData. RefreshData runs that
 * hook first and then stores the new condition, which also locks out SetConditionOnlyOnce.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace brareria
{
	/// <summary>
	/// 系数调定用户控件基类
	/// </summary>
	internal abstract class UCBase : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		
		protected System.Data.OleDb.OleDbConnection m_connect = null;
		protected long m_nProjectID = 0;

		protected CLongDistGetFeeRatio m_clsMain = null;
		protected CGetFeeCondition m_clsQueryCondition = null;
		/// <summary>
		/// True once a condition has been stored, whether by SetConditionOnlyOnce or by
		/// RefreshData.
		/// </summary>
		private bool m_bIsSetted = false;

		public UCBase()
		{
			InitializeComponent();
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// UCBase
			// 
			this.Name = "UCBase";
			this.Size = new System.Drawing.Size(88, 48);
			this.Load += new System.EventHandler(this.UCBase_Load);

		}
		#endregion

		private void UCBase_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Only the first call stores its condition; later calls leave the existing condition
		/// unchanged.
		/// </summary>
		public void SetConditionOnlyOnce(CGetFeeCondition condition)
		{
			if (!m_bIsSetted)
			{
				m_clsQueryCondition = condition;
				m_bIsSetted = true;
			}
		}

		public abstract bool SetData();
		public abstract bool GetData();

		public CLongDistGetFeeRatio MainClass
		{
			set { m_clsMain = value; }
		}

		public long ProjectID
		{
			get { return m_nProjectID; }
			set { m_nProjectID = value; }
		}

		public System.Data.OleDb.OleDbConnection ActiveConnect
		{
			get { return m_connect; }
			set { m_connect = value; }
		}

		public void RefreshData(CGetFeeCondition clsNewCondition, bool bIsRefreshAll)
		{
			try
			{
				this.DoRefreshData(clsNewCondition, bIsRefreshAll);
			}
			catch
			{
			}

			// The condition is stored even when DoRefreshData threw, because that exception is
			// caught and ignored above.
			m_clsQueryCondition = clsNewCondition;
			m_bIsSetted = true;
		}
		/// <summary>
		/// The base version does nothing, so a subclass that does not override it refreshes
		/// nothing.
		/// </summary>
		public virtual void DoRefreshData(CGetFeeCondition clsNewCondition, bool bIsRefreshAll)
		{

		}
	}
}
