/*
 * Copies a project wizard template, with its per-table settings rows, from one OLE DB database
 * into another and registers the copied tables under the new wizard. The form lists the wizards
 * found in the library file named by fileName. When the user imports one, button1_Click inserts a
 * new name row on the ration connection, reads the source wizard's 系统控制表格名称表 rows and builds two
 * hashtables keyed by 表格名称: ht maps each name to the source 信息ID and htNew to the destination ID.
 * DoImport walks a fixed sequence of tables, copies the rows that ht selects, rewrites or
 * reassigns their IDs, and finally writes one registry row per htNew entry. CopyGuid runs the same
 * copy without the dialog inside the caller's transactions, and FreshGuidFromFeeBank recomputes a
 * reserve fee rate for a copied template.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using NorvaNia;
using LANBERIO;
using brareria.FeeBank;
using brareria.ResExt;

namespace brareria
{
	/// <summary>
	/// 从定额库文件中导入工程向导模板。
	/// </summary>
	public class ImportNewGuid : Form
	{
		private OpenFileDialog openFileDialog1;
		private ListView listView1;
		private Label label1;
		/// <summary>
		/// Public so callers can reach it; DoImport checks it for null before every range change
		/// and step.
		/// </summary>
		public ProgressBar progressBar1;
		private Button button1;
		private ColumnHeader columnHeader1;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Path of the library database file; it must be set before the form loads, because both
        /// ImportNewGuid_Load and button1_Click open their connection from it.
        /// </summary>
        public string fileName = "";

		public ImportNewGuid()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not from a finalizer; the
			// base Form cleanup runs in both cases.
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
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.listView1 = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1});
			this.listView1.Font = new System.Drawing.Font("宋体", 11F);
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 32);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(488, 248);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "该文件中包含的向导";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(120, 288);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(376, 23);
			this.progressBar1.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 288);
			this.button1.Name = "button1";
			this.button1.TabIndex = 3;
			this.button1.Text = "导入(&G)";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "向导名称";
			this.columnHeader1.Width = 200;
			// 
			// ImportNewGuid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(504, 317);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listView1);
			this.Name = "ImportNewGuid";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "导入模板";
			this.Load += new System.EventHandler(this.ImportNewGuid_Load);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Turns a column value into text for string parameters. Null gives an empty string, and
        /// DBNull.Value also gives an empty string because DBNull's ToString returns String.Empty,
        /// so a NULL 费用名称 is written as '' rather than NULL. Other values use their own ToString,
        /// so a decimal 3.5 becomes "3.5" in the current culture.
        /// </summary>
        public string GetItemString(object obj)
        {
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// Copies each known table in a fixed order from conSrc/tranSrc to conDes/tranDes. A table
        /// is copied only when its name is a key in ht, and that key's value is the source 信息ID
        /// used in the WHERE clause. Tables absent from ht are skipped, but the progress bar still
        /// steps after most blocks. Per-wizard tables get 信息ID replaced by newGuidID, while
        /// single-row control tables receive a new destination ID that replaces their htNew entry.
        /// The registry loop at the end depends on htNew being complete, and any exception
        /// propagates so the caller can roll back.
        /// </summary>
        public void DoImport(OleDbConnection conSrc, OleDbConnection conDes, OleDbTransaction tranSrc, OleDbTransaction tranDes
            , System.Collections.Hashtable ht, System.Collections.Hashtable htNew, int newGuidID, DataTable dtCtrl)
        {
            // Only the range is set here; the bar's current Value and Step are left as they are,
            // and each PerformStep advances by Step.
            if (progressBar1 != null)
            {
                progressBar1.Maximum = 19;
                progressBar1.Minimum = 0;
            }

            //-----单项工程总体取费信息表
            if (ht.ContainsKey("单项工程总体取费信息表"))
            {
                // Single-row control table: it is copied only when the source ID matches exactly
                // one row. The generator is told that 信息ID is the auto-increment key, the row is
                // executed as Added on tranDes, and LatestID for this table then replaces htNew's
                // entry. The registry row written at the end therefore points at that ID instead
                // of newGuidID. With zero or several matching rows nothing is copied, and htNew
                // keeps newGuidID.
                DataTable dt = new DataTable();
                // The source 信息ID is concatenated into the SQL as text, so every ht value must be
                // a numeric ID.
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程总体取费信息表 where 信息ID="
                    + ht["单项工程总体取费信息表"].ToString(), conSrc);
                // The select must join tranSrc, because an OleDbConnection with a pending
                // transaction rejects commands that are not enlisted in it.
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程总体取费信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程总体取费信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程总体取费信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表一控制信息表
            if (ht.ContainsKey("单项工程表一控制信息表"))
            {
                // Same single-row copy; FreshGuidFromFeeBank later finds this row through the
                // htNew entry set here.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程表一控制信息表 where 信息ID="
                    + ht["单项工程表一控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程表一控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程表一控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程表一控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表二控制信息表
            if (ht.ContainsKey("单项工程表二控制信息表"))
            {
                // Same single-row copy; after it succeeds, htNew holds the latest ID for this
                // table.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程表二控制信息表 where 信息ID="
                    + ht["单项工程表二控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程表二控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程表二控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程表二控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表三控制信息表
            if (ht.ContainsKey("单项工程表三控制信息表"))
            {
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程表三控制信息表 where 信息ID="
                    + ht["单项工程表三控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程表三控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程表三控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程表三控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表四甲控制信息表
            if (ht.ContainsKey("单项工程表四甲控制信息表"))
            {
                // Same single-row copy for 单项工程表四甲控制信息表.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程表四甲控制信息表 where 信息ID="
                    + ht["单项工程表四甲控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程表四甲控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程表四甲控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程表四甲控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表二费用列表和数据项
            if (ht.ContainsKey("单项工程表二数据项"))
            {
                // The 表二 fee list and data items are both selected with the source ID stored under
                // the 单项工程表二数据项 key; the 单项工程表二费用列表 key is not consulted here. OleDb binds the ?
                // placeholders by position and ignores the @names, so the order of AddWithValue
                // calls must match the column list.
                DataTable dtFee = new DataTable();
                OleDbDataAdapter daFee = new OleDbDataAdapter("Select * from 单项工程表二费用列表 where 信息ID="
                    + ht["单项工程表二数据项"].ToString(), conSrc);
                daFee.SelectCommand.Transaction = tranSrc;
                daFee.Fill(dtFee);
                if (dtFee.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtFee.Rows)
                    {
                        OleDbCommand cmd = new OleDbCommand(
                            "insert into 单项工程表二费用列表 (信息ID,ID,费用名称,上级费用ID) values(?, ?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        // Each copied row gets the new wizard ID. ID and 上级费用ID are copied
                        // unchanged, so the parent links between fee rows keep pointing at the
                        // same ID values.
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@ID", dr["ID"]);
                        cmd.Parameters.AddWithValue("@费用名称", GetItemString(dr["费用名称"]));
                        cmd.Parameters.AddWithValue("@上级费用ID", dr["上级费用ID"]);
                        cmd.ExecuteNonQuery();
                    }
                }

                DataTable dtItem = new DataTable();
                OleDbDataAdapter daItem = new OleDbDataAdapter("Select * from 单项工程表二数据项 where 信息ID="
                    + ht["单项工程表二数据项"].ToString(), conSrc);
                daItem.SelectCommand.Transaction = tranSrc;
                daItem.Fill(dtItem);
                if (dtItem.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtItem.Rows)
                    {
                        OleDbCommand cmd = new OleDbCommand(
                            "Insert into 单项工程表二数据项 (信息ID,费用ID,控制类型,费率值,依据和计算方法,合计,相关费率) values(?, ?, ?, ?, ?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@费用ID", dr["费用ID"]);
                        cmd.Parameters.AddWithValue("@控制类型", dr["控制类型"]);
                        cmd.Parameters.AddWithValue("@费率值", GetItemString(dr["费率值"]));
                        cmd.Parameters.AddWithValue("@依据和计算方法", GetItemString(dr["依据和计算方法"]));
                        cmd.Parameters.AddWithValue("@合计", dr["合计"]);
                        // A NULL 相关费率 is written as 0, while other NULLs such as 合计 are passed
                        // through as DBNull.
                        cmd.Parameters.AddWithValue("@相关费率", dr["相关费率"].Equals(DBNull.Value) ? (object)0 : dr["相关费率"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表一数据项和费用列表
            if (ht.ContainsKey("单项工程表一数据项"))
            {
                // 表一 data items and fee list are re-keyed to newGuidID in memory and inserted in
                // bulk with ForceInsertExecute, which receives the whole table rather than one row
                // at a time. Both selects use the ID stored under the 单项工程表一数据项 key.
                DataTable dtItem = new DataTable();
                OleDbDataAdapter daItem = new OleDbDataAdapter("Select * from 单项工程表一数据项 where 信息ID="
                    + ht["单项工程表一数据项"].ToString(), conSrc);
                daItem.SelectCommand.Transaction = tranSrc;
                daItem.Fill(dtItem);
                if (dtItem.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtItem.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                    }
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dtItem, "单项工程表一数据项");
                    gen.ForceInsertExecute(tranDes, false, false);
                }

                DataTable dtFee = new DataTable();
                OleDbDataAdapter daFee = new OleDbDataAdapter("Select * from 单项工程表一费用列表 where 信息ID="
                    + ht["单项工程表一数据项"].ToString(), conSrc);
                daFee.SelectCommand.Transaction = tranSrc;
                daFee.Fill(dtFee);
                if (dtFee.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtFee.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                    }
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dtFee, "单项工程表一费用列表");
                    gen.ForceInsertExecute(tranDes, false, false);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表五控制信息表和勘察设计费记录
            if (ht.ContainsKey("单项工程表五控制信息表"))
            {
                // Single-row copy of the 表五 control row. Unlike the other control tables, the new
                // ID here is read with the LatestID overload that takes no table name.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程表五控制信息表 where 信息ID="
                    + ht["单项工程表五控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程表五控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程表五控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID(conDes, tranDes);
                }
                // The design-fee record is linked by PROJID to the source 表五 control ID and is
                // re-pointed to newGuidID. The reused adapter keeps its tranSrc enlistment. Any
                // exception in this block, such as a failing query on 勘察设计费记录表, is caught and
                // ignored, so the import continues.
                try
                {
                    da.SelectCommand.CommandText = "Select * from 勘察设计费记录表 where PROJID=" + ht["单项工程表五控制信息表"];
                    dt = new DataTable();
                    da.Fill(dt);
                    // The record is copied only when exactly one match exists; with zero or
                    // several matches the destination gets none.
                    if (dt.Rows.Count == 1)
                    {
                        dt.Rows[0]["PROJID"] = newGuidID;
                        OleDbCommandGenerator genDesign = new OleDbCommandGenerator(dt, "勘察设计费记录表");
                        genDesign.ForceInsertExecute(tranDes, false, false);
                    }
                }
                catch
                {
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程表五甲数据项和费用列表
            if (ht.ContainsKey("单项工程表五甲数据项"))
            {
                // 表五甲 data items; the 单项工程表五费用列表 rows further down are selected with the same
                // source ID.
                DataTable dtItem = new DataTable();
                OleDbDataAdapter daItem = new OleDbDataAdapter("Select * from 单项工程表五甲数据项 where 信息ID="
                    + ht["单项工程表五甲数据项"].ToString(), conSrc);
                daItem.SelectCommand.Transaction = tranSrc;
                daItem.Fill(dtItem);
                if (dtItem.Rows.Count > 0)
                {
                    // order is -1 when the source has an 输出顺序 column, and then each row keeps its
                    // own value. Otherwise rows are numbered from 1 in the order the adapter
                    // returned them: three rows from a table without that column are written as 1,
                    // 2 and 3.
                    int order = dtItem.Columns.Contains("输出顺序") ? -1 : 1;
                    foreach (DataRow dr in dtItem.Rows)
                    {
                        // When the column exists, a NULL 输出顺序 makes Convert.ToInt32 throw, and
                        // that aborts the whole import.
                        int outputOrder;
                        if (order >= 0)
                            outputOrder = order++;
                        else
                            outputOrder = Convert.ToInt32(dr["输出顺序"]);

                        // The parameters below are bound by position and must follow the column
                        // list exactly.
                        OleDbCommand cmd = new OleDbCommand(
                            "insert into 单项工程表五甲数据项 (信息ID,费用ID,控制类型,费率值,单位,数量,单价,合价,备注,输出顺序) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@费用ID", dr["费用ID"]);
                        cmd.Parameters.AddWithValue("@控制类型", dr["控制类型"]);
                        cmd.Parameters.AddWithValue("@费率值", GetItemString(dr["费率值"]));
                        cmd.Parameters.AddWithValue("@单位", GetItemString(dr["单位"]));
                        cmd.Parameters.AddWithValue("@数量", dr["数量"]);
                        cmd.Parameters.AddWithValue("@单价", dr["单价"]);
                        cmd.Parameters.AddWithValue("@合价", dr["合价"]);
                        cmd.Parameters.AddWithValue("@备注", GetItemString(dr["备注"]));
                        cmd.Parameters.AddWithValue("@输出顺序", outputOrder);
                        cmd.ExecuteNonQuery();
                    }
                }

                DataTable dtFee = new DataTable();
                OleDbDataAdapter daFee = new OleDbDataAdapter("Select * from 单项工程表五费用列表 where 信息ID="
                    + ht["单项工程表五甲数据项"].ToString(), conSrc);
                daFee.SelectCommand.Transaction = tranSrc;
                daFee.Fill(dtFee);
                if (dtFee.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtFee.Rows)
                    {
                        OleDbCommand cmd = new OleDbCommand(
                            "insert into 单项工程表五费用列表 (信息ID,ID,费用名称,上级费用ID) values(?, ?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@ID", dr["ID"]);
                        cmd.Parameters.AddWithValue("@费用名称", GetItemString(dr["费用名称"]));
                        cmd.Parameters.AddWithValue("@上级费用ID", dr["上级费用ID"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----概预算表格编号
            if (ht.ContainsKey("概预算表格编号"))
            {
                // Table numbering rows are copied one by one. 表格ID and 是否打印 are cast directly, so
                // they must hold an int and a bool, while 修改标志 goes through Convert.ToBoolean.
                // Both flags are written as 1 or 0 rather than as booleans.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 概预算表格编号 where 信息ID="
                    + ht["概预算表格编号"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        OleDbCommand cmd = new OleDbCommand(
                            "insert into 概预算表格编号 (信息ID,表格ID,表格名称,表格编号,修改标志,是否打印,备注,实际名称,标准名称,表格文号,打印表名,打印别名) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@表格ID", (int)dr["表格ID"]);
                        cmd.Parameters.AddWithValue("@表格名称", dr["表格名称"].ToString());
                        cmd.Parameters.AddWithValue("@表格编号", dr["表格编号"].ToString());
                        cmd.Parameters.AddWithValue("@修改标志", Convert.ToBoolean(dr["修改标志"]) ? 1 : 0);
                        cmd.Parameters.AddWithValue("@是否打印", (bool)dr["是否打印"] ? 1 : 0);
                        cmd.Parameters.AddWithValue("@备注", GetItemString(dr["备注"]));
                        cmd.Parameters.AddWithValue("@实际名称", GetItemString(dr["实际名称"]));
                        cmd.Parameters.AddWithValue("@标准名称", GetItemString(dr["标准名称"]));
                        cmd.Parameters.AddWithValue("@表格文号", GetItemString(dr["表格文号"]));
                        cmd.Parameters.AddWithValue("@打印表名", GetItemString(dr["打印表名"]));
                        cmd.Parameters.AddWithValue("@打印别名", GetItemString(dr["打印别名"]));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程打印设置控制表
            if (ht.ContainsKey("单项工程打印设置控制表"))
            {
                // Each print setting row keeps its 表格ID and 打印控制ID and only receives the new
                // wizard ID.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程打印设置控制表 where 信息ID="
                    + ht["单项工程打印设置控制表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        OleDbCommand cmd = new OleDbCommand(
                            "insert into 单项工程打印设置控制表 (信息ID,表格ID,打印控制ID) values(?, ?, ?)", conDes);
                        cmd.Transaction = tranDes;
                        cmd.Parameters.AddWithValue("@信息ID", newGuidID);
                        cmd.Parameters.AddWithValue("@表格ID", dr["表格ID"]);
                        cmd.Parameters.AddWithValue("@打印控制ID", dr["打印控制ID"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程工程控制信息表
            if (ht.ContainsKey("单项工程工程控制信息表"))
            {
                // Single-row copy of the project control row; FreshGuidFromFeeBank reads 工程归类码 and
                // 费率库ID from the row whose ID is stored in htNew here.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程工程控制信息表 where 信息ID="
                    + ht["单项工程工程控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程工程控制信息表");
                    gen.AutoIncField = "信息ID";
                    gen.SetAutoIncFieldAsPKField();
                    gen.Execute(dt.Rows[0], tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    htNew["单项工程工程控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程工程控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程材料分段表
            if (ht.ContainsKey("单项工程材料分段表"))
            {
                // For segment rows the generator's auto-increment key is declared as ID, not 信息ID.
                // Each row's 信息ID is overwritten with newGuidID just before it is executed as
                // Added, and htNew keeps newGuidID.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程材料分段表 where 信息ID="
                    + ht["单项工程材料分段表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程材料分段表");
                    gen.AutoIncField = "ID";
                    gen.SetAutoIncFieldAsPKField();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程设备分段表
            if (ht.ContainsKey("单项工程设备分段表"))
            {
                // Same per-row pattern as the material segments; no progress step follows this
                // block.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程设备分段表 where 信息ID="
                    + ht["单项工程设备分段表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "单项工程设备分段表");
                    gen.AutoIncField = "ID";
                    gen.SetAutoIncFieldAsPKField();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    }
                }
            }

            //-----表四费用名称表
            if (ht.ContainsKey("表四费用名称表"))
            {
                // Unlike the segment tables, no auto-increment field is declared for this table or
                // for 赔补费明细表 and 材料来源表 below. Each row only has 信息ID rewritten before it is
                // executed as Added.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 表四费用名称表 where 信息ID="
                    + ht["表四费用名称表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "表四费用名称表");
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----单项工程引进工程控制信息表
            if (ht.ContainsKey("单项工程引进工程控制信息表"))
            {
                // The foreign-currency control row is inserted without a 信息ID column. The value
                // LatestID returns for this table afterwards goes into htNew, and 使用合同外币 is
                // written as 1 or 0.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 单项工程引进工程控制信息表 where 信息ID="
                    + ht["单项工程引进工程控制信息表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count == 1)
                {
                    DataRow dr = dt.Rows[0];
                    OleDbCommand cmd = new OleDbCommand(
                        "insert into 单项工程引进工程控制信息表 (结算外币ID,结算外币名称,合同外币ID,合同外币名称,合同外币兑换,结算外币兑换,使用合同外币) values(?, ?, ?, ?, ?, ?, ?)", conDes);
                    cmd.Transaction = tranDes;
                    cmd.Parameters.AddWithValue("@结算外币ID", dr["结算外币ID"]);
                    cmd.Parameters.AddWithValue("@结算外币名称", GetItemString(dr["结算外币名称"]));
                    cmd.Parameters.AddWithValue("@合同外币ID", dr["合同外币ID"]);
                    cmd.Parameters.AddWithValue("@合同外币名称", GetItemString(dr["合同外币名称"]));
                    cmd.Parameters.AddWithValue("@合同外币兑换", dr["合同外币兑换"]);
                    cmd.Parameters.AddWithValue("@结算外币兑换", dr["结算外币兑换"]);
                    cmd.Parameters.AddWithValue("@使用合同外币", Convert.ToBoolean(dr["使用合同外币"]) ? 1 : 0);
                    cmd.ExecuteNonQuery();
                    htNew["单项工程引进工程控制信息表"] = brareria.FeeBank.FeeBankQuery.LatestID("单项工程引进工程控制信息表", conDes, tranDes);
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----赔补费明细表
            if (ht.ContainsKey("赔补费明细表"))
            {
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 赔补费明细表 where 信息ID="
                    + ht["赔补费明细表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "赔补费明细表");
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                    }
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();

            //-----材料来源表
            if (ht.ContainsKey("材料来源表"))
            {
                // htNew is set to newGuidID inside the loop, so after at least one row the entry
                // equals newGuidID. With no rows it is left as the caller set it.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 材料来源表 where 信息ID="
                    + ht["材料来源表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "材料来源表");
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                        htNew["材料来源表"] = newGuidID;
                    }
                }
            }

            //-----定额材料缺省来源表
            if (ht.ContainsKey("定额材料缺省来源表"))
            {
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 定额材料缺省来源表 where 信息ID="
                    + ht["定额材料缺省来源表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "定额材料缺省来源表");
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                        htNew["定额材料缺省来源表"] = newGuidID;
                    }
                }
            }

            //-----定额条目分段表
            if (ht.ContainsKey("定额条目分段表"))
            {
                // Combines both patterns: ID is declared auto-increment, 信息ID is rewritten to
                // newGuidID, and htNew is set to newGuidID once any row is copied.
                DataTable dt = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("Select * from 定额条目分段表 where 信息ID="
                    + ht["定额条目分段表"].ToString(), conSrc);
                da.SelectCommand.Transaction = tranSrc;
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    OleDbCommandGenerator gen = new OleDbCommandGenerator(dt, "定额条目分段表");
                    gen.AutoIncField = "ID";
                    gen.SetAutoIncFieldAsPKField();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["信息ID"] = newGuidID;
                        gen.Execute(dr, tranDes.Connection, tranDes, false, false, DataRowState.Added);
                        htNew["定额条目分段表"] = newGuidID;
                    }
                }
            }

            //-----系统控制表格名称表
            foreach (DataRow dr in dtCtrl.Rows)
            {
                // Registry rows are rebuilt for the destination. Each source row whose 表格名称 is a
                // key in htNew is written with htNew's ID (a copied control table's new ID, or
                // newGuidID) and the new wizard ID. Names that the callers filtered out of htNew
                // are not registered, and entries whose value gives empty text are skipped.
                if (htNew.ContainsKey(dr["表格名称"]) && htNew[dr["表格名称"]].ToString().Length > 0)
                {
                    OleDbCommand cmd = new OleDbCommand(
                        "insert into 系统控制表格名称表 (信息ID,表格名称,向导ID,表格说明) values(?, ?, ?, ?)", conDes);
                    cmd.Transaction = tranDes;
                    cmd.Parameters.AddWithValue("@信息ID", htNew[dr["表格名称"]]);
                    cmd.Parameters.AddWithValue("@表格名称", GetItemString(dr["表格名称"]));
                    cmd.Parameters.AddWithValue("@向导ID", newGuidID);
                    cmd.Parameters.AddWithValue("@表格说明", GetItemString(dr["表格说明"]));
                    cmd.ExecuteNonQuery();
                }
            }
            if (progressBar1 != null)
                progressBar1.PerformStep();
		}	
       
        //-----更新的
        public static bool FreshGuidFromFeeBank(OleDbConnection conn1, int idGuid, System.Collections.Hashtable htNew)
        {
            // Any exception lands in the empty catch and yields false. A missing htNew key is one
            // case: the lookup returns null, and its ToString throws.
            try
            {
                DataTable ds = new DataTable();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from 单项工程工程控制信息表 where 信息ID="
                    + htNew["单项工程工程控制信息表"].ToString(), conn1);
                da.Fill(ds);
                // Exactly one project control row is required. Debug.Assert only reports this in
                // debug builds, and the method returns false in every build.
                if (ds.Rows.Count != 1)
                {
                    System.Diagnostics.Debug.Assert(false, "不真确的数据!");
                    return false;
                }
                // Integer division drops the last two digits, so a 工程归类码 of 1203 gives code 12.
                // Non-numeric text makes int.Parse throw, which ends in false.
                int code = int.Parse(ds.Rows[0]["工程归类码"].ToString()) / 100;
                DataTable feeControlTable = new DataTable();
                OleDbDataAdapter da1 = new OleDbDataAdapter("select * from 单项工程表一控制信息表 where 信息ID="
                    + htNew["单项工程表一控制信息表"].ToString(), conn1);
                da1.Fill(feeControlTable);
                if (feeControlTable.Rows.Count != 1)
                {
                    System.Diagnostics.Debug.Assert(false, "不编取费数据!");
                    return false;
                }
                DataRow feeRow = feeControlTable.Rows[0];
                decimal preFeeRatio = 0;
                if (brareria.FeeBank.FeeBankQuery.QueryPrepareFee(code, (int)ds.Rows[0]["费率库ID"], ref preFeeRatio))
                {
                    // This only changes the in-memory row; the value is stored by the UPDATE
                    // below.
                    feeRow["预备费费率"] = preFeeRatio;

                    // The UPDATE goes through the shared ration connection rather than conn1, and
                    // that connection is opened here if it is not already open.
                    if (NorvaNia.Tool.ConnectionRation.State != System.Data.ConnectionState.Open)
                    {
                        NorvaNia.Tool.OpenRationConnection();
                    }
                    // The rate and the 表一 control ID are formatted straight into the SQL text.
                    OleDbCommand cmd = NorvaNia.Tool.GetRationCommand(string.Format("update 单项工程表一控制信息表 set 预备费费率 = {0} where 信息ID={1}",
                        preFeeRatio, htNew["单项工程表一控制信息表"].ToString()));
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e) { }
            return false;
        }


        /// <summary>
        /// Copies wizard idSrc from conSrc into conDes under the wizard ID idNew, which already
        /// exists, using the caller's transactions. It neither commits nor rolls back, and
        /// exceptions propagate to the caller. For a library that IsCXDXLib reports, only the eight
        /// listed tables are copied, and then CLongDistGetFeeRatio.CopyTemplate also runs,
        /// receiving connections but no transactions. For any other library every registered table
        /// is copied.
        /// </summary>
        public static bool CopyGuid(OleDbConnection conDes, OleDbConnection conSrc,
            int idNew, int idSrc, OleDbTransaction tranDes, OleDbTransaction tranSrc)
        {
            //先拷贝模板名称表信息
            bool isCXDXLib = NorvaNia.Tool.OleDbTool.IsCXDXLib(conSrc, tranSrc);
            int newGuidID = idNew;

            DataTable dtTable = new DataTable();
            OleDbDataAdapter daTable = new OleDbDataAdapter("Select * from 系统控制表格名称表 where 向导ID=" + idSrc.ToString(), conSrc);
            daTable.SelectCommand.Transaction = tranSrc;
            daTable.Fill(dtTable);

            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            System.Collections.Hashtable htNew = new System.Collections.Hashtable();

            if (isCXDXLib)
            {

                // Only these names go into ht and htNew, so any other registry row is neither
                // copied by DoImport nor re-registered.
                string[] excelRowGenTables = {
                        "概预算表格编号", "单项工程表二费用列表", "单项工程表二数据项",
                        "单项工程材料分段表","单项工程设备分段表", "材料来源表",
                        "定额材料缺省来源表", "单项工程打印设置控制表"};

                foreach (DataRow dr in dtTable.Rows)
                {
                    for (int i = 0; i < excelRowGenTables.Length; i++)
                    {
                        if (dr["表格名称"].Equals(excelRowGenTables[i]))
                        {
                            // A repeated 表格名称 in the registry makes Hashtable.Add throw.
                            ht.Add(dr["表格名称"], dr["信息ID"]);
                            htNew.Add(dr["表格名称"], newGuidID);
                        }
                    }
                }

            }
            else
            {
                foreach (DataRow dr in dtTable.Rows)
                {
                    ht.Add(dr["表格名称"], dr["信息ID"]);
                    htNew.Add(dr["表格名称"], newGuidID);
                }
            }


            //-----导入单项工程

            ImportNewGuid f = new ImportNewGuid();
            // A form instance is created only to call DoImport; its constructor builds the
            // progress bar, so the steps update a form this method does not show.
            f.DoImport(conSrc, conDes, tranSrc, tranDes, ht, htNew, newGuidID, dtTable);

            if (isCXDXLib)
            {
                CLongDistGetFeeRatio tool = new CLongDistGetFeeRatio();
                tool.CopyTemplate(conSrc, idSrc, conDes, idNew);
            }
            // Returns true whenever no exception occurred; failures surface only as exceptions.
            return true;
        }

		/// <summary>
		/// Lists the wizards in the library file, leaving out the row with ID 1, and stores each
		/// row's ID in the item's Tag for button1_Click. The connection is closed after filling. If
		/// opening or reading fails, an error box is shown and the form closes.
		/// </summary>
		private void ImportNewGuid_Load(object sender, System.EventArgs e)
		{
            //连接数据库
            OleDbConnection conSrc = NorvaNia.Tool.OleDbTool.CreateLibConnection(fileName);
			try
			{
	
				conSrc.Open();	

				DataTable daInfo = new DataTable();
				string sqlInfo = "select * from 工程向导名称表 where ID<>1";
				OleDbDataAdapter c = new OleDbDataAdapter(sqlInfo,conSrc);
				c.Fill(daInfo);
				foreach(DataRow dr in daInfo.Rows)
				{
					ListViewItem lst = new ListViewItem(new string[]{dr["工程向导名称"].ToString()});
					// button1_Click casts this Tag straight to int, so the ID column must come
					// back as an Int32.
					lst.Tag = dr["ID"];
					listView1.Items.Add(lst);
				}
		
				conSrc.Close();
			}
			catch(Exception e1)
			{
				conSrc.Close();
				MessageBox.Show("不能打开数据库连接\n"+e1.Message);
				this.Close();
			}
            ReadOnlyFormAndControls.SetFlatButton_Form(this);
        }
        //------------------------导入模板，启动更新
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Imports the selected wizard. conDes is the library file and conSrc is the ration
            // database; they are passed to DoImport in that order, so inside DoImport the file is
            // the source and the ration database the destination. Both transactions are committed
            // only after the whole copy succeeds. On any error both are rolled back and the form
            // stays open.
            string strName = "";
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要导入模板的名称");
                return;
            }

            strName = listView1.SelectedItems[0].Text;

            // This Tag was set in ImportNewGuid_Load and holds the source wizard's ID.
            int idSrc = (int)listView1.SelectedItems[0].Tag;

            //-----连接老数据库
            OleDbConnection conDes = NorvaNia.Tool.OleDbTool.CreateLibConnection(fileName);
            try
            {
                // A failed open closes the form before any transaction starts.
                conDes.Open();
            }
            catch (Exception e1)
            {
                MessageBox.Show("不能打开数据库连接\n" + e1.Message);
                this.Close();
                return;
            }


            // The ration connection is shared through NorvaNia.Tool and is left open afterwards.
            NorvaNia.Tool.OpenRationConnection();
            OleDbConnection conSrc = NorvaNia.Tool.ConnectionRation;

            // Each connection gets its own transaction, and every command in the copy must be
            // enlisted in the one that belongs to its connection.
            OleDbTransaction tranSrc = conSrc.BeginTransaction();
            OleDbTransaction tranDes = conDes.BeginTransaction();
            try
            {
                // The new wizard takes the selected name and an empty 向导说明. Its ID, read back with
                // LatestID on the same transaction, becomes newGuidID for all copied rows.
                OleDbCommand cmdInsert = new OleDbCommand(
                    "insert into 工程向导名称表 (工程向导名称,向导说明) values (?, '')",
                    conSrc);
                cmdInsert.Parameters.AddWithValue("@工程向导名称", strName);
                cmdInsert.Transaction = tranSrc;
                cmdInsert.ExecuteNonQuery();
                int newGuidID = brareria.FeeBank.FeeBankQuery.LatestID("工程向导名称表", tranSrc);


                DataTable dtTable = new DataTable();
                // The registry rows are read from the library file, selected by the source wizard
                // ID.
                OleDbDataAdapter daTable = new OleDbDataAdapter("Select * from 系统控制表格名称表 where 向导ID=" + idSrc.ToString(), conDes);
                daTable.SelectCommand.Transaction = tranDes;
                daTable.Fill(dtTable);

                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                System.Collections.Hashtable htNew = new System.Collections.Hashtable();

                // For the 长线大修 application type only the three listed tables are copied and
                // registered; otherwise every registered table is. A duplicate 表格名称 makes
                // Hashtable.Add throw, which rolls everything back.
                if (ApplicationSettings.TheSettings.GysAppTypeName.Equals("长线大修"))
                {

                    string[] excelRowGenTables = {
                        "概预算表格编号", "单项工程表二费用列表", "单项工程表二数据项"};

                    foreach (DataRow dr in dtTable.Rows)
                    {
                        for (int i = 0; i < excelRowGenTables.Length; i++)
                        {
                            if (dr["表格名称"].Equals(excelRowGenTables[i]))
                            {
                                ht.Add(dr["表格名称"], dr["信息ID"]);
                                htNew.Add(dr["表格名称"], newGuidID);
                            }
                        }
                    }
                }
                else
                    foreach (DataRow dr in dtTable.Rows)
                    {
                        ht.Add(dr["表格名称"], dr["信息ID"]);
                        htNew.Add(dr["表格名称"], newGuidID);
                    }

                // The argument order is file, then ration database, which matches DoImport's
                // source-then-destination parameters.
                DoImport(conDes, conSrc, tranDes, tranSrc, ht, htNew, newGuidID, dtTable);
                // tranDes belongs to the library file, where only reads happened. tranSrc holds
                // the wizard name insert and all copied rows in the ration database.
                tranDes.Commit();
                tranSrc.Commit();
                System.Windows.Forms.MessageBox.Show("导入模板完成");
                this.Close();
            }
            catch (Exception e2)
            {
                // Both transactions are rolled back, so neither the new wizard name row nor any
                // copied row is kept.
                if (tranDes != null)
                    tranDes.Rollback();
                if (tranSrc != null)
                    tranSrc.Rollback();

                MessageBox.Show(e2.Message);
            }
            finally
            {
                // Only the library-file connection is closed; the shared ration connection stays
                // open.
                conDes.Close();
            }

        }


    }
}
