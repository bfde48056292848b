namespace brareria
{
    partial class NewPanel_TableControl
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Undo = new System.Windows.Forms.Button();
            this.MIndex = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // button_Save
            // 
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.ForeColor = System.Drawing.Color.Blue;
            this.button_Save.Location = new System.Drawing.Point(4, 4);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(88, 20);
            this.button_Save.TabIndex = 1;
            this.button_Save.Text = "保存(&S)";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Undo
            // 
            this.button_Undo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Undo.Location = new System.Drawing.Point(96, 4);
            this.button_Undo.Name = "button_Undo";
            this.button_Undo.Size = new System.Drawing.Size(88, 20);
            this.button_Undo.TabIndex = 2;
            this.button_Undo.Text = "撤销(&U)";
            this.button_Undo.Click += new System.EventHandler(this.button_Undo_Click);
            // 
            // MIndex
            // 
            this.MIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MIndex.Location = new System.Drawing.Point(188, 4);
            this.MIndex.Name = "MIndex";
            this.MIndex.Size = new System.Drawing.Size(88, 20);
            this.MIndex.TabIndex = 3;
            this.MIndex.Text = "表格编号...";
            this.MIndex.Click += new System.EventHandler(this.MIndex_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // NewPanel_TableControl
            // 
            this.Controls.Add(this.MIndex);
            this.Controls.Add(this.button_Undo);
            this.Controls.Add(this.button_Save);
            this.Name = "NewPanel_TableControl";
            this.Size = new System.Drawing.Size(568, 332);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
