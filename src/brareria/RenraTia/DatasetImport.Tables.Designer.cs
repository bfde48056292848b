namespace brareria.RenraTia.导旧版成捷迅 {
    
    
    /// <summary>
    ///表示强类型数据集：从旧版本导入的表格数据。各表之间没有关系（导入时各表从本数据集移出，
    ///再加入另一个 DataSet 写入工程）。
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatasetImport : global::System.Data.DataSet {
        
        private 材料数量表DataTable table材料数量表;
        
        private 单项工程设备分段表DataTable table单项工程设备分段表;
        
        private 标准定额输入表DataTable table标准定额输入表;
        
        private 机械数量表DataTable table机械数量表;
        
        private 设备数量表DataTable table设备数量表;
        
        private 单项工程表六数据项DataTable table单项工程表六数据项;
        
        private 单项工程材料分段表DataTable table单项工程材料分段表;
        
        public DatasetImport() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 材料数量表DataTable 材料数量表 {
            get {
                return this.table材料数量表;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 单项工程设备分段表DataTable 单项工程设备分段表 {
            get {
                return this.table单项工程设备分段表;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 标准定额输入表DataTable 标准定额输入表 {
            get {
                return this.table标准定额输入表;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 机械数量表DataTable 机械数量表 {
            get {
                return this.table机械数量表;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 设备数量表DataTable 设备数量表 {
            get {
                return this.table设备数量表;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 单项工程表六数据项DataTable 单项工程表六数据项 {
            get {
                return this.table单项工程表六数据项;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 单项工程材料分段表DataTable 单项工程材料分段表 {
            get {
                return this.table单项工程材料分段表;
            }
        }
        
        internal void InitVars() {
            this.InitVars(true);
        }
        
        internal void InitVars(bool initTable) {
            this.table材料数量表 = ((材料数量表DataTable)(base.Tables["材料数量表"]));
            if ((initTable == true)) {
                if ((this.table材料数量表 != null)) {
                    this.table材料数量表.InitVars();
                }
            }
            this.table单项工程设备分段表 = ((单项工程设备分段表DataTable)(base.Tables["单项工程设备分段表"]));
            if ((initTable == true)) {
                if ((this.table单项工程设备分段表 != null)) {
                    this.table单项工程设备分段表.InitVars();
                }
            }
            this.table标准定额输入表 = ((标准定额输入表DataTable)(base.Tables["标准定额输入表"]));
            if ((initTable == true)) {
                if ((this.table标准定额输入表 != null)) {
                    this.table标准定额输入表.InitVars();
                }
            }
            this.table机械数量表 = ((机械数量表DataTable)(base.Tables["机械数量表"]));
            if ((initTable == true)) {
                if ((this.table机械数量表 != null)) {
                    this.table机械数量表.InitVars();
                }
            }
            this.table设备数量表 = ((设备数量表DataTable)(base.Tables["设备数量表"]));
            if ((initTable == true)) {
                if ((this.table设备数量表 != null)) {
                    this.table设备数量表.InitVars();
                }
            }
            this.table单项工程表六数据项 = ((单项工程表六数据项DataTable)(base.Tables["单项工程表六数据项"]));
            if ((initTable == true)) {
                if ((this.table单项工程表六数据项 != null)) {
                    this.table单项工程表六数据项.InitVars();
                }
            }
            this.table单项工程材料分段表 = ((单项工程材料分段表DataTable)(base.Tables["单项工程材料分段表"]));
            if ((initTable == true)) {
                if ((this.table单项工程材料分段表 != null)) {
                    this.table单项工程材料分段表.InitVars();
                }
            }
        }
        
        private void InitClass() {
            this.DataSetName = "DatasetImport";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DatasetImport.xsd";
            this.EnforceConstraints = true;
            this.table材料数量表 = new 材料数量表DataTable();
            base.Tables.Add(this.table材料数量表);
            this.table单项工程设备分段表 = new 单项工程设备分段表DataTable();
            base.Tables.Add(this.table单项工程设备分段表);
            this.table标准定额输入表 = new 标准定额输入表DataTable();
            base.Tables.Add(this.table标准定额输入表);
            this.table机械数量表 = new 机械数量表DataTable();
            base.Tables.Add(this.table机械数量表);
            this.table设备数量表 = new 设备数量表DataTable();
            base.Tables.Add(this.table设备数量表);
            this.table单项工程表六数据项 = new 单项工程表六数据项DataTable();
            base.Tables.Add(this.table单项工程表六数据项);
            this.table单项工程材料分段表 = new 单项工程材料分段表DataTable();
            base.Tables.Add(this.table单项工程材料分段表);
        }
        
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        ///表示强类型数据表（材料数量表的列字段、构造函数，其余在 DatasetImport.Designer.cs）。
        ///</summary>
        public partial class 材料数量表DataTable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column材料编号;

            private global::System.Data.DataColumn column材料类别;

            private global::System.Data.DataColumn column材料主类;

            private global::System.Data.DataColumn column段ID;

            private global::System.Data.DataColumn column主要材料;

            private global::System.Data.DataColumn column材料名称;

            private global::System.Data.DataColumn column定额编号;

            private global::System.Data.DataColumn column规格型号;

            private global::System.Data.DataColumn column定额数量;

            private global::System.Data.DataColumn column单位;

            public 材料数量表DataTable() {
                this.TableName = "材料数量表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 材料编号Column {
                get {
                    return this.column材料编号;
                }
            }

            internal global::System.Data.DataColumn 材料类别Column {
                get {
                    return this.column材料类别;
                }
            }

            internal global::System.Data.DataColumn 材料主类Column {
                get {
                    return this.column材料主类;
                }
            }

            internal global::System.Data.DataColumn 段IDColumn {
                get {
                    return this.column段ID;
                }
            }

            internal global::System.Data.DataColumn 主要材料Column {
                get {
                    return this.column主要材料;
                }
            }

            internal global::System.Data.DataColumn 材料名称Column {
                get {
                    return this.column材料名称;
                }
            }

            internal global::System.Data.DataColumn 定额编号Column {
                get {
                    return this.column定额编号;
                }
            }

            internal global::System.Data.DataColumn 规格型号Column {
                get {
                    return this.column规格型号;
                }
            }

            internal global::System.Data.DataColumn 定额数量Column {
                get {
                    return this.column定额数量;
                }
            }

            internal global::System.Data.DataColumn 单位Column {
                get {
                    return this.column单位;
                }
            }

        }
        
        public partial class 材料数量表Row {
            
            public decimal 自筹单价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.自筹单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.自筹单价Column] = value;
                }
            }

            public decimal 自筹合价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.自筹合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.自筹合价Column] = value;
                }
            }

        }
        
        /// <summary>
        ///材料数量表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 材料数量表RowChangeEvent : global::System.EventArgs {
            
            private 材料数量表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 材料数量表RowChangeEvent(材料数量表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 材料数量表Row Row {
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
        ///表示类型化 DataTable（单项工程设备分段表的列字段、构造函数和行事件，其余在 DatasetImport.单项工程设备分段表Row.Designer.cs）。
        ///</summary>
        public partial class 单项工程设备分段表DataTable {
            
            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column序号;

            private global::System.Data.DataColumn column描述;

            private global::System.Data.DataColumn column供销部门手续费费率;

            private global::System.Data.DataColumn column运杂费费率;

            private global::System.Data.DataColumn column包装费费率;

            private global::System.Data.DataColumn column采购及保管费费率;

            private global::System.Data.DataColumn column运输保险费费率;

            private global::System.Data.DataColumn column优惠系数;

            private global::System.Data.DataColumn column安装类别;

            private global::System.Data.DataColumn column新加;

            public 单项工程设备分段表DataTable() {
                this.TableName = "单项工程设备分段表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 序号Column {
                get {
                    return this.column序号;
                }
            }

            internal global::System.Data.DataColumn 描述Column {
                get {
                    return this.column描述;
                }
            }

            internal global::System.Data.DataColumn 供销部门手续费费率Column {
                get {
                    return this.column供销部门手续费费率;
                }
            }

            internal global::System.Data.DataColumn 运杂费费率Column {
                get {
                    return this.column运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 包装费费率Column {
                get {
                    return this.column包装费费率;
                }
            }

            internal global::System.Data.DataColumn 采购及保管费费率Column {
                get {
                    return this.column采购及保管费费率;
                }
            }

            internal global::System.Data.DataColumn 运输保险费费率Column {
                get {
                    return this.column运输保险费费率;
                }
            }

            internal global::System.Data.DataColumn 优惠系数Column {
                get {
                    return this.column优惠系数;
                }
            }

            internal global::System.Data.DataColumn 安装类别Column {
                get {
                    return this.column安装类别;
                }
            }

            internal global::System.Data.DataColumn 新加Column {
                get {
                    return this.column新加;
                }
            }

            
            // 单项工程设备分段表RowChanged / RowChanging / RowDeleted / RowDeleting（混淆后的名字）
            public event 单项工程设备分段表RowChangeEventHandler z;
            
            public event 单项工程设备分段表RowChangeEventHandler aa;
            
            public event 单项工程设备分段表RowChangeEventHandler ab;
            
            public event 单项工程设备分段表RowChangeEventHandler ac;
        }
        
        /// <summary>
        ///表示强类型数据表。
        ///</summary>
        public class 标准定额输入表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column段ID;

            private global::System.Data.DataColumn column小节ID;

            private global::System.Data.DataColumn column定额编号;

            private global::System.Data.DataColumn column定额名称;

            private global::System.Data.DataColumn column单位;

            private global::System.Data.DataColumn column计算公式;

            private global::System.Data.DataColumn column计算数量;

            private global::System.Data.DataColumn column技工工日;

            private global::System.Data.DataColumn column普工工日;

            private global::System.Data.DataColumn column预算技工;

            private global::System.Data.DataColumn column预算普工;

            private global::System.Data.DataColumn column系数;

            private global::System.Data.DataColumn column新拆更扩;

            private global::System.Data.DataColumn column冬;

            private global::System.Data.DataColumn column夜;

            private global::System.Data.DataColumn column扰;

            private global::System.Data.DataColumn column特;

            public 标准定额输入表DataTable() {
                this.TableName = "标准定额输入表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 段IDColumn {
                get {
                    return this.column段ID;
                }
            }

            internal global::System.Data.DataColumn 小节IDColumn {
                get {
                    return this.column小节ID;
                }
            }

            internal global::System.Data.DataColumn 定额编号Column {
                get {
                    return this.column定额编号;
                }
            }

            internal global::System.Data.DataColumn 定额名称Column {
                get {
                    return this.column定额名称;
                }
            }

            internal global::System.Data.DataColumn 单位Column {
                get {
                    return this.column单位;
                }
            }

            internal global::System.Data.DataColumn 计算公式Column {
                get {
                    return this.column计算公式;
                }
            }

            internal global::System.Data.DataColumn 计算数量Column {
                get {
                    return this.column计算数量;
                }
            }

            internal global::System.Data.DataColumn 技工工日Column {
                get {
                    return this.column技工工日;
                }
            }

            internal global::System.Data.DataColumn 普工工日Column {
                get {
                    return this.column普工工日;
                }
            }

            internal global::System.Data.DataColumn 预算技工Column {
                get {
                    return this.column预算技工;
                }
            }

            internal global::System.Data.DataColumn 预算普工Column {
                get {
                    return this.column预算普工;
                }
            }

            internal global::System.Data.DataColumn 系数Column {
                get {
                    return this.column系数;
                }
            }

            internal global::System.Data.DataColumn 新拆更扩Column {
                get {
                    return this.column新拆更扩;
                }
            }

            internal global::System.Data.DataColumn 冬Column {
                get {
                    return this.column冬;
                }
            }

            internal global::System.Data.DataColumn 夜Column {
                get {
                    return this.column夜;
                }
            }

            internal global::System.Data.DataColumn 扰Column {
                get {
                    return this.column扰;
                }
            }

            internal global::System.Data.DataColumn 特Column {
                get {
                    return this.column特;
                }
            }

            
            public event 标准定额输入表RowChangeEventHandler 标准定额输入表RowChanged;
            
            public event 标准定额输入表RowChangeEventHandler 标准定额输入表RowChanging;
            
            public event 标准定额输入表RowChangeEventHandler 标准定额输入表RowDeleted;
            
            public event 标准定额输入表RowChangeEventHandler 标准定额输入表RowDeleting;
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                标准定额输入表DataTable cln = ((标准定额输入表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 标准定额输入表DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column段ID = base.Columns["段ID"];
                this.column小节ID = base.Columns["小节ID"];
                this.column定额编号 = base.Columns["定额编号"];
                this.column定额名称 = base.Columns["定额名称"];
                this.column单位 = base.Columns["单位"];
                this.column计算公式 = base.Columns["计算公式"];
                this.column计算数量 = base.Columns["计算数量"];
                this.column技工工日 = base.Columns["技工工日"];
                this.column普工工日 = base.Columns["普工工日"];
                this.column预算技工 = base.Columns["预算技工"];
                this.column预算普工 = base.Columns["预算普工"];
                this.column系数 = base.Columns["系数"];
                this.column新拆更扩 = base.Columns["新拆更扩"];
                this.column冬 = base.Columns["冬"];
                this.column夜 = base.Columns["夜"];
                this.column扰 = base.Columns["扰"];
                this.column特 = base.Columns["特"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column段ID = new global::System.Data.DataColumn("段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column段ID);
                this.column小节ID = new global::System.Data.DataColumn("小节ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column小节ID);
                this.column定额编号 = new global::System.Data.DataColumn("定额编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额编号);
                this.column定额名称 = new global::System.Data.DataColumn("定额名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额名称);
                this.column单位 = new global::System.Data.DataColumn("单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单位);
                this.column计算公式 = new global::System.Data.DataColumn("计算公式", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计算公式);
                this.column计算数量 = new global::System.Data.DataColumn("计算数量", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计算数量);
                this.column技工工日 = new global::System.Data.DataColumn("技工工日", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column技工工日);
                this.column普工工日 = new global::System.Data.DataColumn("普工工日", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column普工工日);
                this.column预算技工 = new global::System.Data.DataColumn("预算技工", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column预算技工);
                this.column预算普工 = new global::System.Data.DataColumn("预算普工", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column预算普工);
                this.column系数 = new global::System.Data.DataColumn("系数", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column系数);
                this.column新拆更扩 = new global::System.Data.DataColumn("新拆更扩", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column新拆更扩);
                this.column冬 = new global::System.Data.DataColumn("冬", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column冬);
                this.column夜 = new global::System.Data.DataColumn("夜", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column夜);
                this.column扰 = new global::System.Data.DataColumn("扰", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column扰);
                this.column特 = new global::System.Data.DataColumn("特", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column特);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey1", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 标准定额输入表Row New标准定额输入表Row() {
                return ((标准定额输入表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 标准定额输入表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(标准定额输入表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.标准定额输入表RowChanged != null)) {
                    this.标准定额输入表RowChanged(this, new 标准定额输入表RowChangeEvent(((标准定额输入表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.标准定额输入表RowChanging != null)) {
                    this.标准定额输入表RowChanging(this, new 标准定额输入表RowChangeEvent(((标准定额输入表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.标准定额输入表RowDeleted != null)) {
                    this.标准定额输入表RowDeleted(this, new 标准定额输入表RowChangeEvent(((标准定额输入表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.标准定额输入表RowDeleting != null)) {
                    this.标准定额输入表RowDeleting(this, new 标准定额输入表RowChangeEvent(((标准定额输入表Row)(e.Row)), e.Action));
                }
            }
        }
        
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 标准定额输入表Row : global::System.Data.DataRow {
            
            private 标准定额输入表DataTable table标准定额输入表;
            
            internal 标准定额输入表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table标准定额输入表 = ((标准定额输入表DataTable)(this.Table));
            }
            
            public int 段ID {
                get {
                    try {
                        return ((int)(this[this.table标准定额输入表.段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.段IDColumn] = value;
                }
            }

            public int 小节ID {
                get {
                    try {
                        return ((int)(this[this.table标准定额输入表.小节IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.小节IDColumn] = value;
                }
            }

            public string 定额编号 {
                get {
                    try {
                        return ((string)(this[this.table标准定额输入表.定额编号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.定额编号Column] = value;
                }
            }

            public string 定额名称 {
                get {
                    try {
                        return ((string)(this[this.table标准定额输入表.定额名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.定额名称Column] = value;
                }
            }

            public string 单位 {
                get {
                    try {
                        return ((string)(this[this.table标准定额输入表.单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.单位Column] = value;
                }
            }

            public string 计算公式 {
                get {
                    try {
                        return ((string)(this[this.table标准定额输入表.计算公式Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.计算公式Column] = value;
                }
            }

            public double 计算数量 {
                get {
                    try {
                        return ((double)(this[this.table标准定额输入表.计算数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.计算数量Column] = value;
                }
            }

            public decimal 技工工日 {
                get {
                    try {
                        return ((decimal)(this[this.table标准定额输入表.技工工日Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.技工工日Column] = value;
                }
            }

            public decimal 普工工日 {
                get {
                    try {
                        return ((decimal)(this[this.table标准定额输入表.普工工日Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.普工工日Column] = value;
                }
            }

            public decimal 预算技工 {
                get {
                    try {
                        return ((decimal)(this[this.table标准定额输入表.预算技工Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.预算技工Column] = value;
                }
            }

            public decimal 预算普工 {
                get {
                    try {
                        return ((decimal)(this[this.table标准定额输入表.预算普工Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.预算普工Column] = value;
                }
            }

            public decimal 系数 {
                get {
                    try {
                        return ((decimal)(this[this.table标准定额输入表.系数Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.系数Column] = value;
                }
            }

            public int 新拆更扩 {
                get {
                    try {
                        return ((int)(this[this.table标准定额输入表.新拆更扩Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.新拆更扩Column] = value;
                }
            }

            public bool 冬 {
                get {
                    try {
                        return ((bool)(this[this.table标准定额输入表.冬Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.冬Column] = value;
                }
            }

            public bool 夜 {
                get {
                    try {
                        return ((bool)(this[this.table标准定额输入表.夜Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.夜Column] = value;
                }
            }

            public bool 扰 {
                get {
                    try {
                        return ((bool)(this[this.table标准定额输入表.扰Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.扰Column] = value;
                }
            }

            public bool 特 {
                get {
                    try {
                        return ((bool)(this[this.table标准定额输入表.特Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table标准定额输入表.特Column] = value;
                }
            }

        }
        
        /// <summary>
        ///标准定额输入表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 标准定额输入表RowChangeEvent : global::System.EventArgs {
            
            private 标准定额输入表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 标准定额输入表RowChangeEvent(标准定额输入表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 标准定额输入表Row Row {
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
        ///表示强类型数据表。
        ///</summary>
        public class 机械数量表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column定额编号;

            private global::System.Data.DataColumn column定额名称;

            private global::System.Data.DataColumn column机械名称;

            private global::System.Data.DataColumn column单位;

            private global::System.Data.DataColumn column定额数量;

            private global::System.Data.DataColumn column计算数量;

            private global::System.Data.DataColumn column总数量;

            private global::System.Data.DataColumn column单价;

            private global::System.Data.DataColumn column合价;

            private global::System.Data.DataColumn column备注;

            private global::System.Data.DataColumn column标志;

            public 机械数量表DataTable() {
                this.TableName = "机械数量表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 定额编号Column {
                get {
                    return this.column定额编号;
                }
            }

            internal global::System.Data.DataColumn 定额名称Column {
                get {
                    return this.column定额名称;
                }
            }

            internal global::System.Data.DataColumn 机械名称Column {
                get {
                    return this.column机械名称;
                }
            }

            internal global::System.Data.DataColumn 单位Column {
                get {
                    return this.column单位;
                }
            }

            internal global::System.Data.DataColumn 定额数量Column {
                get {
                    return this.column定额数量;
                }
            }

            internal global::System.Data.DataColumn 计算数量Column {
                get {
                    return this.column计算数量;
                }
            }

            internal global::System.Data.DataColumn 总数量Column {
                get {
                    return this.column总数量;
                }
            }

            internal global::System.Data.DataColumn 单价Column {
                get {
                    return this.column单价;
                }
            }

            internal global::System.Data.DataColumn 合价Column {
                get {
                    return this.column合价;
                }
            }

            internal global::System.Data.DataColumn 备注Column {
                get {
                    return this.column备注;
                }
            }

            internal global::System.Data.DataColumn 标志Column {
                get {
                    return this.column标志;
                }
            }

            
            public event 机械数量表RowChangeEventHandler 机械数量表RowChanged;
            
            public event 机械数量表RowChangeEventHandler 机械数量表RowChanging;
            
            public event 机械数量表RowChangeEventHandler 机械数量表RowDeleted;
            
            public event 机械数量表RowChangeEventHandler 机械数量表RowDeleting;
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                机械数量表DataTable cln = ((机械数量表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 机械数量表DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column定额编号 = base.Columns["定额编号"];
                this.column定额名称 = base.Columns["定额名称"];
                this.column机械名称 = base.Columns["机械名称"];
                this.column单位 = base.Columns["单位"];
                this.column定额数量 = base.Columns["定额数量"];
                this.column计算数量 = base.Columns["计算数量"];
                this.column总数量 = base.Columns["总数量"];
                this.column单价 = base.Columns["单价"];
                this.column合价 = base.Columns["合价"];
                this.column备注 = base.Columns["备注"];
                this.column标志 = base.Columns["标志"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column定额编号 = new global::System.Data.DataColumn("定额编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额编号);
                this.column定额名称 = new global::System.Data.DataColumn("定额名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额名称);
                this.column机械名称 = new global::System.Data.DataColumn("机械名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column机械名称);
                this.column单位 = new global::System.Data.DataColumn("单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单位);
                this.column定额数量 = new global::System.Data.DataColumn("定额数量", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额数量);
                this.column计算数量 = new global::System.Data.DataColumn("计算数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计算数量);
                this.column总数量 = new global::System.Data.DataColumn("总数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column总数量);
                this.column单价 = new global::System.Data.DataColumn("单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单价);
                this.column合价 = new global::System.Data.DataColumn("合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column合价);
                this.column备注 = new global::System.Data.DataColumn("备注", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column备注);
                this.column标志 = new global::System.Data.DataColumn("标志", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column标志);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey2", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 机械数量表Row New机械数量表Row() {
                return ((机械数量表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 机械数量表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(机械数量表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.机械数量表RowChanged != null)) {
                    this.机械数量表RowChanged(this, new 机械数量表RowChangeEvent(((机械数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.机械数量表RowChanging != null)) {
                    this.机械数量表RowChanging(this, new 机械数量表RowChangeEvent(((机械数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.机械数量表RowDeleted != null)) {
                    this.机械数量表RowDeleted(this, new 机械数量表RowChangeEvent(((机械数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.机械数量表RowDeleting != null)) {
                    this.机械数量表RowDeleting(this, new 机械数量表RowChangeEvent(((机械数量表Row)(e.Row)), e.Action));
                }
            }
        }
        
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 机械数量表Row : global::System.Data.DataRow {
            
            private 机械数量表DataTable table机械数量表;
            
            internal 机械数量表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table机械数量表 = ((机械数量表DataTable)(this.Table));
            }
            
            public string 定额编号 {
                get {
                    try {
                        return ((string)(this[this.table机械数量表.定额编号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.定额编号Column] = value;
                }
            }

            public string 定额名称 {
                get {
                    try {
                        return ((string)(this[this.table机械数量表.定额名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.定额名称Column] = value;
                }
            }

            public string 机械名称 {
                get {
                    try {
                        return ((string)(this[this.table机械数量表.机械名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.机械名称Column] = value;
                }
            }

            public string 单位 {
                get {
                    try {
                        return ((string)(this[this.table机械数量表.单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.单位Column] = value;
                }
            }

            public double 定额数量 {
                get {
                    try {
                        return ((double)(this[this.table机械数量表.定额数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.定额数量Column] = value;
                }
            }

            public decimal 计算数量 {
                get {
                    try {
                        return ((decimal)(this[this.table机械数量表.计算数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.计算数量Column] = value;
                }
            }

            public decimal 总数量 {
                get {
                    try {
                        return ((decimal)(this[this.table机械数量表.总数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.总数量Column] = value;
                }
            }

            public decimal 单价 {
                get {
                    try {
                        return ((decimal)(this[this.table机械数量表.单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.单价Column] = value;
                }
            }

            public decimal 合价 {
                get {
                    try {
                        return ((decimal)(this[this.table机械数量表.合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.合价Column] = value;
                }
            }

            public string 备注 {
                get {
                    try {
                        return ((string)(this[this.table机械数量表.备注Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table机械数量表.备注Column] = value;
                }
            }

        }
        
        /// <summary>
        ///机械数量表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 机械数量表RowChangeEvent : global::System.EventArgs {
            
            private 机械数量表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 机械数量表RowChangeEvent(机械数量表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 机械数量表Row Row {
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
        ///表示强类型数据表。
        ///</summary>
        public class 设备数量表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column安装类别ID;

            private global::System.Data.DataColumn column段ID;

            private global::System.Data.DataColumn column部标编码;

            private global::System.Data.DataColumn column设备名称;

            private global::System.Data.DataColumn column规格型号;

            private global::System.Data.DataColumn column单位;

            private global::System.Data.DataColumn column计算数量;

            private global::System.Data.DataColumn column总数量;

            private global::System.Data.DataColumn column单价;

            private global::System.Data.DataColumn column合价;

            private global::System.Data.DataColumn column标志;

            private global::System.Data.DataColumn column备注;

            public 设备数量表DataTable() {
                this.TableName = "设备数量表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 安装类别IDColumn {
                get {
                    return this.column安装类别ID;
                }
            }

            internal global::System.Data.DataColumn 段IDColumn {
                get {
                    return this.column段ID;
                }
            }

            internal global::System.Data.DataColumn 部标编码Column {
                get {
                    return this.column部标编码;
                }
            }

            internal global::System.Data.DataColumn 设备名称Column {
                get {
                    return this.column设备名称;
                }
            }

            internal global::System.Data.DataColumn 规格型号Column {
                get {
                    return this.column规格型号;
                }
            }

            internal global::System.Data.DataColumn 单位Column {
                get {
                    return this.column单位;
                }
            }

            internal global::System.Data.DataColumn 计算数量Column {
                get {
                    return this.column计算数量;
                }
            }

            internal global::System.Data.DataColumn 总数量Column {
                get {
                    return this.column总数量;
                }
            }

            internal global::System.Data.DataColumn 单价Column {
                get {
                    return this.column单价;
                }
            }

            internal global::System.Data.DataColumn 合价Column {
                get {
                    return this.column合价;
                }
            }

            internal global::System.Data.DataColumn 标志Column {
                get {
                    return this.column标志;
                }
            }

            internal global::System.Data.DataColumn 备注Column {
                get {
                    return this.column备注;
                }
            }

            
            public event 设备数量表RowChangeEventHandler 设备数量表RowChanged;
            
            public event 设备数量表RowChangeEventHandler 设备数量表RowChanging;
            
            public event 设备数量表RowChangeEventHandler 设备数量表RowDeleted;
            
            public event 设备数量表RowChangeEventHandler 设备数量表RowDeleting;
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                设备数量表DataTable cln = ((设备数量表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 设备数量表DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column安装类别ID = base.Columns["安装类别ID"];
                this.column段ID = base.Columns["段ID"];
                this.column部标编码 = base.Columns["部标编码"];
                this.column设备名称 = base.Columns["设备名称"];
                this.column规格型号 = base.Columns["规格型号"];
                this.column单位 = base.Columns["单位"];
                this.column计算数量 = base.Columns["计算数量"];
                this.column总数量 = base.Columns["总数量"];
                this.column单价 = base.Columns["单价"];
                this.column合价 = base.Columns["合价"];
                this.column标志 = base.Columns["标志"];
                this.column备注 = base.Columns["备注"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column安装类别ID = new global::System.Data.DataColumn("安装类别ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column安装类别ID);
                this.column段ID = new global::System.Data.DataColumn("段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column段ID);
                this.column部标编码 = new global::System.Data.DataColumn("部标编码", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column部标编码);
                this.column设备名称 = new global::System.Data.DataColumn("设备名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column设备名称);
                this.column规格型号 = new global::System.Data.DataColumn("规格型号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column规格型号);
                this.column单位 = new global::System.Data.DataColumn("单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单位);
                this.column计算数量 = new global::System.Data.DataColumn("计算数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计算数量);
                this.column总数量 = new global::System.Data.DataColumn("总数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column总数量);
                this.column单价 = new global::System.Data.DataColumn("单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单价);
                this.column合价 = new global::System.Data.DataColumn("合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column合价);
                this.column标志 = new global::System.Data.DataColumn("标志", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column标志);
                this.column备注 = new global::System.Data.DataColumn("备注", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column备注);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey3", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 设备数量表Row New设备数量表Row() {
                return ((设备数量表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 设备数量表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(设备数量表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.设备数量表RowChanged != null)) {
                    this.设备数量表RowChanged(this, new 设备数量表RowChangeEvent(((设备数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.设备数量表RowChanging != null)) {
                    this.设备数量表RowChanging(this, new 设备数量表RowChangeEvent(((设备数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.设备数量表RowDeleted != null)) {
                    this.设备数量表RowDeleted(this, new 设备数量表RowChangeEvent(((设备数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.设备数量表RowDeleting != null)) {
                    this.设备数量表RowDeleting(this, new 设备数量表RowChangeEvent(((设备数量表Row)(e.Row)), e.Action));
                }
            }
        }
        
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 设备数量表Row : global::System.Data.DataRow {
            
            private 设备数量表DataTable table设备数量表;
            
            internal 设备数量表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table设备数量表 = ((设备数量表DataTable)(this.Table));
            }
            
            public int 安装类别ID {
                get {
                    try {
                        return ((int)(this[this.table设备数量表.安装类别IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.安装类别IDColumn] = value;
                }
            }

            public int 段ID {
                get {
                    try {
                        return ((int)(this[this.table设备数量表.段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.段IDColumn] = value;
                }
            }

            public string 部标编码 {
                get {
                    try {
                        return ((string)(this[this.table设备数量表.部标编码Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.部标编码Column] = value;
                }
            }

            public string 设备名称 {
                get {
                    try {
                        return ((string)(this[this.table设备数量表.设备名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.设备名称Column] = value;
                }
            }

            public string 规格型号 {
                get {
                    try {
                        return ((string)(this[this.table设备数量表.规格型号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.规格型号Column] = value;
                }
            }

            public string 单位 {
                get {
                    try {
                        return ((string)(this[this.table设备数量表.单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.单位Column] = value;
                }
            }

            public decimal 计算数量 {
                get {
                    try {
                        return ((decimal)(this[this.table设备数量表.计算数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.计算数量Column] = value;
                }
            }

            public decimal 总数量 {
                get {
                    try {
                        return ((decimal)(this[this.table设备数量表.总数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.总数量Column] = value;
                }
            }

            public decimal 单价 {
                get {
                    try {
                        return ((decimal)(this[this.table设备数量表.单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.单价Column] = value;
                }
            }

            public decimal 合价 {
                get {
                    try {
                        return ((decimal)(this[this.table设备数量表.合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.合价Column] = value;
                }
            }

            public string 备注 {
                get {
                    try {
                        return ((string)(this[this.table设备数量表.备注Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table设备数量表.备注Column] = value;
                }
            }

        }
        
        /// <summary>
        ///设备数量表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 设备数量表RowChangeEvent : global::System.EventArgs {
            
            private 设备数量表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 设备数量表RowChangeEvent(设备数量表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 设备数量表Row Row {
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
        ///表示强类型数据表。
        ///</summary>
        public class 单项工程表六数据项DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column序号;

            private global::System.Data.DataColumn column编号;

            private global::System.Data.DataColumn column小型建筑物名称;

            private global::System.Data.DataColumn column单位;

            private global::System.Data.DataColumn column数量;

            private global::System.Data.DataColumn column单价;

            private global::System.Data.DataColumn column合价;

            private global::System.Data.DataColumn column备注;

            public 单项工程表六数据项DataTable() {
                this.TableName = "单项工程表六数据项";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 序号Column {
                get {
                    return this.column序号;
                }
            }

            internal global::System.Data.DataColumn 编号Column {
                get {
                    return this.column编号;
                }
            }

            internal global::System.Data.DataColumn 小型建筑物名称Column {
                get {
                    return this.column小型建筑物名称;
                }
            }

            internal global::System.Data.DataColumn 单位Column {
                get {
                    return this.column单位;
                }
            }

            internal global::System.Data.DataColumn 数量Column {
                get {
                    return this.column数量;
                }
            }

            internal global::System.Data.DataColumn 单价Column {
                get {
                    return this.column单价;
                }
            }

            internal global::System.Data.DataColumn 合价Column {
                get {
                    return this.column合价;
                }
            }

            internal global::System.Data.DataColumn 备注Column {
                get {
                    return this.column备注;
                }
            }

            
            public event 单项工程表六数据项RowChangeEventHandler 单项工程表六数据项RowChanged;
            
            public event 单项工程表六数据项RowChangeEventHandler 单项工程表六数据项RowChanging;
            
            public event 单项工程表六数据项RowChangeEventHandler 单项工程表六数据项RowDeleted;
            
            public event 单项工程表六数据项RowChangeEventHandler 单项工程表六数据项RowDeleting;
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                单项工程表六数据项DataTable cln = ((单项工程表六数据项DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 单项工程表六数据项DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column序号 = base.Columns["序号"];
                this.column编号 = base.Columns["编号"];
                this.column小型建筑物名称 = base.Columns["小型建筑物名称"];
                this.column单位 = base.Columns["单位"];
                this.column数量 = base.Columns["数量"];
                this.column单价 = base.Columns["单价"];
                this.column合价 = base.Columns["合价"];
                this.column备注 = base.Columns["备注"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column序号 = new global::System.Data.DataColumn("序号", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column序号);
                this.column编号 = new global::System.Data.DataColumn("编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column编号);
                this.column小型建筑物名称 = new global::System.Data.DataColumn("小型建筑物名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column小型建筑物名称);
                this.column单位 = new global::System.Data.DataColumn("单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单位);
                this.column数量 = new global::System.Data.DataColumn("数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column数量);
                this.column单价 = new global::System.Data.DataColumn("单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单价);
                this.column合价 = new global::System.Data.DataColumn("合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column合价);
                this.column备注 = new global::System.Data.DataColumn("备注", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column备注);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey5", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 单项工程表六数据项Row New单项工程表六数据项Row() {
                return ((单项工程表六数据项Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 单项工程表六数据项Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(单项工程表六数据项Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.单项工程表六数据项RowChanged != null)) {
                    this.单项工程表六数据项RowChanged(this, new 单项工程表六数据项RowChangeEvent(((单项工程表六数据项Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.单项工程表六数据项RowChanging != null)) {
                    this.单项工程表六数据项RowChanging(this, new 单项工程表六数据项RowChangeEvent(((单项工程表六数据项Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.单项工程表六数据项RowDeleted != null)) {
                    this.单项工程表六数据项RowDeleted(this, new 单项工程表六数据项RowChangeEvent(((单项工程表六数据项Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.单项工程表六数据项RowDeleting != null)) {
                    this.单项工程表六数据项RowDeleting(this, new 单项工程表六数据项RowChangeEvent(((单项工程表六数据项Row)(e.Row)), e.Action));
                }
            }
        }
        
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程表六数据项Row : global::System.Data.DataRow {
            
            private 单项工程表六数据项DataTable table单项工程表六数据项;
            
            internal 单项工程表六数据项Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table单项工程表六数据项 = ((单项工程表六数据项DataTable)(this.Table));
            }
            
            public int 序号 {
                get {
                    try {
                        return ((int)(this[this.table单项工程表六数据项.序号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.序号Column] = value;
                }
            }

            public string 编号 {
                get {
                    try {
                        return ((string)(this[this.table单项工程表六数据项.编号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.编号Column] = value;
                }
            }

            public string 小型建筑物名称 {
                get {
                    try {
                        return ((string)(this[this.table单项工程表六数据项.小型建筑物名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.小型建筑物名称Column] = value;
                }
            }

            public string 单位 {
                get {
                    try {
                        return ((string)(this[this.table单项工程表六数据项.单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.单位Column] = value;
                }
            }

            public decimal 数量 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程表六数据项.数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.数量Column] = value;
                }
            }

            public decimal 单价 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程表六数据项.单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.单价Column] = value;
                }
            }

            public decimal 合价 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程表六数据项.合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.合价Column] = value;
                }
            }

            public string 备注 {
                get {
                    try {
                        return ((string)(this[this.table单项工程表六数据项.备注Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程表六数据项.备注Column] = value;
                }
            }

        }
        
        /// <summary>
        ///单项工程表六数据项行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程表六数据项RowChangeEvent : global::System.EventArgs {
            
            private 单项工程表六数据项Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 单项工程表六数据项RowChangeEvent(单项工程表六数据项Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 单项工程表六数据项Row Row {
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
        ///表示强类型数据表。
        ///</summary>
        public class 单项工程材料分段表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn column单项工程ID;

            private global::System.Data.DataColumn column主要材料;

            private global::System.Data.DataColumn column序号;

            private global::System.Data.DataColumn column描述;

            private global::System.Data.DataColumn column光缆类运杂费费率;

            private global::System.Data.DataColumn column电缆类运杂费费率;

            private global::System.Data.DataColumn column钢材类运杂费费率;

            private global::System.Data.DataColumn column木材类运杂费费率;

            private global::System.Data.DataColumn column水泥类运杂费费率;

            private global::System.Data.DataColumn column塑料类运杂费费率;

            private global::System.Data.DataColumn column供销部门手续费费率;

            private global::System.Data.DataColumn column采购及保管费费率;

            private global::System.Data.DataColumn column运输保险费费率;

            public 单项工程材料分段表DataTable() {
                this.TableName = "单项工程材料分段表";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            internal global::System.Data.DataColumn 单项工程IDColumn {
                get {
                    return this.column单项工程ID;
                }
            }

            internal global::System.Data.DataColumn 主要材料Column {
                get {
                    return this.column主要材料;
                }
            }

            internal global::System.Data.DataColumn 序号Column {
                get {
                    return this.column序号;
                }
            }

            internal global::System.Data.DataColumn 描述Column {
                get {
                    return this.column描述;
                }
            }

            internal global::System.Data.DataColumn 光缆类运杂费费率Column {
                get {
                    return this.column光缆类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 电缆类运杂费费率Column {
                get {
                    return this.column电缆类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 钢材类运杂费费率Column {
                get {
                    return this.column钢材类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 木材类运杂费费率Column {
                get {
                    return this.column木材类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 水泥类运杂费费率Column {
                get {
                    return this.column水泥类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 塑料类运杂费费率Column {
                get {
                    return this.column塑料类运杂费费率;
                }
            }

            internal global::System.Data.DataColumn 供销部门手续费费率Column {
                get {
                    return this.column供销部门手续费费率;
                }
            }

            internal global::System.Data.DataColumn 采购及保管费费率Column {
                get {
                    return this.column采购及保管费费率;
                }
            }

            internal global::System.Data.DataColumn 运输保险费费率Column {
                get {
                    return this.column运输保险费费率;
                }
            }

            
            public event 单项工程材料分段表RowChangeEventHandler 单项工程材料分段表RowChanged;
            
            public event 单项工程材料分段表RowChangeEventHandler 单项工程材料分段表RowChanging;
            
            public event 单项工程材料分段表RowChangeEventHandler 单项工程材料分段表RowDeleted;
            
            public event 单项工程材料分段表RowChangeEventHandler 单项工程材料分段表RowDeleting;
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                单项工程材料分段表DataTable cln = ((单项工程材料分段表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 单项工程材料分段表DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column主要材料 = base.Columns["主要材料"];
                this.column序号 = base.Columns["序号"];
                this.column描述 = base.Columns["描述"];
                this.column光缆类运杂费费率 = base.Columns["光缆类运杂费费率"];
                this.column电缆类运杂费费率 = base.Columns["电缆类运杂费费率"];
                this.column钢材类运杂费费率 = base.Columns["钢材类运杂费费率"];
                this.column木材类运杂费费率 = base.Columns["木材类运杂费费率"];
                this.column水泥类运杂费费率 = base.Columns["水泥类运杂费费率"];
                this.column塑料类运杂费费率 = base.Columns["塑料类运杂费费率"];
                this.column供销部门手续费费率 = base.Columns["供销部门手续费费率"];
                this.column采购及保管费费率 = base.Columns["采购及保管费费率"];
                this.column运输保险费费率 = base.Columns["运输保险费费率"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column主要材料 = new global::System.Data.DataColumn("主要材料", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column主要材料);
                this.column序号 = new global::System.Data.DataColumn("序号", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column序号);
                this.column描述 = new global::System.Data.DataColumn("描述", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column描述);
                this.column光缆类运杂费费率 = new global::System.Data.DataColumn("光缆类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column光缆类运杂费费率);
                this.column电缆类运杂费费率 = new global::System.Data.DataColumn("电缆类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column电缆类运杂费费率);
                this.column钢材类运杂费费率 = new global::System.Data.DataColumn("钢材类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column钢材类运杂费费率);
                this.column木材类运杂费费率 = new global::System.Data.DataColumn("木材类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column木材类运杂费费率);
                this.column水泥类运杂费费率 = new global::System.Data.DataColumn("水泥类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column水泥类运杂费费率);
                this.column塑料类运杂费费率 = new global::System.Data.DataColumn("塑料类运杂费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column塑料类运杂费费率);
                this.column供销部门手续费费率 = new global::System.Data.DataColumn("供销部门手续费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column供销部门手续费费率);
                this.column采购及保管费费率 = new global::System.Data.DataColumn("采购及保管费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column采购及保管费费率);
                this.column运输保险费费率 = new global::System.Data.DataColumn("运输保险费费率", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column运输保险费费率);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey6", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 单项工程材料分段表Row New单项工程材料分段表Row() {
                return ((单项工程材料分段表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 单项工程材料分段表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(单项工程材料分段表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.单项工程材料分段表RowChanged != null)) {
                    this.单项工程材料分段表RowChanged(this, new 单项工程材料分段表RowChangeEvent(((单项工程材料分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.单项工程材料分段表RowChanging != null)) {
                    this.单项工程材料分段表RowChanging(this, new 单项工程材料分段表RowChangeEvent(((单项工程材料分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.单项工程材料分段表RowDeleted != null)) {
                    this.单项工程材料分段表RowDeleted(this, new 单项工程材料分段表RowChangeEvent(((单项工程材料分段表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.单项工程材料分段表RowDeleting != null)) {
                    this.单项工程材料分段表RowDeleting(this, new 单项工程材料分段表RowChangeEvent(((单项工程材料分段表Row)(e.Row)), e.Action));
                }
            }
        }
        
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程材料分段表Row : global::System.Data.DataRow {
            
            private 单项工程材料分段表DataTable table单项工程材料分段表;
            
            internal 单项工程材料分段表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table单项工程材料分段表 = ((单项工程材料分段表DataTable)(this.Table));
            }
            
            public int ID {
                get {
                    return ((int)(this[this.table单项工程材料分段表.IDColumn]));
                }
                set {
                    this[this.table单项工程材料分段表.IDColumn] = value;
                }
            }

            public int 主要材料 {
                get {
                    try {
                        return ((int)(this[this.table单项工程材料分段表.主要材料Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.主要材料Column] = value;
                }
            }

            public int 序号 {
                get {
                    try {
                        return ((int)(this[this.table单项工程材料分段表.序号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.序号Column] = value;
                }
            }

            public string 描述 {
                get {
                    try {
                        return ((string)(this[this.table单项工程材料分段表.描述Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.描述Column] = value;
                }
            }

            public decimal 光缆类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.光缆类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.光缆类运杂费费率Column] = value;
                }
            }

            public decimal 电缆类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.电缆类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.电缆类运杂费费率Column] = value;
                }
            }

            public decimal 钢材类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.钢材类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.钢材类运杂费费率Column] = value;
                }
            }

            public decimal 木材类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.木材类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.木材类运杂费费率Column] = value;
                }
            }

            public decimal 水泥类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.水泥类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.水泥类运杂费费率Column] = value;
                }
            }

            public decimal 塑料类运杂费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.塑料类运杂费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.塑料类运杂费费率Column] = value;
                }
            }

            public decimal 供销部门手续费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.供销部门手续费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.供销部门手续费费率Column] = value;
                }
            }

            public decimal 采购及保管费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.采购及保管费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.采购及保管费费率Column] = value;
                }
            }

            public decimal 运输保险费费率 {
                get {
                    try {
                        return ((decimal)(this[this.table单项工程材料分段表.运输保险费费率Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table单项工程材料分段表.运输保险费费率Column] = value;
                }
            }

        }
        
        /// <summary>
        ///单项工程材料分段表行更改事件的参数。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public class 单项工程材料分段表RowChangeEvent : global::System.EventArgs {
            
            private 单项工程材料分段表Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public 单项工程材料分段表RowChangeEvent(单项工程材料分段表Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public 单项工程材料分段表Row Row {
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
    }
}

namespace brareria.RenraTia.导旧版成捷迅.DatasetImportTableAdapters {
}
