namespace brareria.RenraTia.导旧版成捷迅
{
    
    
    /// <summary>
    ///表示强类型数据集。
    ///</summary>
    public partial class DatasetImport : global::System.Data.DataSet {
        
        /// <summary>
        ///表示强类型数据表。
        ///</summary>
        public partial class 材料数量表DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn column计算公式;
            
            private global::System.Data.DataColumn column计算数量;
            
            private global::System.Data.DataColumn column总数量;
            
            private global::System.Data.DataColumn column单价;
            
            private global::System.Data.DataColumn column合价;
            
            private global::System.Data.DataColumn column标志;
            
            private global::System.Data.DataColumn column备注;
            
            private global::System.Data.DataColumn column定额ID;
            
            private global::System.Data.DataColumn column材料来源ID;
            
            private global::System.Data.DataColumn column实际总数量;
            
            private global::System.Data.DataColumn column利库段ID;
            
            private global::System.Data.DataColumn column利旧段ID;
            
            private global::System.Data.DataColumn column利库单价;
            
            private global::System.Data.DataColumn column利旧单价;
            
            private global::System.Data.DataColumn column利库合价;
            
            private global::System.Data.DataColumn column利旧合价;
            
            private global::System.Data.DataColumn column利库数量;
            
            private global::System.Data.DataColumn column利旧数量;
            
            private global::System.Data.DataColumn column局供段ID;
            
            private global::System.Data.DataColumn column自筹段ID;
            
            private global::System.Data.DataColumn column局供单价;
            
            private global::System.Data.DataColumn column局供数量;
            
            private global::System.Data.DataColumn column局供合价;
            
            private global::System.Data.DataColumn column自筹数量;
            
            private global::System.Data.DataColumn column自筹单价;
            
            private global::System.Data.DataColumn column自筹合价;
            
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
            
            internal global::System.Data.DataColumn 定额IDColumn {
                get {
                    return this.column定额ID;
                }
            }
            
            internal global::System.Data.DataColumn 材料来源IDColumn {
                get {
                    return this.column材料来源ID;
                }
            }
            
            internal global::System.Data.DataColumn 实际总数量Column {
                get {
                    return this.column实际总数量;
                }
            }
            
            internal global::System.Data.DataColumn 利库段IDColumn {
                get {
                    return this.column利库段ID;
                }
            }
            
            internal global::System.Data.DataColumn 利旧段IDColumn {
                get {
                    return this.column利旧段ID;
                }
            }
            
            internal global::System.Data.DataColumn 利库单价Column {
                get {
                    return this.column利库单价;
                }
            }
            
            internal global::System.Data.DataColumn 利旧单价Column {
                get {
                    return this.column利旧单价;
                }
            }
            
            internal global::System.Data.DataColumn 利库合价Column {
                get {
                    return this.column利库合价;
                }
            }
            
            internal global::System.Data.DataColumn 利旧合价Column {
                get {
                    return this.column利旧合价;
                }
            }
            
            internal global::System.Data.DataColumn 利库数量Column {
                get {
                    return this.column利库数量;
                }
            }
            
            internal global::System.Data.DataColumn 利旧数量Column {
                get {
                    return this.column利旧数量;
                }
            }
            
            internal global::System.Data.DataColumn 局供段IDColumn {
                get {
                    return this.column局供段ID;
                }
            }
            
            internal global::System.Data.DataColumn 自筹段IDColumn {
                get {
                    return this.column自筹段ID;
                }
            }
            
            internal global::System.Data.DataColumn 局供单价Column {
                get {
                    return this.column局供单价;
                }
            }
            
            internal global::System.Data.DataColumn 局供数量Column {
                get {
                    return this.column局供数量;
                }
            }
            
            internal global::System.Data.DataColumn 局供合价Column {
                get {
                    return this.column局供合价;
                }
            }
            
            internal global::System.Data.DataColumn 自筹数量Column {
                get {
                    return this.column自筹数量;
                }
            }
            
            internal global::System.Data.DataColumn 自筹单价Column {
                get {
                    return this.column自筹单价;
                }
            }
            
            internal global::System.Data.DataColumn 自筹合价Column {
                get {
                    return this.column自筹合价;
                }
            }
            
            public 材料数量表Row this[int index] {
                get {
                    return ((材料数量表Row)(this.Rows[index]));
                }
            }
            
            public event 材料数量表RowChangeEventHandler 材料数量表RowChanged;
            
            public event 材料数量表RowChangeEventHandler 材料数量表RowChanging;
            
            public event 材料数量表RowChangeEventHandler 材料数量表RowDeleted;
            
            public event 材料数量表RowChangeEventHandler 材料数量表RowDeleting;

            public void Add材料数量表Row(材料数量表Row row) {
                this.Rows.Add(row);
            }
            
            public 材料数量表Row Add材料数量表Row(
                        int 单项工程ID, 
                        string 材料编号, 
                        int 材料类别, 
                        int 材料主类, 
                        int 段ID, 
                        decimal 主要材料, 
                        string 材料名称, 
                        string 定额编号, 
                        string 规格型号, 
                        decimal 定额数量, 
                        string 单位, 
                        string 计算公式, 
                        decimal 计算数量, 
                        decimal 总数量, 
                        decimal 单价, 
                        decimal 合价, 
                        byte 标志, 
                        string 备注, 
                        int 定额ID, 
                        int 材料来源ID, 
                        decimal 实际总数量, 
                        int 利库段ID, 
                        int 利旧段ID, 
                        decimal 利库单价, 
                        decimal 利旧单价, 
                        decimal 利库合价, 
                        decimal 利旧合价, 
                        decimal 利库数量, 
                        decimal 利旧数量, 
                        int 局供段ID, 
                        int 自筹段ID, 
                        decimal 局供单价, 
                        decimal 局供数量, 
                        decimal 局供合价, 
                        decimal 自筹数量, 
                        decimal 自筹单价, 
                        decimal 自筹合价) {
                材料数量表Row rowTo材料数量表Row = ((材料数量表Row)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        单项工程ID,
                        材料编号,
                        材料类别,
                        材料主类,
                        段ID,
                        主要材料,
                        材料名称,
                        定额编号,
                        规格型号,
                        定额数量,
                        单位,
                        计算公式,
                        计算数量,
                        总数量,
                        单价,
                        合价,
                        标志,
                        备注,
                        定额ID,
                        材料来源ID,
                        实际总数量,
                        利库段ID,
                        利旧段ID,
                        利库单价,
                        利旧单价,
                        利库合价,
                        利旧合价,
                        利库数量,
                        利旧数量,
                        局供段ID,
                        自筹段ID,
                        局供单价,
                        局供数量,
                        局供合价,
                        自筹数量,
                        自筹单价,
                        自筹合价};
                rowTo材料数量表Row.ItemArray = columnValuesArray;
                this.Rows.Add(rowTo材料数量表Row);
                return rowTo材料数量表Row;
            }
            
            public 材料数量表Row FindByID(int ID) {
                return ((材料数量表Row)(this.Rows.Find(new object[] {
                            ID})));
            }
            
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                材料数量表DataTable cln = ((材料数量表DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new 材料数量表DataTable();
            }
            
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.column单项工程ID = base.Columns["单项工程ID"];
                this.column材料编号 = base.Columns["材料编号"];
                this.column材料类别 = base.Columns["材料类别"];
                this.column材料主类 = base.Columns["材料主类"];
                this.column段ID = base.Columns["段ID"];
                this.column主要材料 = base.Columns["主要材料"];
                this.column材料名称 = base.Columns["材料名称"];
                this.column定额编号 = base.Columns["定额编号"];
                this.column规格型号 = base.Columns["规格型号"];
                this.column定额数量 = base.Columns["定额数量"];
                this.column单位 = base.Columns["单位"];
                this.column计算公式 = base.Columns["计算公式"];
                this.column计算数量 = base.Columns["计算数量"];
                this.column总数量 = base.Columns["总数量"];
                this.column单价 = base.Columns["单价"];
                this.column合价 = base.Columns["合价"];
                this.column标志 = base.Columns["标志"];
                this.column备注 = base.Columns["备注"];
                this.column定额ID = base.Columns["定额ID"];
                this.column材料来源ID = base.Columns["材料来源ID"];
                this.column实际总数量 = base.Columns["实际总数量"];
                this.column利库段ID = base.Columns["利库段ID"];
                this.column利旧段ID = base.Columns["利旧段ID"];
                this.column利库单价 = base.Columns["利库单价"];
                this.column利旧单价 = base.Columns["利旧单价"];
                this.column利库合价 = base.Columns["利库合价"];
                this.column利旧合价 = base.Columns["利旧合价"];
                this.column利库数量 = base.Columns["利库数量"];
                this.column利旧数量 = base.Columns["利旧数量"];
                this.column局供段ID = base.Columns["局供段ID"];
                this.column自筹段ID = base.Columns["自筹段ID"];
                this.column局供单价 = base.Columns["局供单价"];
                this.column局供数量 = base.Columns["局供数量"];
                this.column局供合价 = base.Columns["局供合价"];
                this.column自筹数量 = base.Columns["自筹数量"];
                this.column自筹单价 = base.Columns["自筹单价"];
                this.column自筹合价 = base.Columns["自筹合价"];
            }
            
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.column单项工程ID = new global::System.Data.DataColumn("单项工程ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单项工程ID);
                this.column材料编号 = new global::System.Data.DataColumn("材料编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column材料编号);
                this.column材料类别 = new global::System.Data.DataColumn("材料类别", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column材料类别);
                this.column材料主类 = new global::System.Data.DataColumn("材料主类", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column材料主类);
                this.column段ID = new global::System.Data.DataColumn("段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column段ID);
                this.column主要材料 = new global::System.Data.DataColumn("主要材料", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column主要材料);
                this.column材料名称 = new global::System.Data.DataColumn("材料名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column材料名称);
                this.column定额编号 = new global::System.Data.DataColumn("定额编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额编号);
                this.column规格型号 = new global::System.Data.DataColumn("规格型号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column规格型号);
                this.column定额数量 = new global::System.Data.DataColumn("定额数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额数量);
                this.column单位 = new global::System.Data.DataColumn("单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单位);
                this.column计算公式 = new global::System.Data.DataColumn("计算公式", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计算公式);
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
                this.column定额ID = new global::System.Data.DataColumn("定额ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column定额ID);
                this.column材料来源ID = new global::System.Data.DataColumn("材料来源ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column材料来源ID);
                this.column实际总数量 = new global::System.Data.DataColumn("实际总数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column实际总数量);
                this.column利库段ID = new global::System.Data.DataColumn("利库段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利库段ID);
                this.column利旧段ID = new global::System.Data.DataColumn("利旧段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利旧段ID);
                this.column利库单价 = new global::System.Data.DataColumn("利库单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利库单价);
                this.column利旧单价 = new global::System.Data.DataColumn("利旧单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利旧单价);
                this.column利库合价 = new global::System.Data.DataColumn("利库合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利库合价);
                this.column利旧合价 = new global::System.Data.DataColumn("利旧合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利旧合价);
                this.column利库数量 = new global::System.Data.DataColumn("利库数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利库数量);
                this.column利旧数量 = new global::System.Data.DataColumn("利旧数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column利旧数量);
                this.column局供段ID = new global::System.Data.DataColumn("局供段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column局供段ID);
                this.column自筹段ID = new global::System.Data.DataColumn("自筹段ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column自筹段ID);
                this.column局供单价 = new global::System.Data.DataColumn("局供单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column局供单价);
                this.column局供数量 = new global::System.Data.DataColumn("局供数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column局供数量);
                this.column局供合价 = new global::System.Data.DataColumn("局供合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column局供合价);
                this.column自筹数量 = new global::System.Data.DataColumn("自筹数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column自筹数量);
                this.column自筹单价 = new global::System.Data.DataColumn("自筹单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column自筹单价);
                this.column自筹合价 = new global::System.Data.DataColumn("自筹合价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column自筹合价);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DatasetImportKey4", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AutoIncrement = true;
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
            }
            
            public 材料数量表Row New材料数量表Row() {
                return ((材料数量表Row)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 材料数量表Row(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(材料数量表Row);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.材料数量表RowChanged != null)) {
                    this.材料数量表RowChanged(this, new 材料数量表RowChangeEvent(((材料数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.材料数量表RowChanging != null)) {
                    this.材料数量表RowChanging(this, new 材料数量表RowChangeEvent(((材料数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.材料数量表RowDeleted != null)) {
                    this.材料数量表RowDeleted(this, new 材料数量表RowChangeEvent(((材料数量表Row)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.材料数量表RowDeleting != null)) {
                    this.材料数量表RowDeleting(this, new 材料数量表RowChangeEvent(((材料数量表Row)(e.Row)), e.Action));
                }
            }

            public void Remove材料数量表Row(材料数量表Row row) {
                this.Rows.Remove(row);
            }
        }
    
        /// <summary>
        ///表示强类型数据行。
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class 材料数量表Row : global::System.Data.DataRow {
            
            private 材料数量表DataTable table材料数量表;

            internal 材料数量表Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table材料数量表 = ((材料数量表DataTable)(this.Table));
            }
            
            public int ID {
                get {
                    return ((int)(this[this.table材料数量表.IDColumn]));
                }
                set {
                    this[this.table材料数量表.IDColumn] = value;
                }
            }
            
            public int 单项工程ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.单项工程IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.单项工程IDColumn] = value;
                }
            }
            
            public string 材料编号 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.材料编号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.材料编号Column] = value;
                }
            }
            
            public int 材料类别 {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.材料类别Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.材料类别Column] = value;
                }
            }
            
            public int 材料主类 {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.材料主类Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.材料主类Column] = value;
                }
            }
            
            public int 段ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.段IDColumn] = value;
                }
            }
            
            public decimal 主要材料 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.主要材料Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.主要材料Column] = value;
                }
            }
            
            public string 材料名称 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.材料名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.材料名称Column] = value;
                }
            }
            
            public string 定额编号 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.定额编号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.定额编号Column] = value;
                }
            }
            
            public string 规格型号 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.规格型号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.规格型号Column] = value;
                }
            }
            
            public decimal 定额数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.定额数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.定额数量Column] = value;
                }
            }
            
            public string 单位 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.单位Column] = value;
                }
            }
            
            public string 计算公式 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.计算公式Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.计算公式Column] = value;
                }
            }
            
            public decimal 计算数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.计算数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.计算数量Column] = value;
                }
            }
            
            public decimal 总数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.总数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.总数量Column] = value;
                }
            }
            
            public decimal 单价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.单价Column] = value;
                }
            }
            
            public decimal 合价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.合价Column] = value;
                }
            }
            
            public byte 标志 {
                get {
                    try {
                        return ((byte)(this[this.table材料数量表.标志Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.标志Column] = value;
                }
            }
            
            public string 备注 {
                get {
                    try {
                        return ((string)(this[this.table材料数量表.备注Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.备注Column] = value;
                }
            }
            
            public int 定额ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.定额IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.定额IDColumn] = value;
                }
            }
            
            public int 材料来源ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.材料来源IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.材料来源IDColumn] = value;
                }
            }
            
            public decimal 实际总数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.实际总数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.实际总数量Column] = value;
                }
            }
            
            public int 利库段ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.利库段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利库段IDColumn] = value;
                }
            }
            
            public int 利旧段ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.利旧段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利旧段IDColumn] = value;
                }
            }
            
            public decimal 利库单价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利库单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利库单价Column] = value;
                }
            }
            
            public decimal 利旧单价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利旧单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利旧单价Column] = value;
                }
            }
            
            public decimal 利库合价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利库合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利库合价Column] = value;
                }
            }
            
            public decimal 利旧合价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利旧合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利旧合价Column] = value;
                }
            }
            
            public decimal 利库数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利库数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利库数量Column] = value;
                }
            }
            
            public decimal 利旧数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.利旧数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.利旧数量Column] = value;
                }
            }
            
            public int 局供段ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.局供段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.局供段IDColumn] = value;
                }
            }
            
            public int 自筹段ID {
                get {
                    try {
                        return ((int)(this[this.table材料数量表.自筹段IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.自筹段IDColumn] = value;
                }
            }
            
            public decimal 局供单价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.局供单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.局供单价Column] = value;
                }
            }
            
            public decimal 局供数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.局供数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.局供数量Column] = value;
                }
            }
            
            public decimal 局供合价 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.局供合价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.局供合价Column] = value;
                }
            }
            
            public decimal 自筹数量 {
                get {
                    try {
                        return ((decimal)(this[this.table材料数量表.自筹数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.table材料数量表.自筹数量Column] = value;
                }
            }
        }
    }
}
