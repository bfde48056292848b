/*
 * A user control that shows the rows of R_工程监理费费率表 for one library ID on four tabs and lets the
 * user change a row's 默认值 through a dialog, then save every change in one transaction. Setting
 * ActiveConnection to an open connection stores it and calls CreateTable. RefreshData must then be
 * called to load the four tables and bind the selected tab's table to the grid. The m_bIsChanged
 * flag is set by edits, cleared by loading or a successful save, and always mirrored into the Save
 * button's enabled state.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using LANBERIO;

namespace brareria
{
	public partial class utlManageStakeOut : System.Windows.Forms.UserControl
	{
		public enum E_Type
		{
			DesignPhase   = 1,
			BuildPhase_SB = 2,
			BuildPhase_XL = 3,
			BuildPhase_GD = 4,
		}

		#region Field

		public event System.EventHandler ClickSave;
		public event System.EventHandler ClickCancel;
		/// <summary>
		/// Each of the four tables below holds the rows of one 工程区分 value; all share the name "TAB"
		/// so the grid's table style, whose MappingName is "TAB", applies to whichever one is
		/// bound.
		/// </summary>
		private GARLETORDataGrid          grid        = new GARLETORDataGrid();
		private DataTable            m_dtTableSJ = new DataTable("TAB");
		private DataTable            m_dtTableSB = new DataTable("TAB");
		private DataTable            m_dtTableXL = new DataTable("TAB");
		private DataTable            m_dtTableGD = new DataTable("TAB");
		private OleDbConnection      m_conn      = null;
		private int                  m_nLibID    = 2;
		private bool                 m_bIsChanged = false;

		public bool IsChanged
		{
			get { return m_bIsChanged; }
		}
		public int LibID
		{
			set { m_nLibID = value; }
			get { return m_nLibID; }
		}
		public OleDbConnection ActiveConnection
		{
			// A null or not-open connection is ignored and the previous connection is kept. Any
			// exception, including one from CreateTable, is swallowed.
			set
			{
				try
				{
					OleDbConnection conn = (OleDbConnection)value;
					if (conn == null) return;
					if (conn.State != System.Data.ConnectionState.Open) return;
					m_conn = value;
					this.CreateTable();
				}
				catch {}
			}
			get { return m_conn; }
		}   
		#endregion
	  

		public utlManageStakeOut()
		{
			InitializeComponent();
		}
	    
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		

		#region Data

		private void CreateDataSource()
		{
			try
			{
				// Cleared first, so even an early return leaves the control reporting no pending
				// changes.
				m_bIsChanged = false;
				//初始化数据库检查
				if (m_conn == null) return;
				if (m_conn.State != System.Data.ConnectionState.Open) return;
				if (m_nLibID < 1) return;
				
				// Clearing before Fill keeps a reload from appending the same rows a second time.
				m_dtTableSJ.Clear();
				m_dtTableSB.Clear();
				m_dtTableXL.Clear();
				m_dtTableGD.Clear();

				try
				{
					// Copies the rows stored under library 1 into the current library ID. Any
					// failure of this insert is ignored, so loading continues with whatever rows
					// exist.
					OleDbCommand cmd = new OleDbCommand(string.Format(
						@"Insert Into R_工程监理费费率表 Select {0} As 定额库ID,工程区分,ID,描述,费小值,费大值,费率小值,费率大值,默认值 From R_工程监理费费率表 Where 定额库ID=1", m_nLibID), this.m_conn);
					cmd.ExecuteNonQuery();
				}
				catch {}

				// One adapter is reused by swapping its select text: 工程区分 1 fills SJ, 2 fills GD,
				// 3 fills SB and 4 fills XL.
				using (OleDbDataAdapter da = new OleDbDataAdapter(string.Format(@"Select * From R_工程监理费费率表 Where 定额库ID={0} and 工程区分=1 Order By ID", m_nLibID),this.m_conn))
				{
					da.Fill(m_dtTableSJ);

					da.SelectCommand.CommandText = string.Format(
						@"Select * From R_工程监理费费率表 Where 定额库ID={0} and 工程区分=2 Order By ID", m_nLibID);
					da.Fill(m_dtTableGD);

					da.SelectCommand.CommandText = string.Format(
						@"Select * From R_工程监理费费率表 Where 定额库ID={0} and 工程区分=3 Order By ID", m_nLibID);
					da.Fill(m_dtTableSB);

					da.SelectCommand.CommandText = string.Format(
						@"Select * From R_工程监理费费率表 Where 定额库ID={0} and 工程区分=4 Order By ID", m_nLibID);
					da.Fill(m_dtTableXL);
				}                
			}
			catch {}
		}

		public void RefreshData()
		{
			try
			{
				this.CreateDataSource();
				// Clearing the data source first makes SelectTab rebind even when the same table
				// is selected again.
				this.gridTab01.DataSource = null;
				this.SelectTab();
				DisableOkButton();
			}
			catch {}
		}
		#endregion

		#region Event

		private void gridTab01_DblClickRow(object sender, System.EventArgs e)
		{
			this.gridTab01.Select(this.gridTab01.CurrentCell.RowNumber);
		}
		#endregion

		#region 选项卡

		private void SelectTab()
		{
			// Tab index 0 binds SJ, 1 binds SB, 2 binds XL, and any other index binds GD.
			if (this.tabMain.SelectedIndex == 0)
			{
				this.gridTab01.DataSource = m_dtTableSJ;
			}
			else if (this.tabMain.SelectedIndex == 1)
			{
				this.gridTab01.DataSource = m_dtTableSB;
			}
			else if (this.tabMain.SelectedIndex == 2)
			{
				this.gridTab01.DataSource = m_dtTableXL;
			}
			else
			{
				this.gridTab01.DataSource = m_dtTableGD;
			}
			this.gridTab01.Select(this.gridTab01.CurrentRowIndex);
			this.gridTab01.Refresh();
		}

		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SelectTab();
		}
		#endregion

		#region MDB Save Fun

		private bool GetDataFromMDB()
		{
			return true;
		}
		private bool SaveDataToMDB()
		{
			OleDbTransaction trans = null;

			try
			{
				// Commit is followed by clearing trans, so an exception after that point is not
				// met with a rollback of committed work.
				trans = m_conn.BeginTransaction();

				DataTable[] dtArr = {m_dtTableSJ, m_dtTableGD, m_dtTableSB, m_dtTableXL};

				foreach (DataTable dt in dtArr)
				{
					OleDbCommandGenerator generator = new OleDbCommandGenerator(dt, "R_工程监理费费率表");
					// Rows are matched on 定额库ID, 工程区分 and ID across all four tables.
					generator.AddRangePK("定额库ID","工程区分","ID");
					generator.AddFUF("默认值");
					generator.Execute(trans, false);
				}

				trans.Commit();
				trans = null;
			}
			catch
			{
				if (trans!=null) trans.Rollback();
				return false;
			}
			return true;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// On failure the changed flag stays set, so Save remains enabled for another attempt.
			if (this.SaveDataToMDB() == false)
			{
				MessageBox.Show("在保存数据进出错！", "提示:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.m_bIsChanged = false;
			DisableOkButton();
			if (ClickSave != null) ClickSave(sender, e);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (ClickCancel != null) ClickCancel(sender, e);
		}

		#endregion

		#region 数据表

		public bool CreateTable()
		{
			return CStakeoutManage.CreateTable(m_conn, m_nLibID, null);
		}
		#endregion

		private void btnChange_Click(object sender, System.EventArgs e)
		{
			DataTable dtTemp = (DataTable)gridTab01.DataSource;
			frmChangeDefaultValue fr = new frmChangeDefaultValue();
			fr.m_numValue.Value = decimal.Parse(dtTemp.Rows[gridTab01.CurrentCell.RowNumber]["默认值"].ToString());
			fr.lblDesc.Text = dtTemp.Rows[gridTab01.CurrentCell.RowNumber]["描述"].ToString();
			// The row's rate limits are adjusted before being handed to the dialog: a zero 费率小值
			// becomes 0.1, and a nonzero 费率大值 is raised by 0.0001, so 0.02 becomes 0.0201.
			decimal small = decimal.Parse(dtTemp.Rows[gridTab01.CurrentCell.RowNumber]["费率小值"].ToString());
			decimal big = decimal.Parse(dtTemp.Rows[gridTab01.CurrentCell.RowNumber]["费率大值"].ToString());
			if (small == 0) small = 0.1m;
			if (big != 0) big = big + 0.0001m;
			fr.m_dLimitMax = small;
			fr.m_dLimitMin = big;
			if (fr.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// Writes the chosen value back into the bound table; it reaches the database only
				// when Save is pressed.
				dtTemp.Rows[gridTab01.CurrentCell.RowNumber]["默认值"] = fr.m_numValue.Value;
				if (!m_bIsChanged)
					m_bIsChanged = true;
			}
			DisableOkButton();
		}
		/// <summary>
		/// 检查"保存"按钮的可用性
		/// </summary>
		private void DisableOkButton()
		{
			this.btnSave.Enabled = m_bIsChanged;
		}
	}
}
