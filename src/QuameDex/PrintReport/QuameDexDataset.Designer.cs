namespace QuameDex.PrintReport {
    using System;
    using System.Data;
    
    
    /// <summary>
    /// 报表捆绑的显示表：每张表与打印模板同名，列与项目文件中同名的显示表相同
    /// （另加自动编号的 ID 列）。
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class QuameDexDataset : DataSet {
        
        private 表一显示表DataTable table表一显示表;
        
        private 表二显示表DataTable table表二显示表;
        
        private 表三甲显示表DataTable table表三甲显示表;
        
        private 表三乙显示表DataTable table表三乙显示表;
        
        private 表四甲主要材料显示表DataTable table表四甲主要材料显示表;
        
        private 表四甲需安设备显示表DataTable table表四甲需安设备显示表;
        
        private 表四乙主要材料显示表DataTable table表四乙主要材料显示表;
        
        private 表四乙需安设备显示表DataTable table表四乙需安设备显示表;
        
        private 表五甲显示表DataTable table表五甲显示表;
        
        private 表五乙显示表DataTable table表五乙显示表;
        
        private 表六显示表DataTable table表六显示表;
        
        private 工程汇总显示表DataTable table工程汇总显示表;
        
        private 赔补费显示表DataTable table赔补费显示表;
        
        public QuameDexDataset() {
            this.InitClass();
        }
        
        private void InitClass() {
            this.DataSetName = "QuameDexDataset";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/QuameDexDataset.xsd";
            this.Locale = new System.Globalization.CultureInfo("en-US");
            this.CaseSensitive = false;
            this.EnforceConstraints = true;
            this.table表一显示表 = new 表一显示表DataTable();
            this.Tables.Add(this.table表一显示表);
            this.table表二显示表 = new 表二显示表DataTable();
            this.Tables.Add(this.table表二显示表);
            this.table表三甲显示表 = new 表三甲显示表DataTable();
            this.Tables.Add(this.table表三甲显示表);
            this.table表三乙显示表 = new 表三乙显示表DataTable();
            this.Tables.Add(this.table表三乙显示表);
            this.table表四甲主要材料显示表 = new 表四甲主要材料显示表DataTable();
            this.Tables.Add(this.table表四甲主要材料显示表);
            this.table表四甲需安设备显示表 = new 表四甲需安设备显示表DataTable();
            this.Tables.Add(this.table表四甲需安设备显示表);
            this.table表四乙主要材料显示表 = new 表四乙主要材料显示表DataTable();
            this.Tables.Add(this.table表四乙主要材料显示表);
            this.table表四乙需安设备显示表 = new 表四乙需安设备显示表DataTable();
            this.Tables.Add(this.table表四乙需安设备显示表);
            this.table表五甲显示表 = new 表五甲显示表DataTable();
            this.Tables.Add(this.table表五甲显示表);
            this.table表五乙显示表 = new 表五乙显示表DataTable();
            this.Tables.Add(this.table表五乙显示表);
            this.table表六显示表 = new 表六显示表DataTable();
            this.Tables.Add(this.table表六显示表);
            this.table工程汇总显示表 = new 工程汇总显示表DataTable();
            this.Tables.Add(this.table工程汇总显示表);
            this.table赔补费显示表 = new 赔补费显示表DataTable();
            this.Tables.Add(this.table赔补费显示表);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表一显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表一显示表DataTable() : 
                base("表一显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表一显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算表编号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("工程或费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("建筑工程", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("需安设备", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("安装工程", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("不需安装设备工器具", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("其他费用", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("预备费", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币总价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币总价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表二显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表二显示表DataTable() : 
                base("表二显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表二显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("依据和计算方法", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("技工费", typeof(decimal), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("普工费", typeof(decimal), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合计", typeof(decimal), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表三甲显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表三甲显示表DataTable() : 
                base("表三甲显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表三甲显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额编号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("项目名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额技工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额普工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算技工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算普工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表三乙显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表三乙显示表DataTable() : 
                base("表三乙显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表三乙显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额编号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("项目名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("机械名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("规格程式", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("物资编码", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额技工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("定额普工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算技工工日", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲主要材料显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表四甲主要材料显示表DataTable() : 
                base("表四甲主要材料显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表四甲主要材料显示表DataTable();
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new 表四甲主要材料显示表Row(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(表四甲主要材料显示表Row);
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("规格程式", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲需安设备显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表四甲需安设备显示表DataTable() : 
                base("表四甲需安设备显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表四甲需安设备显示表DataTable();
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new 表四甲需安设备显示表Row(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(表四甲需安设备显示表Row);
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("规格程式", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙主要材料显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表四乙主要材料显示表DataTable() : 
                base("表四乙主要材料显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表四乙主要材料显示表DataTable();
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new 表四乙主要材料显示表Row(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(表四乙主要材料显示表Row);
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("中文名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外文名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙需安设备显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表四乙需安设备显示表DataTable() : 
                base("表四乙需安设备显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表四乙需安设备显示表DataTable();
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new 表四乙需安设备显示表Row(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(表四乙需安设备显示表Row);
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("中文名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外文名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表五甲显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表五甲显示表DataTable() : 
                base("表五甲显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表五甲显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表五乙显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表五乙显示表DataTable() : 
                base("表五乙显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表五乙显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表六显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 表六显示表DataTable() : 
                base("表六显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 表六显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("小型建筑物名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 工程汇总显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 工程汇总显示表DataTable() : 
                base("工程汇总显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 工程汇总显示表DataTable();
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("概预算表格编号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("工程或费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("建筑工程", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("需要安装的设备", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("安装工程", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("不需安装设备工器具", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("其他费用", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("预备费", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("人民币总价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("外币总价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("总计预算", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("总计审核", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 赔补费显示表DataTable : DataTable {
            
            private DataColumn columnID;
            
            internal 赔补费显示表DataTable() : 
                base("赔补费显示表") {
                this.InitClass();
            }
            
            protected override DataTable CreateInstance() {
                return new 赔补费显示表DataTable();
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new 赔补费显示表Row(builder);
            }
            
            protected override System.Type GetRowType() {
                return typeof(赔补费显示表Row);
            }
            
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnID);
                this.Columns.Add(new DataColumn("序号", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("费用名称", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单位", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("数量", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("单价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("合价", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("备注", typeof(string), null, System.Data.MappingType.Element));
                this.Columns.Add(new DataColumn("空行", typeof(int), null, System.Data.MappingType.Element));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙主要材料显示表Row : DataRow {
            
            internal 表四乙主要材料显示表Row(DataRowBuilder rb) : 
                base(rb) {
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙需安设备显示表Row : DataRow {
            
            internal 表四乙需安设备显示表Row(DataRowBuilder rb) : 
                base(rb) {
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲主要材料显示表Row : DataRow {
            
            internal 表四甲主要材料显示表Row(DataRowBuilder rb) : 
                base(rb) {
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲需安设备显示表Row : DataRow {
            
            internal 表四甲需安设备显示表Row(DataRowBuilder rb) : 
                base(rb) {
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 赔补费显示表Row : DataRow {
            
            internal 赔补费显示表Row(DataRowBuilder rb) : 
                base(rb) {
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙主要材料显示表RowChangeEvent : EventArgs {
            
            private 表四乙主要材料显示表Row eventRow;
            
            private DataRowAction eventAction;
            
            public 表四乙主要材料显示表RowChangeEvent(表四乙主要材料显示表Row row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 表四乙主要材料显示表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四乙需安设备显示表RowChangeEvent : EventArgs {
            
            private 表四乙需安设备显示表Row eventRow;
            
            private DataRowAction eventAction;
            
            public 表四乙需安设备显示表RowChangeEvent(表四乙需安设备显示表Row row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 表四乙需安设备显示表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲主要材料显示表RowChangeEvent : EventArgs {
            
            private 表四甲主要材料显示表Row eventRow;
            
            private DataRowAction eventAction;
            
            public 表四甲主要材料显示表RowChangeEvent(表四甲主要材料显示表Row row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 表四甲主要材料显示表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 表四甲需安设备显示表RowChangeEvent : EventArgs {
            
            private 表四甲需安设备显示表Row eventRow;
            
            private DataRowAction eventAction;
            
            public 表四甲需安设备显示表RowChangeEvent(表四甲需安设备显示表Row row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 表四甲需安设备显示表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public class 赔补费显示表RowChangeEvent : EventArgs {
            
            private 赔补费显示表Row eventRow;
            
            private DataRowAction eventAction;
            
            public 赔补费显示表RowChangeEvent(赔补费显示表Row row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 赔补费显示表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
