/*
 * Shows a table of fourteen editable coefficients over an RTF background loaded from an embedded
 * resource, and moves each value between its box and storage. The constructor builds the controls,
 * binds each CfgFloatEdit to a key, reads every value, and only then hooks TextChanged; that order
 * is required. One dirty flag links the handler with the three overrides: typing sets it,
 * HaveChanged reports it, and CancelChanges and SaveItemData act on every box before clearing it.
 * The read-only TextBoxes only carry captions.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;

namespace brareria
{
	/// <summary>
	/// Settings page for the labour and machinery adjustment coefficients of abnormal work sites.
	/// Each of the fourteen CfgFloatEdit boxes is bound to one stored value; the plain TextBoxes
	/// are read-only labels.
	/// </summary>
	public class JBudgetFeeCtrl_3 : JBudgetFeeCtrl
	{
        private System.Windows.Forms.TextBox textBox_12;

		/// <summary>
		/// After the group number, the digits give row then column on the grid. For example,
		/// floatBox1_22 sits at x 123, y 125, which is row 2 under the 2000米以上 caption that
		/// textBox_12 shows at row 1, column 2.
		/// </summary>
		private CfgFloatEdit floatBox1_22;
		private CfgFloatEdit floatBox1_32;

        private System.Windows.Forms.TextBox textBox1_13;
		private CfgFloatEdit floatBox1_23;
		private CfgFloatEdit floatBox1_33;

        private System.Windows.Forms.TextBox textBox1_14;
		private CfgFloatEdit floatBox1_24;
		private CfgFloatEdit floatBox1_34;

		private CfgFloatEdit floatBox1_35;
		private CfgFloatEdit floatBox1_25;
        private TextBox textBox1_15;
        private TextBox textBox1_31;
        private TextBox textBox1_21;
        private TextBox textBox1_11;

        private CfgFloatEdit floatBox2_12;
		private CfgFloatEdit floatBox2_22;
        
        private System.Windows.Forms.TextBox textBox2_11;
        private System.Windows.Forms.TextBox textBox2_21;
        
        private TextBox textBox3_21;
        private TextBox textBox3_11;

        private CfgFloatEdit floatBox3_12;
		private CfgFloatEdit floatBox3_22;

		private CfgFloatEdit floatBox4_22;
		private CfgFloatEdit floatBox4_12;

        private TextBox textBox4_11;
        private TextBox textBox4_21;

        /// <summary>
        /// Dirty flag for the whole page. It starts false, FeeCtrl3_FloatTextChanged sets it, and
        /// CancelChanges and SaveItemData clear it.
        /// </summary>
        private bool bFloatEditChanged = false;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must stay first, because the binding calls below use the box fields
		/// it creates.
		/// </summary>
		public JBudgetFeeCtrl_3()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// A failure in the resource load, any binding or any read shows one message and skips
			// every later step. The control is still built, so some boxes may keep the designer
			// text "70"; it returns before the handlers are attached, so those are never saved.
			try
			{
                // backgroundRTB is not declared here, so it comes from the base class.
                // InitializeComponent adds it last, which puts it at the back of the z-order
                // behind the boxes and labels.
                backgroundRTB.LoadFile(System.Reflection.Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.非正常施工条件下人工机械调增量.rtf"),RichTextBoxStreamType.RichText);

				// Every box must be bound before GetDataFromDB reads it, since ReadData and
				// WriteData act on the key given here.
				floatBox1_22.BindFeeValue("人工机械调增量", "高原地区施工时", "人工调整系数", "2000米以上");
				floatBox1_23.BindFeeValue("人工机械调增量", "高原地区施工时", "人工调整系数", "3000米以上");
				floatBox1_24.BindFeeValue("人工机械调增量", "高原地区施工时", "人工调整系数", "4000米以上");
				// This fourth high-altitude column sits under the altitude group with a band key.
				// It is a separate value from floatBox4_12, which uses the area key.
				floatBox1_25.BindFeeValue("人工机械调增量", "高原地区施工时", "人工调整系数", "其他非正常地区");
				// Row 3 repeats row 2's four bands under 机械调整系数. The last digit pairs the boxes by
				// column, so floatBox1_33 and floatBox1_23 share the 3000米以上 band.
				floatBox1_32.BindFeeValue("人工机械调增量", "高原地区施工时", "机械调整系数", "2000米以上");
				floatBox1_33.BindFeeValue("人工机械调增量", "高原地区施工时", "机械调整系数", "3000米以上");
				floatBox1_34.BindFeeValue("人工机械调增量", "高原地区施工时", "机械调整系数", "4000米以上");
				floatBox1_35.BindFeeValue("人工机械调增量", "高原地区施工时", "机械调整系数", "其他非正常地区");
				// These three areas have no band, so the binding takes only three keys.
				floatBox2_12.BindFeeValue("人工机械调增量", "原始森林地区（室外）及沼泽地区", "人工调整系数");
				floatBox2_22.BindFeeValue("人工机械调增量", "原始森林地区（室外）及沼泽地区", "机械调整系数");
				floatBox3_12.BindFeeValue("人工机械调增量", "非固定沙漠地带，进行室外施工时", "人工调整系数");
				floatBox3_22.BindFeeValue("人工机械调增量", "非固定沙漠地带，进行室外施工时", "机械调整系数");
				floatBox4_12.BindFeeValue("人工机械调增量", "其他非正常地区", "人工调整系数");
				floatBox4_22.BindFeeValue("人工机械调增量", "其他非正常地区", "机械调整系数");

                GetDataFromDB();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message);
				return;
			}

			// Handlers are attached only after GetDataFromDB, so filling the boxes from storage
			// does not mark the page as changed.
			floatBox1_22.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_23.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_24.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_25.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_32.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_33.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_34.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox1_35.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox2_12.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox2_22.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox3_12.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox3_22.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox4_12.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);
			floatBox4_22.TextChanged		+= new EventHandler(FeeCtrl3_FloatTextChanged);

		}

        /// <summary>
        /// Loads all fourteen bound values into their boxes. Any box added to the page needs a
        /// matching line here, in CancelChanges and in SaveItemData.
        /// </summary>
        private void GetDataFromDB()
        {
			//高原地区施工时	
			floatBox1_22.ReadData();
			floatBox1_23.ReadData();
			floatBox1_24.ReadData();
			floatBox1_25.ReadData();

			floatBox1_32.ReadData();
			floatBox1_33.ReadData();
			floatBox1_34.ReadData();
			floatBox1_35.ReadData();


			//原始森林地区（室外）及沼泽地区
			floatBox2_12.ReadData();
			floatBox2_22.ReadData();

			//非固定沙漠地带，进行室外施工时
			floatBox3_12.ReadData();
			floatBox3_22.ReadData();

			//其他非正常地区
			floatBox4_12.ReadData();
			floatBox4_22.ReadData();

        }

		/// <summary>
		/// Any text change counts, including typing a value back to what it was.
		/// </summary>
		private void FeeCtrl3_FloatTextChanged(object sender, EventArgs e)
		{
			bFloatEditChanged = true;
		}

        #region /// 反映本页费率单价更改情况的控制逻辑

		/// <summary>
		/// Reports only the flag. It does not compare the boxes with the stored values.
		/// </summary>
		public override bool HaveChanged()
		{
			if(!bFloatEditChanged) return false;

			// Logs only when the page is dirty, so calls on a clean page write nothing to Trace.
			Trace.WriteLine("Li,Ming : --------------------Changes occured in JBudgetFeeCtrl_3");
			return true;
		}

		/// <summary>
		/// Asks each box to drop its edits, then clears the flag.
		/// </summary>
		public override void CancelChanges()
		{
            // 重置改变标记
            bFloatEditChanged = false;

			//高原地区施工时
			floatBox1_22.CancelChanges();
			floatBox1_23.CancelChanges();
			floatBox1_24.CancelChanges();
			floatBox1_25.CancelChanges();

			floatBox1_32.CancelChanges();
			floatBox1_33.CancelChanges();
			floatBox1_34.CancelChanges();
			floatBox1_35.CancelChanges();


			//原始森林地区（室外）及沼泽地区
			floatBox2_12.CancelChanges();
			floatBox2_22.CancelChanges();

			//非固定沙漠地带，进行室外施工时
			floatBox3_12.CancelChanges();
			floatBox3_22.CancelChanges();

			//其他非正常地区
			floatBox4_12.CancelChanges();
			floatBox4_22.CancelChanges();

            // Clears the flag again after the boxes. If a box's CancelChanges rewrites its text,
            // TextChanged fires and sets the flag during the calls above, and this line undoes
            // that.
            bFloatEditChanged = false;
        }

        #endregion

        #region /// 本页所有费率项目的更新控制逻辑

        /// <summary>
        /// Writes all fourteen values whether or not each one was edited, then clears the flag.
        /// </summary>
        public override void SaveItemData()
        {
			//高原地区施工时
			floatBox1_22.WriteData();
			// These calls run in order with no try block. If one throws, the earlier values are
			// already written, the later ones are not, and the flag stays set.
			floatBox1_23.WriteData();
			floatBox1_24.WriteData();
			floatBox1_25.WriteData();

			floatBox1_32.WriteData();
			floatBox1_33.WriteData();
			floatBox1_34.WriteData();
			floatBox1_35.WriteData();


			//原始森林地区（室外）及沼泽地区
			floatBox2_12.WriteData();
			floatBox2_22.WriteData();

			//非固定沙漠地带，进行室外施工时
			floatBox3_12.WriteData();
			floatBox3_22.WriteData();

			//其他非正常地区
			floatBox4_12.WriteData();
			floatBox4_22.WriteData();

            // 重置改变标记
            bFloatEditChanged = false;
        }

        #endregion

        #region /// 在动态生成组件时自动生成的设计器相关代码

		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only on an explicit dispose; the base class handles the
			// rest.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			// Always reached, even when disposing is false or components is null, so the base
			// cleanup runs in every case.
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox_12 = new System.Windows.Forms.TextBox();
            this.floatBox1_22 = new brareria.CfgFloatEdit();
            this.floatBox1_32 = new brareria.CfgFloatEdit();
            this.textBox1_13 = new System.Windows.Forms.TextBox();
            this.floatBox1_23 = new brareria.CfgFloatEdit();
            this.floatBox1_33 = new brareria.CfgFloatEdit();
            this.textBox1_14 = new System.Windows.Forms.TextBox();
            this.floatBox1_24 = new brareria.CfgFloatEdit();
            this.floatBox1_34 = new brareria.CfgFloatEdit();
            this.floatBox1_35 = new brareria.CfgFloatEdit();
            this.floatBox1_25 = new brareria.CfgFloatEdit();
            this.textBox1_15 = new System.Windows.Forms.TextBox();
            this.textBox1_31 = new System.Windows.Forms.TextBox();
            this.textBox1_21 = new System.Windows.Forms.TextBox();
            this.textBox1_11 = new System.Windows.Forms.TextBox();
            this.floatBox2_12 = new brareria.CfgFloatEdit();
            this.floatBox2_22 = new brareria.CfgFloatEdit();
            this.textBox2_11 = new System.Windows.Forms.TextBox();
            this.textBox2_21 = new System.Windows.Forms.TextBox();
            this.textBox3_21 = new System.Windows.Forms.TextBox();
            this.textBox3_11 = new System.Windows.Forms.TextBox();
            this.floatBox3_12 = new brareria.CfgFloatEdit();
            this.floatBox3_22 = new brareria.CfgFloatEdit();
            this.floatBox4_22 = new brareria.CfgFloatEdit();
            this.floatBox4_12 = new brareria.CfgFloatEdit();
            this.textBox4_11 = new System.Windows.Forms.TextBox();
            this.textBox4_21 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox_12
            // 
            this.textBox_12.AutoSize = false;
            this.textBox_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_12.Location = new System.Drawing.Point(123, 110);
            this.textBox_12.Name = "textBox_12";
            this.textBox_12.ReadOnly = true;
            this.textBox_12.Size = new System.Drawing.Size(100, 16);
            this.textBox_12.TabIndex = 1;
            this.textBox_12.Text = "2000米以上";
            // 
            // floatBox1_22
            // 
            this.floatBox1_22.AcceptsReturn = true;
            this.floatBox1_22.AutoSize = false;
            this.floatBox1_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_22.Location = new System.Drawing.Point(123, 125);
            this.floatBox1_22.Name = "floatBox1_22";
            this.floatBox1_22.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_22.TabIndex = 1;
            this.floatBox1_22.Text = "70";
            // 
            // floatBox1_32
            // 
            this.floatBox1_32.AcceptsReturn = true;
            this.floatBox1_32.AutoSize = false;
            this.floatBox1_32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_32.Location = new System.Drawing.Point(123, 140);
            this.floatBox1_32.Name = "floatBox1_32";
            this.floatBox1_32.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_32.TabIndex = 1;
            this.floatBox1_32.Text = "70";
            // 
            // textBox1_13
            // 
            this.textBox1_13.AutoSize = false;
            this.textBox1_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_13.Location = new System.Drawing.Point(222, 110);
            this.textBox1_13.Name = "textBox1_13";
            this.textBox1_13.ReadOnly = true;
            this.textBox1_13.Size = new System.Drawing.Size(100, 16);
            this.textBox1_13.TabIndex = 1;
            this.textBox1_13.Text = "3000米以上";
            // 
            // floatBox1_23
            // 
            this.floatBox1_23.AcceptsReturn = true;
            this.floatBox1_23.AutoSize = false;
            this.floatBox1_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_23.Location = new System.Drawing.Point(222, 125);
            this.floatBox1_23.Name = "floatBox1_23";
            this.floatBox1_23.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_23.TabIndex = 1;
            this.floatBox1_23.Text = "70";
            // 
            // floatBox1_33
            // 
            this.floatBox1_33.AcceptsReturn = true;
            this.floatBox1_33.AutoSize = false;
            this.floatBox1_33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_33.Location = new System.Drawing.Point(222, 140);
            this.floatBox1_33.Name = "floatBox1_33";
            this.floatBox1_33.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_33.TabIndex = 1;
            this.floatBox1_33.Text = "70";
            // 
            // textBox1_14
            // 
            this.textBox1_14.AutoSize = false;
            this.textBox1_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_14.Location = new System.Drawing.Point(321, 110);
            this.textBox1_14.Name = "textBox1_14";
            this.textBox1_14.ReadOnly = true;
            this.textBox1_14.Size = new System.Drawing.Size(100, 16);
            this.textBox1_14.TabIndex = 1;
            this.textBox1_14.Text = "4000米以上";
            // 
            // floatBox1_24
            // 
            this.floatBox1_24.AcceptsReturn = true;
            this.floatBox1_24.AutoSize = false;
            this.floatBox1_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_24.Location = new System.Drawing.Point(321, 125);
            this.floatBox1_24.Name = "floatBox1_24";
            this.floatBox1_24.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_24.TabIndex = 1;
            this.floatBox1_24.Text = "70";
            // 
            // floatBox1_34
            // 
            this.floatBox1_34.AcceptsReturn = true;
            this.floatBox1_34.AutoSize = false;
            this.floatBox1_34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_34.Location = new System.Drawing.Point(321, 140);
            this.floatBox1_34.Name = "floatBox1_34";
            this.floatBox1_34.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_34.TabIndex = 1;
            this.floatBox1_34.Text = "70";
            // 
            // floatBox1_35
            // 
            this.floatBox1_35.AcceptsReturn = true;
            this.floatBox1_35.AutoSize = false;
            this.floatBox1_35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_35.Location = new System.Drawing.Point(420, 140);
            this.floatBox1_35.Name = "floatBox1_35";
            this.floatBox1_35.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_35.TabIndex = 1;
            this.floatBox1_35.Text = "70";
            // 
            // floatBox1_25
            // 
            this.floatBox1_25.AcceptsReturn = true;
            this.floatBox1_25.AutoSize = false;
            this.floatBox1_25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox1_25.Location = new System.Drawing.Point(420, 125);
            this.floatBox1_25.Name = "floatBox1_25";
            this.floatBox1_25.Size = new System.Drawing.Size(100, 16);
            this.floatBox1_25.TabIndex = 1;
            this.floatBox1_25.Text = "70";
            // 
            // textBox1_15
            // 
            this.textBox1_15.AutoSize = false;
            this.textBox1_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_15.Location = new System.Drawing.Point(420, 110);
            this.textBox1_15.Name = "textBox1_15";
            this.textBox1_15.ReadOnly = true;
            this.textBox1_15.Size = new System.Drawing.Size(100, 16);
            this.textBox1_15.TabIndex = 1;
            this.textBox1_15.Text = "其他非正常地区";
            // 
            // textBox1_31
            // 
            this.textBox1_31.AutoSize = false;
            this.textBox1_31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_31.Location = new System.Drawing.Point(24, 140);
            this.textBox1_31.Name = "textBox1_31";
            this.textBox1_31.ReadOnly = true;
            this.textBox1_31.Size = new System.Drawing.Size(100, 16);
            this.textBox1_31.TabIndex = 1;
            this.textBox1_31.Text = "机械调整系数";
            // 
            // textBox1_21
            // 
            this.textBox1_21.AutoSize = false;
            this.textBox1_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_21.Location = new System.Drawing.Point(24, 125);
            this.textBox1_21.Name = "textBox1_21";
            this.textBox1_21.ReadOnly = true;
            this.textBox1_21.Size = new System.Drawing.Size(100, 16);
            this.textBox1_21.TabIndex = 1;
            this.textBox1_21.Text = "人工调整系数";
            // 
            // textBox1_11
            // 
            this.textBox1_11.AutoSize = false;
            this.textBox1_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1_11.Location = new System.Drawing.Point(24, 110);
            this.textBox1_11.Name = "textBox1_11";
            this.textBox1_11.ReadOnly = true;
            this.textBox1_11.Size = new System.Drawing.Size(100, 16);
            this.textBox1_11.TabIndex = 1;
            this.textBox1_11.Text = "海拔高度（米）";
            // 
            // floatBox2_12
            // 
            this.floatBox2_12.AcceptsReturn = true;
            this.floatBox2_12.AutoSize = false;
            this.floatBox2_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox2_12.Location = new System.Drawing.Point(123, 206);
            this.floatBox2_12.Name = "floatBox2_12";
            this.floatBox2_12.Size = new System.Drawing.Size(100, 16);
            this.floatBox2_12.TabIndex = 1;
            this.floatBox2_12.Text = "70";
            // 
            // floatBox2_22
            // 
            this.floatBox2_22.AcceptsReturn = true;
            this.floatBox2_22.AutoSize = false;
            this.floatBox2_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox2_22.Location = new System.Drawing.Point(123, 221);
            this.floatBox2_22.Name = "floatBox2_22";
            this.floatBox2_22.Size = new System.Drawing.Size(100, 16);
            this.floatBox2_22.TabIndex = 1;
            this.floatBox2_22.Text = "70";
            // 
            // textBox2_11
            // 
            this.textBox2_11.AutoSize = false;
            this.textBox2_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2_11.Location = new System.Drawing.Point(24, 206);
            this.textBox2_11.Name = "textBox2_11";
            this.textBox2_11.ReadOnly = true;
            this.textBox2_11.Size = new System.Drawing.Size(100, 16);
            this.textBox2_11.TabIndex = 1;
            this.textBox2_11.Text = "人工调整系数";
            // 
            // textBox2_21
            // 
            this.textBox2_21.AutoSize = false;
            this.textBox2_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2_21.Location = new System.Drawing.Point(24, 221);
            this.textBox2_21.Name = "textBox2_21";
            this.textBox2_21.ReadOnly = true;
            this.textBox2_21.Size = new System.Drawing.Size(100, 16);
            this.textBox2_21.TabIndex = 1;
            this.textBox2_21.Text = "机械调整系数";
            // 
            // textBox3_21
            // 
            this.textBox3_21.AutoSize = false;
            this.textBox3_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3_21.Location = new System.Drawing.Point(24, 286);
            this.textBox3_21.Name = "textBox3_21";
            this.textBox3_21.ReadOnly = true;
            this.textBox3_21.Size = new System.Drawing.Size(100, 16);
            this.textBox3_21.TabIndex = 1;
            this.textBox3_21.Text = "机械调整系数";
            // 
            // textBox3_11
            // 
            this.textBox3_11.AutoSize = false;
            this.textBox3_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3_11.Location = new System.Drawing.Point(24, 271);
            this.textBox3_11.Name = "textBox3_11";
            this.textBox3_11.ReadOnly = true;
            this.textBox3_11.Size = new System.Drawing.Size(100, 16);
            this.textBox3_11.TabIndex = 1;
            this.textBox3_11.Text = "人工调整系数";
            // 
            // floatBox3_12
            // 
            this.floatBox3_12.AcceptsReturn = true;
            this.floatBox3_12.AutoSize = false;
            this.floatBox3_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox3_12.Location = new System.Drawing.Point(123, 271);
            this.floatBox3_12.Name = "floatBox3_12";
            this.floatBox3_12.Size = new System.Drawing.Size(100, 16);
            this.floatBox3_12.TabIndex = 1;
            this.floatBox3_12.Text = "70";
            // 
            // floatBox3_22
            // 
            this.floatBox3_22.AcceptsReturn = true;
            this.floatBox3_22.AutoSize = false;
            this.floatBox3_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox3_22.Location = new System.Drawing.Point(123, 286);
            this.floatBox3_22.Name = "floatBox3_22";
            this.floatBox3_22.Size = new System.Drawing.Size(100, 16);
            this.floatBox3_22.TabIndex = 1;
            this.floatBox3_22.Text = "70";
            // 
            // floatBox4_22
            // 
            this.floatBox4_22.AcceptsReturn = true;
            this.floatBox4_22.AutoSize = false;
            this.floatBox4_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox4_22.Location = new System.Drawing.Point(123, 348);
            this.floatBox4_22.Name = "floatBox4_22";
            this.floatBox4_22.Size = new System.Drawing.Size(100, 16);
            this.floatBox4_22.TabIndex = 1;
            this.floatBox4_22.Text = "70";
            // 
            // floatBox4_12
            // 
            this.floatBox4_12.AcceptsReturn = true;
            this.floatBox4_12.AutoSize = false;
            this.floatBox4_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.floatBox4_12.Location = new System.Drawing.Point(123, 333);
            this.floatBox4_12.Name = "floatBox4_12";
            this.floatBox4_12.Size = new System.Drawing.Size(100, 16);
            this.floatBox4_12.TabIndex = 1;
            this.floatBox4_12.Text = "70";
            // 
            // textBox4_11
            // 
            this.textBox4_11.AutoSize = false;
            this.textBox4_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox4_11.Location = new System.Drawing.Point(24, 333);
            this.textBox4_11.Name = "textBox4_11";
            this.textBox4_11.ReadOnly = true;
            this.textBox4_11.Size = new System.Drawing.Size(100, 16);
            this.textBox4_11.TabIndex = 1;
            this.textBox4_11.Text = "人工调整系数";
            // 
            // textBox4_21
            // 
            this.textBox4_21.AutoSize = false;
            this.textBox4_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox4_21.Location = new System.Drawing.Point(24, 348);
            this.textBox4_21.Name = "textBox4_21";
            this.textBox4_21.ReadOnly = true;
            this.textBox4_21.Size = new System.Drawing.Size(100, 16);
            this.textBox4_21.TabIndex = 1;
            this.textBox4_21.Text = "机械调整系数";
            // 
            // JBudgetFeeCtrl_3
            // 
            this.Controls.Add(this.floatBox4_22);
            this.Controls.Add(this.floatBox4_12);
            this.Controls.Add(this.textBox4_11);
            this.Controls.Add(this.textBox4_21);
            this.Controls.Add(this.textBox3_21);
            this.Controls.Add(this.textBox3_11);
            this.Controls.Add(this.floatBox3_12);
            this.Controls.Add(this.floatBox3_22);
            this.Controls.Add(this.floatBox2_12);
            this.Controls.Add(this.floatBox2_22);
            this.Controls.Add(this.textBox2_11);
            this.Controls.Add(this.textBox2_21);
            this.Controls.Add(this.textBox1_31);
            this.Controls.Add(this.textBox1_21);
            this.Controls.Add(this.textBox1_11);
            this.Controls.Add(this.floatBox1_35);
            this.Controls.Add(this.floatBox1_25);
            this.Controls.Add(this.textBox1_15);
            this.Controls.Add(this.textBox1_14);
            this.Controls.Add(this.floatBox1_24);
            this.Controls.Add(this.floatBox1_34);
            this.Controls.Add(this.textBox1_13);
            this.Controls.Add(this.floatBox1_23);
            this.Controls.Add(this.floatBox1_33);
            this.Controls.Add(this.floatBox1_32);
            this.Controls.Add(this.floatBox1_22);
            this.Controls.Add(this.textBox_12);
            this.Controls.Add(this.backgroundRTB);
            this.Name = "JBudgetFeeCtrl_3";
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
