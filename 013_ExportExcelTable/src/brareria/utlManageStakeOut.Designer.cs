namespace brareria
{
    partial class utlManageStakeOut
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panTitle;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private GARLETORClickableDataGrid gridTab01;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tp01;
        private System.Windows.Forms.TabPage tp03;
        private System.Windows.Forms.TabPage tp02;
        private System.Windows.Forms.TabPage tp04;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.DataGridTextBoxColumn 序号;
        private System.Windows.Forms.DataGridTextBoxColumn 描述;
        private System.Windows.Forms.DataGridTextBoxColumn 默认值;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnChange;
    }
}
