namespace brareria.RenraTia.导旧版成捷迅 {
    
    
    /// <summary>
    ///表示类型化数据集。
    ///</summary>
    public partial class DatasetImport : global::System.Data.DataSet {
        
        public delegate void 单项工程设备分段表RowChangeEventHandler(object sender, 单项工程设备分段表RowChangeEvent e);
        
        /// <summary>
        ///表示强类型的 DataRow。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程设备分段表Row : global::System.Data.DataRow {
            
            private 单项工程设备分段表DataTable table单项工程设备分段表;
                        
            internal 单项工程设备分段表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table单项工程设备分段表 = ((单项工程设备分段表DataTable)(this.Table));
            }
            
            public int 单项工程ID {
                get {
                    try {
                        return ((int)(this[this.table单项工程设备分段表.单项工程IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.单项工程IDColumn] = value;
                }
            }
            
            public int ID {
                get {
                    return ((int)(this[this.table单项工程设备分段表.IDColumn]));
                }
                set {
                    this[this.table单项工程设备分段表.IDColumn] = value;
                }
            }
            
            public int 序号 {
                get {
                    try {
                        return ((int)(this[this.table单项工程设备分段表.序号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.序号Column] = value;
                }
            }
            
            public string 描述 {
                get {
                    try {
                        return ((string)(this[this.table单项工程设备分段表.描述Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.描述Column] = value;
                }
            }
            
            public decimal 供销部门手续费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程设备分段表.供销部门手续费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.供销部门手续费费率Column] = value;
                }
            }
            
            public decimal 运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程设备分段表.运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.运杂费费率Column] = value;
                }
            }
            
            public decimal 包装费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程设备分段表.包装费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.包装费费率Column] = value;
                }
            }
            
            public decimal 采购及保管费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程设备分段表.采购及保管费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.采购及保管费费率Column] = value;
                }
            }
            
            public decimal 运输保险费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程设备分段表.运输保险费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.运输保险费费率Column] = value;
                }
            }
            
            public string 优惠系数 {
                get {
                    try {
                        return ((string)(this[this.table单项工程设备分段表.优惠系数Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.优惠系数Column] = value;
                }
            }
            
            public int 安装类别 {
                get {
                    try {
                        return ((int)(this[this.table单项工程设备分段表.安装类别Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.安装类别Column] = value;
                }
            }
            
            public bool 新加 {
                get {
                    try {
                        return ((bool)(this[this.table单项工程设备分段表.新加Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程设备分段表.新加Column] = value;
                }
            }
            
            public bool Is单项工程IDNull() {
                return this.IsNull(this.table单项工程设备分段表.单项工程IDColumn);
            }
            
            public void Set单项工程IDNull() {
                this[this.table单项工程设备分段表.单项工程IDColumn] = global::System.Convert.DBNull;
            }
            
            public bool Is序号Null() {
                return this.IsNull(this.table单项工程设备分段表.序号Column);
            }
            
            public void Set序号Null() {
                this[this.table单项工程设备分段表.序号Column] = global::System.Convert.DBNull;
            }
            
            public bool Is描述Null() {
                return this.IsNull(this.table单项工程设备分段表.描述Column);
            }
            
            public void Set描述Null() {
                this[this.table单项工程设备分段表.描述Column] = global::System.Convert.DBNull;
            }
            
            public bool Is供销部门手续费费率Null() {
                return this.IsNull(this.table单项工程设备分段表.供销部门手续费费率Column);
            }
            
            public void Set供销部门手续费费率Null() {
                this[this.table单项工程设备分段表.供销部门手续费费率Column] = global::System.Convert.DBNull;
            }
            
            public bool Is运杂费费率Null() {
                return this.IsNull(this.table单项工程设备分段表.运杂费费率Column);
            }
            
            public void Set运杂费费率Null() {
                this[this.table单项工程设备分段表.运杂费费率Column] = global::System.Convert.DBNull;
            }
            
            public bool Is包装费费率Null() {
                return this.IsNull(this.table单项工程设备分段表.包装费费率Column);
            }
            
            public void Set包装费费率Null() {
                this[this.table单项工程设备分段表.包装费费率Column] = global::System.Convert.DBNull;
            }
            
            public bool Is采购及保管费费率Null() {
                return this.IsNull(this.table单项工程设备分段表.采购及保管费费率Column);
            }
            
            public void Set采购及保管费费率Null() {
                this[this.table单项工程设备分段表.采购及保管费费率Column] = global::System.Convert.DBNull;
            }
            
            public bool Is运输保险费费率Null() {
                return this.IsNull(this.table单项工程设备分段表.运输保险费费率Column);
            }
            
            public void Set运输保险费费率Null() {
                this[this.table单项工程设备分段表.运输保险费费率Column] = global::System.Convert.DBNull;
            }
            
            public bool Is优惠系数Null() {
                return this.IsNull(this.table单项工程设备分段表.优惠系数Column);
            }
            
            public void Set优惠系数Null() {
                this[this.table单项工程设备分段表.优惠系数Column] = global::System.Convert.DBNull;
            }
            
            public bool Is安装类别Null() {
                return this.IsNull(this.table单项工程设备分段表.安装类别Column);
            }
            
            public void Set安装类别Null() {
                this[this.table单项工程设备分段表.安装类别Column] = global::System.Convert.DBNull;
            }
            
            public bool Is新加Null() {
                return this.IsNull(this.table单项工程设备分段表.新加Column);
            }
            
            public void Set新加Null() {
                this[this.table单项工程设备分段表.新加Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///单项工程设备分段表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程设备分段表RowChangeEvent : global::System.EventArgs {
            
            private 单项工程设备分段表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 单项工程设备分段表RowChangeEvent(单项工程设备分段表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 单项工程设备分段表Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///表示类型化 DataTable。
        ///</summary>
        public partial class 单项工程设备分段表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            public DatasetImport.单项工程设备分段表Row Add单项工程设备分段表Row(int 单项工程ID, int 序号, string 描述, decimal 供销部门手续费费率, decimal 运杂费费率, decimal 包装费费率, decimal 采购及保管费费率, decimal 运输保险费费率, string 优惠系数, int 安装类别, bool 新加) {
                DatasetImport.单项工程设备分段表Row row单项工程设备分段表Row = ((DatasetImport.单项工程设备分段表Row)(this.NewRow()));
                row单项工程设备分段表Row.ItemArray = new object[] {
                        单项工程ID,
                        null,
                        序号,
                        描述,
                        供销部门手续费费率,
                        运杂费费率,
                        包装费费率,
                        采购及保管费费率,
                        运输保险费费率,
                        优惠系数,
                        安装类别,
                        新加};
                this.Rows.Add(row单项工程设备分段表Row);
                return row单项工程设备分段表Row;
            }
            
            public DatasetImport.单项工程设备分段表Row FindByID(int ID) {
                return ((DatasetImport.单项工程设备分段表Row)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                DatasetImport.单项工程设备分段表DataTable cln = ((DatasetImport.单项工程设备分段表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 单项工程设备分段表DataTable();
            }
            
            internal void InitVars() {
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.columnID = base.Columns["ID"];
                this.column序号 = base.Columns["序号"];
                this.column描述 = base.Columns["描述"];
                this.column供销部门手续费费率 = base.Columns["供销部门手续费费率"];
                this.column运杂费费率 = base.Columns["运杂费费率"];
                this.column包装费费率 = base.Columns["包装费费率"];
                this.column采购及保管费费率 = base.Columns["采购及保管费费率"];
                this.column运输保险费费率 = base.Columns["运输保险费费率"];
                this.column优惠系数 = base.Columns["优惠系数"];
                this.column安装类别 = base.Columns["安装类别"];
                this.column新加 = base.Columns["新加"];
            }
            
            private void InitClass() {
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column序号 = new global::System.Data.DataColumn("序号", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column序号);
                this.column描述 = new global::System.Data.DataColumn("描述", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column描述);
                this.column供销部门手续费费率 = new global::System.Data.DataColumn("供销部门手续费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column供销部门手续费费率);
                this.column运杂费费率 = new global::System.Data.DataColumn("运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column运杂费费率);
                this.column包装费费率 = new global::System.Data.DataColumn("包装费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column包装费费率);
                this.column采购及保管费费率 = new global::System.Data.DataColumn("采购及保管费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column采购及保管费费率);
                this.column运输保险费费率 = new global::System.Data.DataColumn("运输保险费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column运输保险费费率);
                this.column优惠系数 = new global::System.Data.DataColumn("优惠系数", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column优惠系数);
                this.column安装类别 = new global::System.Data.DataColumn("安装类别", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column安装类别);
                this.column新加 = new global::System.Data.DataColumn("新加", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column新加);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey7", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public DatasetImport.单项工程设备分段表Row New单项工程设备分段表Row() {
                return ((DatasetImport.单项工程设备分段表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 单项工程设备分段表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(单项工程设备分段表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.z != null)) {
                    this.z(this, new 单项工程设备分段表RowChangeEvent(((单项工程设备分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.aa != null)) {
                    this.aa(this, new 单项工程设备分段表RowChangeEvent(((单项工程设备分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ab != null)) {
                    this.ab(this, new 单项工程设备分段表RowChangeEvent(((单项工程设备分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ac != null)) {
                    this.ac(this, new 单项工程设备分段表RowChangeEvent(((单项工程设备分段表Row)(e.Row)), e.Action));
                }
            }
            
            public void Remove单项工程设备分段表Row(单项工程设备分段表Row row) {
                this.Rows.Remove(row);
            }
        }
        
        public delegate void 材料数量表RowChangeEventHandler(object sender, 材料数量表RowChangeEvent e);
        
        public delegate void 标准定额输入表RowChangeEventHandler(object sender, 标准定额输入表RowChangeEvent e);
        
        public delegate void 设备数量表RowChangeEventHandler(object sender, 设备数量表RowChangeEvent e);
        
        public delegate void 机械数量表RowChangeEventHandler(object sender, 机械数量表RowChangeEvent e);
        
        public delegate void 单项工程表六数据项RowChangeEventHandler(object sender, 单项工程表六数据项RowChangeEvent e);
        
        public delegate void 单项工程材料分段表RowChangeEventHandler(object sender, 单项工程材料分段表RowChangeEvent e);
    }
}
