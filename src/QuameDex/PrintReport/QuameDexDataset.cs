/*
 * Declares the row-change event handler delegates for five display tables of the partial
 * QuameDexDataset DataSet; each takes the sender and that table's row-change event arguments.
 */
namespace QuameDex.PrintReport {
    using System.Data;
    
    
    public partial class QuameDexDataset : DataSet {
        public delegate void 表四乙主要材料显示表RowChangeEventHandler(object sender, 表四乙主要材料显示表RowChangeEvent e);
        public delegate void 表四乙需安设备显示表RowChangeEventHandler(object sender, 表四乙需安设备显示表RowChangeEvent e);
        public delegate void 表四甲主要材料显示表RowChangeEventHandler(object sender, 表四甲主要材料显示表RowChangeEvent e);
        public delegate void 表四甲需安设备显示表RowChangeEventHandler(object sender, 表四甲需安设备显示表RowChangeEvent e);
        public delegate void 赔补费显示表RowChangeEventHandler(object sender, 赔补费显示表RowChangeEvent e);
    }
}
