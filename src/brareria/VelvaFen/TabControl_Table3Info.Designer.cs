namespace brareria.VelvaFen
{
    partial class TabControl_Table3Info
    {
        private System.Data.DataTable dt = new System.Data.DataTable("DATATABLE");
        private System.Data.DataTable dtAreaList = new System.Data.DataTable("TABLE");     //区域系数表
        private System.Data.DataTable dtDesertList = new System.Data.DataTable("TABLE");   //沙漠地带表
        private System.Data.DataTable dtMachinePrice = new System.Data.DataTable("TABLE");  //机械台班价格
        private System.Windows.Forms.BindingManagerBase bmTable = null;
        private System.Data.OleDb.OleDbDataAdapter daLib = null;
    }
}
