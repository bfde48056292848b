/*
 * Loads the two contracting-fee rate tables of the current fee bank from 费率表表二 into memory and
 * shows each stored rate in a numeric box. A row reaches its box only through the text in its 基数
 * column, which must equal one of seven category names. Any edit raises a single shared changed
 * flag. Cancel copies the rates from the in-memory tables back into the boxes. Save writes the box
 * values into those rows and sends both tables to the database in one transaction. The constructor
 * must fill both tables before the boxes are loaded, and it attaches the change handlers last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.OleDb;

using System.Drawing;

using NorvaNia;
using brareria.ResExt;

namespace brareria
{
    /// <summary>
    /// Settings panel for the contracting-fee rates of seven engineering categories, in two tables:
    /// labour with materials (the floatBoxN_2 column) and labour only (the floatBox2_N_2 column).
    /// The 建安工程 boxes are disabled labels for the charging base; only the rate boxes are editable
    /// and tracked.
    /// </summary>
    public class JBudgetFeeCtrl_15 : JBudgetFeeCtrl
    {
        private System.Windows.Forms.TextBox textBox7;
        /// <summary>
        /// Rate boxes of the first table, numbered by category from top to bottom: 1 通信线路工程, 2
        /// 通信设备安装工程, 3 邮政设备安装工程, 4 通信管道工程, 5 专用房屋建筑及其他专项, 6 空调设备安装工程, 7 自由归类的通信工程.
        /// </summary>
        private CfgFloatEdit floatBox1_2;
        private CfgFloatEdit floatBox6_2;
        private CfgFloatEdit floatBox4_2;
        private CfgFloatEdit floatBox5_2;
        private CfgFloatEdit floatBox3_2;
        private CfgFloatEdit floatBox2_2;
        private CfgFloatEdit floatBox7_2;
        private System.Windows.Forms.TextBox textBox1;
        private CfgFloatEdit floatBox5_1;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private CfgFloatEdit floatBox7_1;
        private CfgFloatEdit floatBox6_1;
        private System.Windows.Forms.TextBox textBox16;
        private CfgFloatEdit floatBox3_1;
        private CfgFloatEdit floatBox4_1;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.TextBox textBox14;
        private CfgFloatEdit floatBox2_1;
        private CfgFloatEdit floatBox1_1;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox3;
        private CfgFloatEdit cfgFloatEdit1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox textBox10;
        private CfgFloatEdit cfgFloatEdit4;
        private CfgFloatEdit cfgFloatEdit6;
        private CfgFloatEdit cfgFloatEdit7;
        private System.Windows.Forms.TextBox textBox11;
        private CfgFloatEdit cfgFloatEdit9;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox15;
        private CfgFloatEdit cfgFloatEdit10;
        private System.Windows.Forms.TextBox textBox17;
        private CfgFloatEdit cfgFloatEdit12;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox textBox20;
        /// <summary>
        /// Rate boxes of the second table. The middle digit follows the same category order as
        /// floatBoxN_2, not the order of these declarations, so floatBox2_4_2 holds 通信管道工程.
        /// </summary>
        private CfgFloatEdit floatBox2_7_2;
        private CfgFloatEdit floatBox2_2_2;
        private CfgFloatEdit floatBox2_1_2;
        private CfgFloatEdit floatBox2_6_2;
        private CfgFloatEdit floatBox2_4_2;
        private CfgFloatEdit floatBox2_5_2;
        private CfgFloatEdit floatBox2_3_2;
        /// <summary>
        /// Each table is filled by its own adapter and must be saved through that same adapter,
        /// because the update is derived from that adapter's select command.
        /// </summary>
        private DataTable contractTable1;
        private DataTable contractTable2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kept as fields so SaveItemData can reuse each select command, with its IDs already in
        /// the text, to build the update.
        /// </summary>
        private OleDbDataAdapter oleDbDataAdapter1 = null;
        private OleDbDataAdapter oleDbDataAdapter2 = null;

        /// <summary>
        /// Runs in this order: create the controls, load the help text, fill both tables, copy
        /// rates into the boxes, then attach the change handlers.
        /// </summary>
        public JBudgetFeeCtrl_15()
        {
            // Must come first, because GetDataFromDB writes into boxes that are created here.
            InitializeComponent();
            // The help text is an embedded RTF resource. The name must match the assembly's
            // default namespace plus the resource path, or GetManifestResourceStream returns null.
            backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.施工项目承包费.rtf"), RichTextBoxStreamType.RichText);

            // Only the data loading is inside this try. An exception from the LoadFile call above
            // leaves the constructor uncaught.
            try
            {
                // Both tables share one column set, so one template serves both. {0} is the
                // fee-table ID and {1} the fee-bank ID, each resolved through FeeBankInfo.
                string cmdText = "Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 where 表名ID={0} and 费率库ID={1}";

                // The IDs are inserted as text, not as parameters. For example, if FeeTableID
                // returned 5 and feeBankID were 2, the filter would read 表名ID=5 and 费率库ID=2.
                string cmdSql = string.Format(cmdText, FeeBankInfo.FeeTableID("施工项目承包费费率表（包工包料方式）"), FeeBankInfo.feeBankID);
                oleDbDataAdapter1 = Tool.GetRationDataAdapter(cmdSql);
                // Fill creates the columns from the select list. That includes ID, which the
                // command builder needs in order to locate each row when it updates.
                contractTable1 = new DataTable();
                oleDbDataAdapter1.Fill(contractTable1);

                // The same template is reused with the second table's ID. cmdSql is overwritten,
                // but adapter 1 has already been built from the first string.
                cmdSql = string.Format(cmdText, FeeBankInfo.FeeTableID("施工项目承包费费率表（包工不包料方式）"), FeeBankInfo.feeBankID);
                oleDbDataAdapter2 = Tool.GetRationDataAdapter(cmdSql);
                contractTable2 = new DataTable();
                oleDbDataAdapter2.Fill(contractTable2);

                // Both tables must be filled by this point, because the method walks both of them.
                GetDataFromDB();
            }
            catch (Exception exce)
            {
                // A failure here shows the message and returns before the handlers are attached.
                // The panel is still created, but it never counts as changed, so neither save nor
                // cancel works on tables that are missing or partly loaded.
                MessageBox.Show(exce.Message);
                // Returning here skips the handler attachment below, so the panel's flag can never
                // become true.
                return;
            }

            // Handlers are attached only after the first load, so SetDefaultValue during
            // construction does not mark the panel as changed.
            floatBox1_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox3_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox4_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox5_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox6_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox7_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            // These seven handlers watch the second table's rate boxes. They share one handler
            // with the first seven, so the flag does not record which box changed.
            floatBox2_1_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_2_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_3_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_4_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_5_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_6_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
            floatBox2_7_2.TextChanged += new EventHandler(FeeCtrl_FloatTextChanged);
        }

        /// <summary>
        /// Starts false. It is set by any rate box edit, and cleared by CancelChanges and by a save
        /// that commits.
        /// </summary>
        bool bFloatEditChanged = false;

        /// <summary>
        /// Copies rates from the in-memory rows into the boxes, in one pass over each table.
        /// Nothing is read from the database here, so the constructor and CancelChanges both rely
        /// on the tables being filled already.
        /// </summary>
        private void GetDataFromDB()
        {
            // For example, a row whose 基数 is 通信管道工程 and whose 费率值 is 1.5 sets floatBox4_2 to 1.5.
            // A DBNull in 基数 equals none of the texts, so that row is skipped.
            foreach (DataRow dr in contractTable1.Rows)
            {
                // Rows are matched by exact text in 基数, and rows with any other value are ignored.
                // If two rows share a category, the later one wins when loading, and both get the
                // same value when saving.
                if (dr["基数"].Equals("通信线路工程"))
                {
                    // The cast throws if 费率值 is DBNull or not stored as a double. In the
                    // constructor this ends in the catch below, and the boxes after the failing
                    // row stay unfilled.
                    floatBox1_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("通信设备安装工程"))
                {
                    floatBox2_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("邮政设备安装工程"))
                {
                    floatBox3_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("通信管道工程"))
                {
                    floatBox4_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("专用房屋建筑及其他专项"))
                {
                    floatBox5_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("空调设备安装工程"))
                {
                    floatBox6_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("自由归类的通信工程"))
                {
                    floatBox7_2.SetDefaultValue((double)dr["费率值"]);
                }
            }
            // The same seven texts map the second table's rows onto the floatBox2_N_2 boxes.
            foreach (DataRow dr in contractTable2.Rows)
            {
                if (dr["基数"].Equals("通信线路工程"))
                {
                    floatBox2_1_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("通信设备安装工程"))
                {
                    floatBox2_2_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("邮政设备安装工程"))
                {
                    floatBox2_3_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("通信管道工程"))
                {
                    floatBox2_4_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("专用房屋建筑及其他专项"))
                {
                    floatBox2_5_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("空调设备安装工程"))
                {
                    floatBox2_6_2.SetDefaultValue((double)dr["费率值"]);
                }
                else if (dr["基数"].Equals("自由归类的通信工程"))
                {
                    floatBox2_7_2.SetDefaultValue((double)dr["费率值"]);
                }
            }
        }

        /// <summary>
        /// All fourteen rate boxes share this handler, and sender is not used.
        /// </summary>
        private void FeeCtrl_FloatTextChanged(object sender, EventArgs e)
        {
            // Any text change counts, including typing the original value back.
            bFloatEditChanged = true;
        }

        /// <summary>
        /// The answer comes only from the flag; the boxes are not compared with the table rows.
        /// </summary>
        public override bool HaveChanged()
        {
            return bFloatEditChanged;
        }

        public override void CancelChanges()
        {
            // Reloads from the in-memory tables, not from the database. After a successful save
            // those tables hold the saved values, so cancel returns to the last save.
            GetDataFromDB();
            // The flag is cleared after the reload, because the reload can raise TextChanged and
            // set it again.
            bFloatEditChanged = false;
        }

        /// <summary>
        /// Works in three steps: copy the fourteen box values into the matching rows, push both
        /// tables inside one transaction, then mark the rows unchanged and commit.
        /// </summary>
        public override void SaveItemData()
        {
            // This writes back into the same rows the boxes were loaded from, matched by the same
            // category texts as GetDataFromDB.
            foreach (DataRow dr in contractTable1.Rows)
            {
                if (dr["基数"].Equals("通信线路工程"))
                {
                    // The value from GetInputValue goes straight into 费率值. The RowState changes to
                    // Modified, and that is what Update sends.
                    dr["费率值"] = floatBox1_2.GetInputValue();
                }
                else if (dr["基数"].Equals("通信设备安装工程"))
                {
                    dr["费率值"] = floatBox2_2.GetInputValue();
                }
                else if (dr["基数"].Equals("邮政设备安装工程"))
                {
                    dr["费率值"] = floatBox3_2.GetInputValue();
                }
                else if (dr["基数"].Equals("通信管道工程"))
                {
                    dr["费率值"] = floatBox4_2.GetInputValue();
                }
                else if (dr["基数"].Equals("专用房屋建筑及其他专项"))
                {
                    dr["费率值"] = floatBox5_2.GetInputValue();
                }
                else if (dr["基数"].Equals("空调设备安装工程"))
                {
                    dr["费率值"] = floatBox6_2.GetInputValue();
                }
                else if (dr["基数"].Equals("自由归类的通信工程"))
                {
                    dr["费率值"] = floatBox7_2.GetInputValue();
                }
            }

            // Uses the same category mapping as the first loop, applied to the floatBox2_N_2
            // boxes.
            foreach (DataRow dr in contractTable2.Rows)
            {
                if (dr["基数"].Equals("通信线路工程"))
                {
                    dr["费率值"] = floatBox2_1_2.GetInputValue();
                }
                else if (dr["基数"].Equals("通信设备安装工程"))
                {
                    dr["费率值"] = floatBox2_2_2.GetInputValue();
                }
                else if (dr["基数"].Equals("邮政设备安装工程"))
                {
                    dr["费率值"] = floatBox2_3_2.GetInputValue();
                }
                else if (dr["基数"].Equals("通信管道工程"))
                {
                    dr["费率值"] = floatBox2_4_2.GetInputValue();
                }
                else if (dr["基数"].Equals("专用房屋建筑及其他专项"))
                {
                    dr["费率值"] = floatBox2_5_2.GetInputValue();
                }
                else if (dr["基数"].Equals("空调设备安装工程"))
                {
                    dr["费率值"] = floatBox2_6_2.GetInputValue();
                }
                else if (dr["基数"].Equals("自由归类的通信工程"))
                {
                    dr["费率值"] = floatBox2_7_2.GetInputValue();
                }
            }

            {
                // One transaction covers both adapters' updates.
                OleDbTransaction ta = null;
                try
                {
                    // The edits are already in the DataTables at this point. If the save fails,
                    // they stay in memory and are not rolled back there.
                    Tool.OpenRationConnection();
                    ta = Tool.ConnectionRation.BeginTransaction();
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
                    // OleDbCommandBuilder builds the UPDATE from SelectCommand and takes its
                    // connection and transaction from it. Setting the transaction here puts the
                    // generated update inside ta; without it the update would run outside the
                    // transaction or be refused by the provider.
                    oleDbDataAdapter1.SelectCommand.Transaction = ta;
                    oleDbDataAdapter1.Update(contractTable1);

                    OleDbCommandBuilder cb2 = new OleDbCommandBuilder(oleDbDataAdapter2);
                    // The second table goes through the same transaction, so both tables commit or
                    // roll back together.
                    oleDbDataAdapter2.SelectCommand.Transaction = ta;
                    oleDbDataAdapter2.Update(contractTable2);

                    // Marks the rows unchanged, so a later save sends only edits made after this
                    // one.
                    contractTable1.AcceptChanges();
                    contractTable2.AcceptChanges();

                    // The flag is cleared only after the commit, so a failure at any earlier step
                    // leaves the panel counted as changed.
                    ta.Commit();
                    bFloatEditChanged = false;
                }
                catch (Exception exce)
                {
                    // ta is still null when opening the connection or BeginTransaction throws, and
                    // then there is nothing to roll back.
                    if (ta != null)
                    {
                        ta.Rollback();
                    }
                    // The failure is reported without rethrowing. The changed flag stays set, so
                    // the edits still count as unsaved.
                    CommonForm.ShowExceptionInfoForm(220,
                        "保存费率库施工承包费失败", exce.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two blocks. Each block has a header row of 名称, 计费基础 and 费率（％）, then seven
        /// category rows of a read-only name label, a disabled 建安工程 box and an editable rate box.
        /// The first block runs from y 143 to 275 and the second from y 305 to 437, with rows about
        /// 16 pixels apart. Adding a category takes a label and a rate box at the same height, plus
        /// matching branches in GetDataFromDB and SaveItemData.
        /// </summary>
        private void InitializeComponent()
        {
            textBox7 = new System.Windows.Forms.TextBox();
            floatBox1_2 = new CfgFloatEdit();
            floatBox6_2 = new CfgFloatEdit();
            floatBox4_2 = new CfgFloatEdit();
            floatBox5_2 = new CfgFloatEdit();
            floatBox3_2 = new CfgFloatEdit();
            floatBox2_2 = new CfgFloatEdit();
            floatBox7_2 = new CfgFloatEdit();
            textBox1 = new System.Windows.Forms.TextBox();
            floatBox5_1 = new CfgFloatEdit();
            textBox5 = new System.Windows.Forms.TextBox();
            textBox6 = new System.Windows.Forms.TextBox();
            floatBox7_1 = new CfgFloatEdit();
            floatBox6_1 = new CfgFloatEdit();
            textBox16 = new System.Windows.Forms.TextBox();
            floatBox3_1 = new CfgFloatEdit();
            floatBox4_1 = new CfgFloatEdit();
            textBox19 = new System.Windows.Forms.TextBox();
            textBox14 = new System.Windows.Forms.TextBox();
            floatBox2_1 = new CfgFloatEdit();
            floatBox1_1 = new CfgFloatEdit();
            textBox9 = new System.Windows.Forms.TextBox();
            textBox4 = new System.Windows.Forms.TextBox();
            textBox3 = new System.Windows.Forms.TextBox();
            cfgFloatEdit1 = new CfgFloatEdit();
            floatBox2_7_2 = new CfgFloatEdit();
            textBox2 = new System.Windows.Forms.TextBox();
            textBox8 = new System.Windows.Forms.TextBox();
            floatBox2_2_2 = new CfgFloatEdit();
            textBox10 = new System.Windows.Forms.TextBox();
            cfgFloatEdit4 = new CfgFloatEdit();
            floatBox2_1_2 = new CfgFloatEdit();
            cfgFloatEdit6 = new CfgFloatEdit();
            cfgFloatEdit7 = new CfgFloatEdit();
            textBox11 = new System.Windows.Forms.TextBox();
            floatBox2_6_2 = new CfgFloatEdit();
            cfgFloatEdit9 = new CfgFloatEdit();
            textBox12 = new System.Windows.Forms.TextBox();
            textBox13 = new System.Windows.Forms.TextBox();
            textBox15 = new System.Windows.Forms.TextBox();
            cfgFloatEdit10 = new CfgFloatEdit();
            floatBox2_4_2 = new CfgFloatEdit();
            textBox17 = new System.Windows.Forms.TextBox();
            cfgFloatEdit12 = new CfgFloatEdit();
            floatBox2_5_2 = new CfgFloatEdit();
            textBox18 = new System.Windows.Forms.TextBox();
            textBox20 = new System.Windows.Forms.TextBox();
            floatBox2_3_2 = new CfgFloatEdit();
            SuspendLayout();

            textBox7.AutoSize = false;
            textBox7.BorderStyle = BorderStyle.FixedSingle;
            textBox7.Location = new Point(394, 143);
            textBox7.Multiline = true;
            textBox7.Name = "textBox7";
            textBox7.ReadOnly = true;
            textBox7.Size = new Size(102, 17);
            textBox7.TabIndex = 87;
            textBox7.Text = "费率（％）";
            textBox7.TextAlign = HorizontalAlignment.Center;

            floatBox1_2.AcceptsReturn = true;
            floatBox1_2.AutoSize = false;
            floatBox1_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox1_2.Location = new Point(394, 159);
            floatBox1_2.Name = "floatBox1_2";
            floatBox1_2.Size = new Size(102, 17);
            floatBox1_2.TabIndex = 105;
            floatBox1_2.Text = "";

            floatBox6_2.AcceptsReturn = true;
            floatBox6_2.AutoSize = false;
            floatBox6_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox6_2.Location = new Point(394, 241);
            floatBox6_2.Name = "floatBox6_2";
            floatBox6_2.Size = new Size(102, 17);
            floatBox6_2.TabIndex = 97;
            floatBox6_2.Text = "";

            floatBox4_2.AcceptsReturn = true;
            floatBox4_2.AutoSize = false;
            floatBox4_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox4_2.Location = new Point(394, 208);
            floatBox4_2.Name = "floatBox4_2";
            floatBox4_2.Size = new Size(102, 18);
            floatBox4_2.TabIndex = 94;
            floatBox4_2.Text = "";

            floatBox5_2.AcceptsReturn = true;
            floatBox5_2.AutoSize = false;
            floatBox5_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox5_2.Location = new Point(394, 225);
            floatBox5_2.Name = "floatBox5_2";
            floatBox5_2.Size = new Size(102, 17);
            floatBox5_2.TabIndex = 106;
            floatBox5_2.Text = "";

            floatBox3_2.AcceptsReturn = true;
            floatBox3_2.AutoSize = false;
            floatBox3_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox3_2.Location = new Point(394, 191);
            floatBox3_2.Name = "floatBox3_2";
            floatBox3_2.Size = new Size(102, 18);
            floatBox3_2.TabIndex = 100;
            floatBox3_2.Text = "";

            floatBox2_2.AcceptsReturn = true;
            floatBox2_2.AutoSize = false;
            floatBox2_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_2.Location = new Point(394, 175);
            floatBox2_2.Name = "floatBox2_2";
            floatBox2_2.Size = new Size(102, 18);
            floatBox2_2.TabIndex = 98;
            floatBox2_2.Text = "";

            floatBox7_2.AcceptsReturn = true;
            floatBox7_2.AutoSize = false;
            floatBox7_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox7_2.Location = new Point(394, 257);
            floatBox7_2.Name = "floatBox7_2";
            floatBox7_2.Size = new Size(102, 18);
            floatBox7_2.TabIndex = 102;
            floatBox7_2.Text = "";

            textBox1.AutoSize = false;
            textBox1.BorderStyle = BorderStyle.FixedSingle;
            textBox1.Location = new Point(101, 257);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new Size(145, 18);
            textBox1.TabIndex = 93;
            textBox1.Text = "自由归类的通信工程";
            textBox1.TextAlign = HorizontalAlignment.Center;

            floatBox5_1.AcceptsReturn = true;
            floatBox5_1.AutoSize = false;
            floatBox5_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox5_1.Enabled = false;
            floatBox5_1.Location = new Point(245, 225);
            floatBox5_1.Name = "floatBox5_1";
            floatBox5_1.Size = new Size(150, 17);
            floatBox5_1.TabIndex = 104;
            floatBox5_1.Text = "建安工程";

            textBox5.AutoSize = false;
            textBox5.BorderStyle = BorderStyle.FixedSingle;
            textBox5.Location = new Point(101, 241);
            textBox5.Multiline = true;
            textBox5.Name = "textBox5";
            textBox5.ReadOnly = true;
            textBox5.Size = new Size(145, 18);
            textBox5.TabIndex = 84;
            textBox5.Text = "空调设备安装工程";
            textBox5.TextAlign = HorizontalAlignment.Center;

            textBox6.AutoSize = false;
            textBox6.BorderStyle = BorderStyle.FixedSingle;
            textBox6.Location = new Point(101, 225);
            textBox6.Multiline = true;
            textBox6.Name = "textBox6";
            textBox6.ReadOnly = true;
            textBox6.Size = new Size(145, 18);
            textBox6.TabIndex = 90;
            textBox6.Text = "专用房屋建筑及其他专项";
            textBox6.TextAlign = HorizontalAlignment.Center;

            floatBox7_1.AcceptsReturn = true;
            floatBox7_1.AutoSize = false;
            floatBox7_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox7_1.Enabled = false;
            floatBox7_1.Location = new Point(245, 257);
            floatBox7_1.Name = "floatBox7_1";
            floatBox7_1.Size = new Size(150, 18);
            floatBox7_1.TabIndex = 101;
            floatBox7_1.Text = "建安工程";

            floatBox6_1.AcceptsReturn = true;
            floatBox6_1.AutoSize = false;
            floatBox6_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox6_1.Enabled = false;
            floatBox6_1.Location = new Point(245, 240);
            floatBox6_1.Name = "floatBox6_1";
            floatBox6_1.Size = new Size(150, 18);
            floatBox6_1.TabIndex = 96;
            floatBox6_1.Text = "建安工程";

            textBox16.AutoSize = false;
            textBox16.BorderStyle = BorderStyle.FixedSingle;
            textBox16.Location = new Point(101, 191);
            textBox16.Multiline = true;
            textBox16.Name = "textBox16";
            textBox16.ReadOnly = true;
            textBox16.Size = new Size(145, 18);
            textBox16.TabIndex = 92;
            textBox16.Text = "邮政设备安装工程";
            textBox16.TextAlign = HorizontalAlignment.Center;

            floatBox3_1.AcceptsReturn = true;
            floatBox3_1.AutoSize = false;
            floatBox3_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox3_1.Enabled = false;
            floatBox3_1.Location = new Point(245, 191);
            floatBox3_1.Name = "floatBox3_1";
            floatBox3_1.Size = new Size(150, 18);
            floatBox3_1.TabIndex = 103;
            floatBox3_1.Text = "建安工程";

            floatBox4_1.AcceptsReturn = true;
            floatBox4_1.AutoSize = false;
            floatBox4_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox4_1.Enabled = false;
            floatBox4_1.Location = new Point(245, 208);
            floatBox4_1.Name = "floatBox4_1";
            floatBox4_1.Size = new Size(150, 18);
            floatBox4_1.TabIndex = 95;
            floatBox4_1.Text = "建安工程";

            textBox19.AutoSize = false;
            textBox19.BorderStyle = BorderStyle.FixedSingle;
            textBox19.Location = new Point(101, 208);
            textBox19.Multiline = true;
            textBox19.Name = "textBox19";
            textBox19.ReadOnly = true;
            textBox19.Size = new Size(145, 18);
            textBox19.TabIndex = 86;
            textBox19.Text = "通信管道工程";
            textBox19.TextAlign = HorizontalAlignment.Center;

            textBox14.AutoSize = false;
            textBox14.BorderStyle = BorderStyle.FixedSingle;
            textBox14.Location = new Point(101, 175);
            textBox14.Multiline = true;
            textBox14.Name = "textBox14";
            textBox14.ReadOnly = true;
            textBox14.Size = new Size(145, 18);
            textBox14.TabIndex = 85;
            textBox14.Text = "通信设备安装工程";
            textBox14.TextAlign = HorizontalAlignment.Center;

            floatBox2_1.AcceptsReturn = true;
            floatBox2_1.AutoSize = false;
            floatBox2_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_1.Enabled = false;
            floatBox2_1.Location = new Point(245, 175);
            floatBox2_1.Name = "floatBox2_1";
            floatBox2_1.Size = new Size(150, 18);
            floatBox2_1.TabIndex = 99;
            floatBox2_1.Text = "建安工程";

            floatBox1_1.AcceptsReturn = true;
            floatBox1_1.AutoSize = false;
            floatBox1_1.BorderStyle = BorderStyle.FixedSingle;
            floatBox1_1.Enabled = false;
            floatBox1_1.Location = new Point(245, 159);
            floatBox1_1.Name = "floatBox1_1";
            floatBox1_1.Size = new Size(150, 18);
            floatBox1_1.TabIndex = 107;
            floatBox1_1.Text = "建安工程";

            textBox9.AutoSize = false;
            textBox9.BorderStyle = BorderStyle.FixedSingle;
            textBox9.Location = new Point(101, 159);
            textBox9.Multiline = true;
            textBox9.Name = "textBox9";
            textBox9.ReadOnly = true;
            textBox9.Size = new Size(145, 18);
            textBox9.TabIndex = 91;
            textBox9.Text = "通信线路工程";
            textBox9.TextAlign = HorizontalAlignment.Center;

            textBox4.AutoSize = false;
            textBox4.BorderStyle = BorderStyle.FixedSingle;
            textBox4.Location = new Point(245, 143);
            textBox4.Multiline = true;
            textBox4.Name = "textBox4";
            textBox4.ReadOnly = true;
            textBox4.Size = new Size(150, 17);
            textBox4.TabIndex = 88;
            textBox4.Text = "计费基础";
            textBox4.TextAlign = HorizontalAlignment.Center;

            textBox3.AutoSize = false;
            textBox3.BorderStyle = BorderStyle.FixedSingle;
            textBox3.Location = new Point(101, 143);
            textBox3.Multiline = true;
            textBox3.Name = "textBox3";
            textBox3.ReadOnly = true;
            textBox3.Size = new Size(145, 17);
            textBox3.TabIndex = 89;
            textBox3.Text = "名称";
            textBox3.TextAlign = HorizontalAlignment.Center;

            cfgFloatEdit1.AcceptsReturn = true;
            cfgFloatEdit1.AutoSize = false;
            cfgFloatEdit1.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit1.Enabled = false;
            cfgFloatEdit1.Location = new Point(246, 321);
            cfgFloatEdit1.Name = "cfgFloatEdit1";
            cfgFloatEdit1.Size = new Size(150, 18);
            cfgFloatEdit1.TabIndex = 107;
            cfgFloatEdit1.Text = "建安工程";

            floatBox2_7_2.AcceptsReturn = true;
            floatBox2_7_2.AutoSize = false;
            floatBox2_7_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_7_2.Location = new Point(395, 419);
            floatBox2_7_2.Name = "floatBox2_7_2";
            floatBox2_7_2.Size = new Size(102, 18);
            floatBox2_7_2.TabIndex = 102;
            floatBox2_7_2.Text = "";

            textBox2.AutoSize = false;
            textBox2.BorderStyle = BorderStyle.FixedSingle;
            textBox2.Location = new Point(102, 337);
            textBox2.Multiline = true;
            textBox2.Name = "textBox2";
            textBox2.ReadOnly = true;
            textBox2.Size = new Size(145, 18);
            textBox2.TabIndex = 85;
            textBox2.Text = "通信设备安装工程";
            textBox2.TextAlign = HorizontalAlignment.Center;

            textBox8.AutoSize = false;
            textBox8.BorderStyle = BorderStyle.FixedSingle;
            textBox8.Location = new Point(102, 387);
            textBox8.Multiline = true;
            textBox8.Name = "textBox8";
            textBox8.ReadOnly = true;
            textBox8.Size = new Size(145, 18);
            textBox8.TabIndex = 90;
            textBox8.Text = "专用房屋建筑及其他专项";
            textBox8.TextAlign = HorizontalAlignment.Center;

            floatBox2_2_2.AcceptsReturn = true;
            floatBox2_2_2.AutoSize = false;
            floatBox2_2_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_2_2.Location = new Point(395, 338);
            floatBox2_2_2.Name = "floatBox2_2_2";
            floatBox2_2_2.Size = new Size(102, 17);
            floatBox2_2_2.TabIndex = 98;
            floatBox2_2_2.Text = "";

            textBox10.AutoSize = false;
            textBox10.BorderStyle = BorderStyle.FixedSingle;
            textBox10.Location = new Point(102, 353);
            textBox10.Multiline = true;
            textBox10.Name = "textBox10";
            textBox10.ReadOnly = true;
            textBox10.Size = new Size(145, 18);
            textBox10.TabIndex = 92;
            textBox10.Text = "邮政设备安装工程";
            textBox10.TextAlign = HorizontalAlignment.Center;

            cfgFloatEdit4.AcceptsReturn = true;
            cfgFloatEdit4.AutoSize = false;
            cfgFloatEdit4.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit4.Enabled = false;
            cfgFloatEdit4.Location = new Point(246, 387);
            cfgFloatEdit4.Name = "cfgFloatEdit4";
            cfgFloatEdit4.Size = new Size(150, 17);
            cfgFloatEdit4.TabIndex = 104;
            cfgFloatEdit4.Text = "建安工程";

            floatBox2_1_2.AcceptsReturn = true;
            floatBox2_1_2.AutoSize = false;
            floatBox2_1_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_1_2.Location = new Point(395, 321);
            floatBox2_1_2.Name = "floatBox2_1_2";
            floatBox2_1_2.Size = new Size(102, 18);
            floatBox2_1_2.TabIndex = 105;
            floatBox2_1_2.Text = "";

            cfgFloatEdit6.AcceptsReturn = true;
            cfgFloatEdit6.AutoSize = false;
            cfgFloatEdit6.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit6.Enabled = false;
            cfgFloatEdit6.Location = new Point(246, 337);
            cfgFloatEdit6.Name = "cfgFloatEdit6";
            cfgFloatEdit6.Size = new Size(150, 18);
            cfgFloatEdit6.TabIndex = 99;
            cfgFloatEdit6.Text = "建安工程";

            cfgFloatEdit7.AcceptsReturn = true;
            cfgFloatEdit7.AutoSize = false;
            cfgFloatEdit7.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit7.Enabled = false;
            cfgFloatEdit7.Location = new Point(246, 353);
            cfgFloatEdit7.Name = "cfgFloatEdit7";
            cfgFloatEdit7.Size = new Size(150, 18);
            cfgFloatEdit7.TabIndex = 103;
            cfgFloatEdit7.Text = "建安工程";

            textBox11.AutoSize = false;
            textBox11.BorderStyle = BorderStyle.FixedSingle;
            textBox11.Location = new Point(102, 403);
            textBox11.Multiline = true;
            textBox11.Name = "textBox11";
            textBox11.ReadOnly = true;
            textBox11.Size = new Size(145, 18);
            textBox11.TabIndex = 84;
            textBox11.Text = "空调设备安装工程";
            textBox11.TextAlign = HorizontalAlignment.Center;

            floatBox2_6_2.AcceptsReturn = true;
            floatBox2_6_2.AutoSize = false;
            floatBox2_6_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_6_2.Location = new Point(395, 403);
            floatBox2_6_2.Name = "floatBox2_6_2";
            floatBox2_6_2.Size = new Size(102, 17);
            floatBox2_6_2.TabIndex = 97;
            floatBox2_6_2.Text = "";

            cfgFloatEdit9.AcceptsReturn = true;
            cfgFloatEdit9.AutoSize = false;
            cfgFloatEdit9.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit9.Enabled = false;
            cfgFloatEdit9.Location = new Point(246, 419);
            cfgFloatEdit9.Name = "cfgFloatEdit9";
            cfgFloatEdit9.Size = new Size(150, 18);
            cfgFloatEdit9.TabIndex = 101;
            cfgFloatEdit9.Text = "建安工程";

            textBox12.AutoSize = false;
            textBox12.BorderStyle = BorderStyle.FixedSingle;
            textBox12.Location = new Point(102, 419);
            textBox12.Multiline = true;
            textBox12.Name = "textBox12";
            textBox12.ReadOnly = true;
            textBox12.Size = new Size(145, 18);
            textBox12.TabIndex = 93;
            textBox12.Text = "自由归类的通信工程";
            textBox12.TextAlign = HorizontalAlignment.Center;

            textBox13.AutoSize = false;
            textBox13.BorderStyle = BorderStyle.FixedSingle;
            textBox13.Location = new Point(395, 305);
            textBox13.Multiline = true;
            textBox13.Name = "textBox13";
            textBox13.ReadOnly = true;
            textBox13.Size = new Size(102, 17);
            textBox13.TabIndex = 87;
            textBox13.Text = "费率（％）";
            textBox13.TextAlign = HorizontalAlignment.Center;

            textBox15.AutoSize = false;
            textBox15.BorderStyle = BorderStyle.FixedSingle;
            textBox15.Location = new Point(246, 305);
            textBox15.Multiline = true;
            textBox15.Name = "textBox15";
            textBox15.ReadOnly = true;
            textBox15.Size = new Size(150, 17);
            textBox15.TabIndex = 88;
            textBox15.Text = "计费基础";
            textBox15.TextAlign = HorizontalAlignment.Center;

            cfgFloatEdit10.AcceptsReturn = true;
            cfgFloatEdit10.AutoSize = false;
            cfgFloatEdit10.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit10.Enabled = false;
            cfgFloatEdit10.Location = new Point(246, 370);
            cfgFloatEdit10.Name = "cfgFloatEdit10";
            cfgFloatEdit10.Size = new Size(150, 18);
            cfgFloatEdit10.TabIndex = 95;
            cfgFloatEdit10.Text = "建安工程";

            floatBox2_4_2.AcceptsReturn = true;
            floatBox2_4_2.AutoSize = false;
            floatBox2_4_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_4_2.Location = new Point(395, 370);
            floatBox2_4_2.Name = "floatBox2_4_2";
            floatBox2_4_2.Size = new Size(102, 18);
            floatBox2_4_2.TabIndex = 94;
            floatBox2_4_2.Text = "";

            textBox17.AutoSize = false;
            textBox17.BorderStyle = BorderStyle.FixedSingle;
            textBox17.Location = new Point(102, 305);
            textBox17.Multiline = true;
            textBox17.Name = "textBox17";
            textBox17.ReadOnly = true;
            textBox17.Size = new Size(145, 17);
            textBox17.TabIndex = 89;
            textBox17.Text = "名称";
            textBox17.TextAlign = HorizontalAlignment.Center;

            cfgFloatEdit12.AcceptsReturn = true;
            cfgFloatEdit12.AutoSize = false;
            cfgFloatEdit12.BorderStyle = BorderStyle.FixedSingle;
            cfgFloatEdit12.Enabled = false;
            cfgFloatEdit12.Location = new Point(246, 402);
            cfgFloatEdit12.Name = "cfgFloatEdit12";
            cfgFloatEdit12.Size = new Size(150, 18);
            cfgFloatEdit12.TabIndex = 96;
            cfgFloatEdit12.Text = "建安工程";

            floatBox2_5_2.AcceptsReturn = true;
            floatBox2_5_2.AutoSize = false;
            floatBox2_5_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_5_2.Location = new Point(395, 387);
            floatBox2_5_2.Name = "floatBox2_5_2";
            floatBox2_5_2.Size = new Size(102, 17);
            floatBox2_5_2.TabIndex = 106;
            floatBox2_5_2.Text = "";

            textBox18.AutoSize = false;
            textBox18.BorderStyle = BorderStyle.FixedSingle;
            textBox18.Location = new Point(102, 321);
            textBox18.Multiline = true;
            textBox18.Name = "textBox18";
            textBox18.ReadOnly = true;
            textBox18.Size = new Size(145, 18);
            textBox18.TabIndex = 91;
            textBox18.Text = "通信线路工程";
            textBox18.TextAlign = HorizontalAlignment.Center;

            textBox20.AutoSize = false;
            textBox20.BorderStyle = BorderStyle.FixedSingle;
            textBox20.Location = new Point(102, 370);
            textBox20.Multiline = true;
            textBox20.Name = "textBox20";
            textBox20.ReadOnly = true;
            textBox20.Size = new Size(145, 18);
            textBox20.TabIndex = 86;
            textBox20.Text = "通信管道工程";
            textBox20.TextAlign = HorizontalAlignment.Center;

            floatBox2_3_2.AcceptsReturn = true;
            floatBox2_3_2.AutoSize = false;
            floatBox2_3_2.BorderStyle = BorderStyle.FixedSingle;
            floatBox2_3_2.Location = new Point(395, 353);
            floatBox2_3_2.Name = "floatBox2_3_2";
            floatBox2_3_2.Size = new Size(102, 18);
            floatBox2_3_2.TabIndex = 100;
            floatBox2_3_2.Text = "";

            Controls.AddRange(new Control[] {
                cfgFloatEdit1,
                floatBox2_7_2,
                textBox2,
                textBox8,
                floatBox2_2_2,
                textBox10,
                cfgFloatEdit4,
                floatBox2_1_2,
                cfgFloatEdit6,
                cfgFloatEdit7,
                textBox11,
                floatBox2_6_2,
                cfgFloatEdit9,
                textBox12,
                textBox13,
                textBox15,
                cfgFloatEdit10,
                floatBox2_4_2,
                textBox17,
                cfgFloatEdit12,
                floatBox2_5_2,
                textBox18,
                textBox20,
                floatBox2_3_2,
                textBox7,
                floatBox1_2,
                floatBox6_2,
                floatBox4_2,
                floatBox5_2,
                floatBox3_2,
                floatBox2_2,
                floatBox7_2,
                textBox1,
                floatBox5_1,
                textBox5,
                textBox6,
                floatBox7_1,
                floatBox6_1,
                textBox16,
                floatBox3_1,
                floatBox4_1,
                textBox19,
                textBox14,
                floatBox2_1,
                floatBox1_1,
                textBox9,
                textBox4,
                textBox3,
                backgroundRTB});
            Name = "JBudgetFeeCtrl_15";
            ResumeLayout(false);
        }

    }
}
