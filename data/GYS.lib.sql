-- The ration (system) library GYS.lib that the program opens at start (the Jet library; data/data.targets
-- turns this script into the SQLite file beside the program): ration libraries and their books,
-- material, device, machine and instrument libraries, fee libraries, lookups, and the wizard templates
-- that a new single project is copied from (keyed by 信息ID where the project file has 单项工程ID).
--
-- Column names, order and types are those the program's code relies on. Jet types as declared here:
--   INTEGER PRIMARY KEY AUTOINCREMENT   autonumber (read as Int32, never reused)
--   LONG                                long integer (Int32)
--   DECIMAL(18,4)                       currency/decimal (Decimal)
--   DOUBLE                              double (Double)
--   TEXT / MEMO ... COLLATE NOCASE      text; Jet compares text without regard to case
--   BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
--                                       yes/no (Boolean); never null, as in Jet
-- Numbers default to 0 as the fields of the original file did. Tables the program creates itself when
-- they are missing (R_工程监理费费率表, 水电蒸汽费表, 冬雨季施工增加费, 造价指标定额范围表,
-- 长线修改概预算取费控制模板表) are left out.

BEGIN TRANSACTION;

CREATE TABLE [定额库名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库名称] TEXT(255) COLLATE NOCASE,
    [排列序号] LONG DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [系统标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [材料库名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [名称] TEXT(255) COLLATE NOCASE,
    [排列序号] LONG DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [系统标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [设备库名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [名称] TEXT(255) COLLATE NOCASE,
    [排列序号] LONG DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [系统标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [机械库名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [名称] TEXT(255) COLLATE NOCASE,
    [排列序号] LONG DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [系统标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [工程费率库名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [费率库名称] TEXT(255) COLLATE NOCASE,
    [费率标志] TEXT(255) COLLATE NOCASE,
    [排列序号] LONG DEFAULT 0,
    [系统标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [定额手册名表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [手册序号] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [定额手册章表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手册ID] LONG DEFAULT 0,
    [章序号] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [定额手册节表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [章ID] LONG DEFAULT 0,
    [节序号] LONG DEFAULT 0,
    [小节序号] LONG DEFAULT 0,
    [节名称] TEXT(255) COLLATE NOCASE,
    [小节名称] TEXT(255) COLLATE NOCASE,
    [起始编号] TEXT(255) COLLATE NOCASE,
    [终止编号] TEXT(255) COLLATE NOCASE,
    [工作内容] MEMO COLLATE NOCASE,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [标准定额表] (
    [定额编号] TEXT(255) COLLATE NOCASE,
    [小节ID] LONG DEFAULT 0,
    [定额库ID] LONG DEFAULT 0,
    [条目名称] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [技工工日] DECIMAL(18,4) DEFAULT 0,
    [普工工日] DECIMAL(18,4) DEFAULT 0,
    [显示] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [技术参数] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([定额编号], [小节ID])
);
CREATE TABLE [定额材料表] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [小节ID] LONG DEFAULT 0,
    [定额编号] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [回收主材] LONG DEFAULT 0,
    [回收数量] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [X定额材料表] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [小节ID] LONG DEFAULT 0,
    [定额编号] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [回收主材] LONG DEFAULT 0,
    [回收数量] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [类索引] LONG DEFAULT 0,
    [组索引] LONG DEFAULT 0
);
CREATE TABLE [定额机械表] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [小节ID] LONG DEFAULT 0,
    [定额编号] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [定额仪器仪表表] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [小节ID] LONG DEFAULT 0,
    [定额编号] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [定额显示方案表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [章ID] LONG DEFAULT 0,
    [节ID] LONG DEFAULT 0
);
CREATE TABLE [标准材料表] (
    [国标编码] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [材料库ID] LONG DEFAULT 0,
    [类别ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [本地价] DECIMAL(18,4) DEFAULT 0,
    [本省价] DECIMAL(18,4) DEFAULT 0,
    [部颁价] DECIMAL(18,4) DEFAULT 0,
    [预算价] DECIMAL(18,4) DEFAULT 0,
    [出厂价] DECIMAL(18,4) DEFAULT 0,
    [合同价] DECIMAL(18,4) DEFAULT 0,
    [自定义价] DECIMAL(18,4) DEFAULT 0,
    [调价系数] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([材料库ID], [部标编码])
);
CREATE TABLE [材料主类表] (
    [ID] LONG,
    [类别名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([ID])
);
CREATE TABLE [材料类别表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [材料主类ID] LONG DEFAULT 0,
    [父类ID] LONG DEFAULT 0,
    [类别名称] TEXT(255) COLLATE NOCASE,
    [显示] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [材料来源名称表] (
    [ID] LONG,
    [来源名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([ID])
);
CREATE TABLE [标准设备表] (
    [国标编码] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [设备库ID] LONG DEFAULT 0,
    [类别ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [本地价] DECIMAL(18,4) DEFAULT 0,
    [本省价] DECIMAL(18,4) DEFAULT 0,
    [部颁价] DECIMAL(18,4) DEFAULT 0,
    [预算价] DECIMAL(18,4) DEFAULT 0,
    [出厂价] DECIMAL(18,4) DEFAULT 0,
    [合同价] DECIMAL(18,4) DEFAULT 0,
    [自定义价] DECIMAL(18,4) DEFAULT 0,
    [调价系数] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([设备库ID], [部标编码])
);
CREATE TABLE [标准设备下级表] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [主设备部标编码] TEXT(255) COLLATE NOCASE,
    [设备库ID] LONG DEFAULT 0,
    [类别ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [本地价] DECIMAL(18,4) DEFAULT 0,
    [本省价] DECIMAL(18,4) DEFAULT 0,
    [部颁价] DECIMAL(18,4) DEFAULT 0,
    [预算价] DECIMAL(18,4) DEFAULT 0,
    [出厂价] DECIMAL(18,4) DEFAULT 0,
    [合同价] DECIMAL(18,4) DEFAULT 0,
    [自定义价] DECIMAL(18,4) DEFAULT 0,
    [调价系数] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [设备类别表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [类别名称] TEXT(255) COLLATE NOCASE
);
CREATE TABLE [设备安装类别表] (
    [ID] LONG,
    [设备类别描述] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([ID])
);
CREATE TABLE [标准机械表] (
    [国标编码] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [机械库ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [全国价] DECIMAL(18,4) DEFAULT 0,
    [地方价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([机械库ID], [部标编码])
);
CREATE TABLE [标准仪器仪表表] (
    [国标编码] TEXT(255) COLLATE NOCASE,
    [部标编码] TEXT(255) COLLATE NOCASE,
    [仪器仪表库ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [全国价] DECIMAL(18,4) DEFAULT 0,
    [地方价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([仪器仪表库ID], [部标编码])
);
CREATE TABLE [引进设备表] (
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [外文名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [外币单价] DECIMAL(18,4) DEFAULT 0,
    [类别] TEXT(255) COLLATE NOCASE,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([部标编码])
);
CREATE TABLE [引进材料表] (
    [部标编码] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [外文名称] TEXT(255) COLLATE NOCASE,
    [规格型号] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [外币单价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([部标编码])
);
CREATE TABLE [小型建筑工程量表] (
    [编号] TEXT(255) COLLATE NOCASE,
    [名称] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [单价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([编号])
);
CREATE TABLE [计量单位表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [单位名称] TEXT(255),
    [小数位数] LONG DEFAULT 0,
    [类别] TEXT(255) COLLATE NOCASE,
    [取舍方法] LONG DEFAULT 0
);
CREATE TABLE [费率名称表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [名称] TEXT(255) COLLATE NOCASE,
    [百分比] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [费率表表一] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [费率库ID] LONG DEFAULT 0,
    [表名ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [条件] TEXT(255) COLLATE NOCASE,
    [基数] TEXT(255) COLLATE NOCASE,
    [费率值] DOUBLE DEFAULT 0
);
CREATE TABLE [费率表表二] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [费率库ID] LONG DEFAULT 0,
    [表名ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [条件] TEXT(255) COLLATE NOCASE,
    [基数] TEXT(255) COLLATE NOCASE,
    [费率值] DOUBLE DEFAULT 0
);
CREATE TABLE [费率表表三] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [费率库ID] LONG DEFAULT 0,
    [表名ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [条件] TEXT(255) COLLATE NOCASE,
    [基数] TEXT(255) COLLATE NOCASE,
    [费率值] DOUBLE DEFAULT 0
);
CREATE TABLE [费率表表四] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [费率库ID] LONG DEFAULT 0,
    [表名ID] LONG DEFAULT 0,
    [名称] TEXT(255) COLLATE NOCASE,
    [条件] TEXT(255) COLLATE NOCASE,
    [基数] TEXT(255) COLLATE NOCASE,
    [费率值] DOUBLE DEFAULT 0
);
CREATE TABLE [计算公式表] (
    [序号] LONG,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [计算公式] MEMO COLLATE NOCASE,
    PRIMARY KEY ([序号])
);
CREATE TABLE [拆扩更系数表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [标志] TEXT(255) COLLATE NOCASE,
    [人工系数] DECIMAL(18,4) DEFAULT 0,
    [机械系数] DECIMAL(18,4) DEFAULT 0,
    [材料系数] DECIMAL(18,4) DEFAULT 0,
    [起始编号] TEXT(255) COLLATE NOCASE,
    [终止编号] TEXT(255) COLLATE NOCASE,
    [说明] TEXT(255) COLLATE NOCASE
);
CREATE TABLE [货币名称表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [外币名称] TEXT(255) COLLATE NOCASE,
    [美元兑换费率] DECIMAL(18,4) DEFAULT 0,
    [人民币兑换费率] DECIMAL(18,4) DEFAULT 0
);
CREATE TABLE [引进工程费率库] (
    [IID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [取费标志] TEXT(255) COLLATE NOCASE,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [费率] DECIMAL(18,4) DEFAULT 0,
    [立即数标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [工程主类名表] (
    [主类ID] LONG,
    [主类名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([主类ID])
);
CREATE TABLE [工程类别表] (
    [主类ID] LONG,
    [类别ID] LONG,
    [工程名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([主类ID], [类别ID])
);
CREATE TABLE [设计人员表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [姓名] TEXT(255) COLLATE NOCASE,
    [性别] TEXT(255) COLLATE NOCASE,
    [工作部门] TEXT(255) COLLATE NOCASE,
    [概预算证号] TEXT(255) COLLATE NOCASE,
    [单位代码] TEXT(255) COLLATE NOCASE
);
CREATE TABLE [建设单位表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [单位名称] TEXT(255) COLLATE NOCASE,
    [单位代码] TEXT(255) COLLATE NOCASE,
    [标志] TEXT(255) COLLATE NOCASE
);
CREATE TABLE [打印设置控制表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [打印控制名称] TEXT(255) COLLATE NOCASE,
    [打印机] TEXT(255) COLLATE NOCASE,
    [打印方向] LONG DEFAULT 0,
    [打印纸张] TEXT(255) COLLATE NOCASE,
    [左边距] LONG DEFAULT 0,
    [右边距] LONG DEFAULT 0,
    [上边距] LONG DEFAULT 0,
    [下边距] LONG DEFAULT 0,
    [标题字体] TEXT(255) COLLATE NOCASE,
    [标题大小] DOUBLE DEFAULT 0,
    [正文字体] TEXT(255) COLLATE NOCASE,
    [正文大小] DOUBLE DEFAULT 0,
    [尾注字体] TEXT(255) COLLATE NOCASE,
    [尾注大小] DOUBLE DEFAULT 0
);
CREATE TABLE [版本描述表] (
    [最低兼容版本字串] TEXT(255) COLLATE NOCASE
);
CREATE TABLE [概预算表格简名表] (
    [ID] LONG,
    [表格名称] TEXT(255) COLLATE NOCASE,
    [简称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([ID])
);
CREATE TABLE [工程向导名称表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [工程向导名称] TEXT(255) COLLATE NOCASE,
    [控制向导] LONG DEFAULT 0,
    [向导说明] MEMO COLLATE NOCASE
);
CREATE TABLE [系统控制表格名称表] (
    [向导ID] LONG,
    [表格名称] TEXT(255) COLLATE NOCASE,
    [信息ID] LONG DEFAULT 0,
    [表格说明] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([向导ID], [表格名称])
);
CREATE TABLE [单项工程工程控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [定额库ID] LONG DEFAULT 0,
    [定额库名称] TEXT(255) COLLATE NOCASE,
    [材料库ID] LONG DEFAULT 0,
    [设备库ID] LONG DEFAULT 0,
    [机械库ID] LONG DEFAULT 0,
    [费率库ID] LONG DEFAULT 0,
    [成建制普工] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [引进工程] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [工程类别] LONG DEFAULT 0,
    [工程性质] LONG DEFAULT 0,
    [建设阶段] LONG DEFAULT 0,
    [设计阶段] LONG DEFAULT 0,
    [施工资质] LONG DEFAULT 0,
    [工程归类码] LONG DEFAULT 0,
    [成建制普工参与比例] DECIMAL(18,4) DEFAULT 0
);
CREATE TABLE [单项工程总体取费信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [人工单价计取要求] LONG DEFAULT 0,
    [线路小时工取工日调整费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [管道工程城市规划管理费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [取施工包干普工津贴费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [打印定额编号后缀] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [设备类工程人工工日按技工工日处理] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [单项工程表一控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手工控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [预备费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [预备费基数包括外汇] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [引进设备单独计取预备费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [预备费费率控制] LONG DEFAULT 0,
    [预备费费率] DECIMAL(18,4) DEFAULT 0,
    [合计价格计算到元] LONG DEFAULT 0,
    [预备费显示名称] TEXT(255) COLLATE NOCASE,
    [千位显示] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [单项工程表二控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手工控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [附表主材取税金] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [光缆芯数] DECIMAL(18,4) DEFAULT 0,
    [光缆公里数] DECIMAL(18,4) DEFAULT 0,
    [有增项一] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [有增项二] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [增项一名称] TEXT(255) COLLATE NOCASE,
    [增项二名称] TEXT(255) COLLATE NOCASE,
    [工程干扰费调整系数] DECIMAL(18,4) DEFAULT 0,
    [工程干扰费控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [夜间施工增加费调整系数] DECIMAL(18,4) DEFAULT 0,
    [夜间施工增加费控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [冬雨季施工增加费调整系数] DECIMAL(18,4) DEFAULT 0,
    [冬雨季施工增加费控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [特殊地区施工增加费调整系数] DECIMAL(18,4) DEFAULT 0,
    [特殊地区施工增加费控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [普工流动施工津贴调整系数] DECIMAL(18,4) DEFAULT 0,
    [普工流动施工津贴控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [计费标准A数量] DECIMAL(18,4) DEFAULT 0,
    [计费标准B数量] DECIMAL(18,4) DEFAULT 0,
    [计费标准C数量] DECIMAL(18,4) DEFAULT 0,
    [计费标准D数量] DECIMAL(18,4) DEFAULT 0,
    [计费标准E数量] DECIMAL(18,4) DEFAULT 0,
    [计费标准A费率] DECIMAL(18,4) DEFAULT 0,
    [计费标准B费率] DECIMAL(18,4) DEFAULT 0,
    [计费标准C费率] DECIMAL(18,4) DEFAULT 0,
    [计费标准D费率] DECIMAL(18,4) DEFAULT 0,
    [计费标准E费率] DECIMAL(18,4) DEFAULT 0
);
CREATE TABLE [单项工程表三控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手工控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [施工条件] LONG DEFAULT 0,
    [高原地区] LONG DEFAULT 0,
    [高原人工系数] DECIMAL(18,4) DEFAULT 0,
    [高原机械系数] DECIMAL(18,4) DEFAULT 0,
    [森林及沙漠地区] LONG DEFAULT 0,
    [森林人工系数] DECIMAL(18,4) DEFAULT 0,
    [森林机械系数] DECIMAL(18,4) DEFAULT 0,
    [工日调整100] DECIMAL(18,4) DEFAULT 0,
    [工日调整250] DECIMAL(18,4) DEFAULT 0,
    [分段输出] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [扩建定额特殊调整] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [工日调整] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [工日调整数量] DECIMAL(18,4) DEFAULT 0
);
CREATE TABLE [单项工程表四甲控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手工控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [设备购置费] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [机械台班单价] TEXT(255) COLLATE NOCASE,
    [国内主材单价] TEXT(255) COLLATE NOCASE,
    [国内设备单价] TEXT(255) COLLATE NOCASE,
    [设备运距] LONG DEFAULT 0,
    [光缆运距] LONG DEFAULT 0,
    [电缆运距] LONG DEFAULT 0,
    [钢材运距] LONG DEFAULT 0,
    [水泥运距] LONG DEFAULT 0,
    [木材运距] LONG DEFAULT 0,
    [塑料运距] LONG DEFAULT 0,
    [不需安视作交流引入安装] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [单项工程表五控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [手工控制] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [施工企业到工地] DECIMAL(18,4) DEFAULT 0,
    [成建制普工到工地] DECIMAL(18,4) DEFAULT 0,
    [设计新增人数] LONG DEFAULT 0,
    [大型机械调遣里程] DECIMAL(18,4) DEFAULT 0,
    [大型机械总吨位] DECIMAL(18,4) DEFAULT 0,
    [筹建机构] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [工程质量监督费单独计列] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [包工包料] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [施工队伍调遣费按单程计算] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [大型施工机械调遣费按单程处理] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [施工监理费按新标准] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [施工监理费计费额浮动] DECIMAL(18,4) DEFAULT 0,
    [机械数量1] DECIMAL(18,4) DEFAULT 0,
    [机械数量2] DECIMAL(18,4) DEFAULT 0,
    [机械数量3] DECIMAL(18,4) DEFAULT 0,
    [机械数量4] DECIMAL(18,4) DEFAULT 0,
    [机械数量5] DECIMAL(18,4) DEFAULT 0,
    [机械数量6] DECIMAL(18,4) DEFAULT 0,
    [机械数量7] DECIMAL(18,4) DEFAULT 0,
    [机械数量8] DECIMAL(18,4) DEFAULT 0,
    [机械数量9] DECIMAL(18,4) DEFAULT 0
);
CREATE TABLE [单项工程引进工程控制信息表] (
    [信息ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [结算外币ID] LONG DEFAULT 0,
    [结算外币名称] TEXT(255) COLLATE NOCASE,
    [合同外币ID] LONG DEFAULT 0,
    [合同外币名称] TEXT(255) COLLATE NOCASE,
    [合同外币兑换] DECIMAL(18,4) DEFAULT 0,
    [结算外币兑换] DECIMAL(18,4) DEFAULT 0,
    [使用合同外币] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [概预算表格编号] (
    [信息ID] LONG,
    [表格ID] LONG DEFAULT 0,
    [表格名称] TEXT(255) COLLATE NOCASE,
    [表格编号] TEXT(255) COLLATE NOCASE,
    [修改标志] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [是否打印] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [实际名称] TEXT(255) COLLATE NOCASE,
    [标准名称] TEXT(255) COLLATE NOCASE,
    [表格文号] TEXT(255) COLLATE NOCASE,
    [打印表名] TEXT(255) COLLATE NOCASE,
    [打印别名] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([信息ID], [表格ID])
);
CREATE TABLE [单项工程打印设置控制表] (
    [信息ID] LONG,
    [表格ID] LONG DEFAULT 0,
    [打印控制ID] LONG DEFAULT 0,
    PRIMARY KEY ([信息ID], [表格ID])
);
CREATE TABLE [单项工程材料分段表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [信息ID] LONG,
    [主要材料] LONG DEFAULT 0,
    [序号] LONG DEFAULT 0,
    [描述] TEXT(255) COLLATE NOCASE,
    [光缆类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [电缆类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [钢材类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [木材类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [水泥类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [塑料类运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [供销部门手续费费率] DECIMAL(18,4) DEFAULT 0,
    [包装费费率] DECIMAL(18,4) DEFAULT 0,
    [采购及保管费费率] DECIMAL(18,4) DEFAULT 0,
    [运输保险费费率] DECIMAL(18,4) DEFAULT 0,
    [新增加费率1] DECIMAL(18,4) DEFAULT 0,
    [新增加费率2] DECIMAL(18,4) DEFAULT 0,
    [新增加费率3] DECIMAL(18,4) DEFAULT 0,
    [优惠系数] TEXT(255) COLLATE NOCASE,
    [段合计后优惠] TEXT(255) COLLATE NOCASE,
    [段合计后优惠描述] TEXT(255) COLLATE NOCASE,
    [新加] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [单项工程设备分段表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [信息ID] LONG,
    [安装类别] LONG DEFAULT 0,
    [序号] LONG DEFAULT 0,
    [描述] TEXT(255) COLLATE NOCASE,
    [供销部门手续费费率] DECIMAL(18,4) DEFAULT 0,
    [运杂费费率] DECIMAL(18,4) DEFAULT 0,
    [包装费费率] DECIMAL(18,4) DEFAULT 0,
    [采购及保管费费率] DECIMAL(18,4) DEFAULT 0,
    [运输保险费费率] DECIMAL(18,4) DEFAULT 0,
    [新增加费率1] DECIMAL(18,4) DEFAULT 0,
    [新增加费率2] DECIMAL(18,4) DEFAULT 0,
    [新增加费率3] DECIMAL(18,4) DEFAULT 0,
    [优惠系数] TEXT(255) COLLATE NOCASE,
    [设备段合计后优惠] TEXT(255) COLLATE NOCASE,
    [设备段合计后优惠描述] TEXT(255) COLLATE NOCASE,
    [新加] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [定额条目分段表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [信息ID] LONG,
    [序号] LONG DEFAULT 0,
    [描述] TEXT(255) COLLATE NOCASE,
    [显示段标题] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);
CREATE TABLE [表四费用名称表] (
    [信息ID] LONG,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [显示名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([信息ID], [费用名称])
);
CREATE TABLE [赔补费明细表] (
    [信息ID] LONG,
    [序号] LONG DEFAULT 0,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [单价] DECIMAL(18,4) DEFAULT 0,
    [合价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    PRIMARY KEY ([信息ID], [序号])
);
CREATE TABLE [材料来源表] (
    [计税百分比] DECIMAL(18,4) DEFAULT 0,
    [来源ID] LONG DEFAULT 0,
    [目的汇总表] TEXT(255) COLLATE NOCASE,
    [信息ID] LONG,
    PRIMARY KEY ([信息ID], [来源ID])
);
CREATE TABLE [定额材料缺省来源表] (
    [信息ID] LONG,
    [材料主类ID] LONG DEFAULT 0,
    [材料来源ID] LONG DEFAULT 0,
    PRIMARY KEY ([信息ID], [材料主类ID])
);
CREATE TABLE [单项工程表一费用列表] (
    [信息ID] LONG,
    [ID] LONG,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [系统] BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    PRIMARY KEY ([信息ID], [ID])
);
CREATE TABLE [单项工程表二费用列表] (
    [信息ID] LONG,
    [ID] LONG,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [上级费用ID] LONG DEFAULT 0,
    PRIMARY KEY ([信息ID], [ID])
);
CREATE TABLE [单项工程表五费用列表] (
    [信息ID] LONG,
    [ID] LONG,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [上级费用ID] LONG DEFAULT 0,
    PRIMARY KEY ([信息ID], [ID])
);
CREATE TABLE [单项工程表一数据项] (
    [信息ID] LONG,
    [费用ID] LONG DEFAULT 0,
    [建筑工程] DECIMAL(18,4) DEFAULT 0,
    [需安设备] DECIMAL(18,4) DEFAULT 0,
    [安装工程] DECIMAL(18,4) DEFAULT 0,
    [不需安设备工器具] DECIMAL(18,4) DEFAULT 0,
    [其他费用] DECIMAL(18,4) DEFAULT 0,
    [预备费] DECIMAL(18,4) DEFAULT 0,
    [人民币总价] DECIMAL(18,4) DEFAULT 0,
    [其中外币总价] DECIMAL(18,4) DEFAULT 0,
    [概预算表编号] TEXT(255) COLLATE NOCASE,
    [表格名称] TEXT(255) COLLATE NOCASE,
    PRIMARY KEY ([信息ID], [费用ID])
);
CREATE TABLE [单项工程表二数据项] (
    [信息ID] LONG,
    [费用ID] LONG DEFAULT 0,
    [控制类型] LONG DEFAULT 0,
    [费率值] TEXT(255) COLLATE NOCASE,
    [依据和计算方法] TEXT(255) COLLATE NOCASE,
    [技工费] DECIMAL(18,4) DEFAULT 0,
    [普工费] DECIMAL(18,4) DEFAULT 0,
    [合计] DECIMAL(18,4) DEFAULT 0,
    [相关费率] DECIMAL(18,4) DEFAULT 0,
    PRIMARY KEY ([信息ID], [费用ID])
);
CREATE TABLE [单项工程表五甲数据项] (
    [信息ID] LONG,
    [费用ID] LONG DEFAULT 0,
    [控制类型] LONG DEFAULT 0,
    [费率值] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [单价] DECIMAL(18,4) DEFAULT 0,
    [合价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT '',
    [输出顺序] LONG DEFAULT 0,
    PRIMARY KEY ([信息ID], [费用ID])
);
CREATE TABLE [单项工程表五乙数据项] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [信息ID] LONG,
    [序号] LONG DEFAULT 0,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] DECIMAL(18,4) DEFAULT 0,
    [外币单价] DECIMAL(18,4) DEFAULT 0,
    [外币合价] DECIMAL(18,4) DEFAULT 0,
    [折合人民币单价] DECIMAL(18,4) DEFAULT 0,
    [折合人民币合价] DECIMAL(18,4) DEFAULT 0,
    [备注] TEXT(255) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE [表五甲显示表] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [信息ID] LONG DEFAULT 0,
    [序号] TEXT(255) COLLATE NOCASE,
    [费用名称] TEXT(255) COLLATE NOCASE,
    [单位] TEXT(255) COLLATE NOCASE,
    [数量] TEXT(255) COLLATE NOCASE,
    [单价] TEXT(255) COLLATE NOCASE,
    [合价] TEXT(255) COLLATE NOCASE,
    [备注] TEXT(255) COLLATE NOCASE,
    [空行] LONG DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Seed: one library of each kind (ID 1, the system library), a small ration book, one wizard
-- template for new single projects, fee tables and the lookup rows the program reads.
-- ---------------------------------------------------------------------------------------------
INSERT INTO [版本描述表] ([最低兼容版本字串]) VALUES ('2008');
-- Short names of the budget tables (by 表格ID) shown in the project tree.
INSERT INTO [概预算表格简名表] ([ID], [表格名称], [简称]) VALUES
    (1, '概预算总表（表一）', '表一'),
    (2, '建筑安装工程费用概预算表（表二）', '表二'),
    (3, '建筑安装工程量概预算表（表三甲）', '表三甲'),
    (4, '建筑安装工程机械使用费概预算表（表三乙）', '表三乙'),
    (5, '国内需安设备表（表四甲）', '表四甲(需安设备)'),
    (6, '国内不需安设备表（表四甲）', '表四甲(不需安设备)'),
    (7, '国内设备明细表（表四甲）', '表四甲(设备明细)'),
    (8, '国内备品备件表（表四甲）', '表四甲(备品备件)'),
    (9, '国内维护器具表（表四甲）', '表四甲(维护器具)'),
    (10, '国内主要材料表（表四甲）', '表四甲(主要材料)'),
    (11, '国内维护材料表（表四甲主材附表）', '表四甲(维护材料)'),
    (12, '引进需安设备表（表四乙）', '表四乙(引进需安设备)'),
    (13, '引进不需安设备表（表四乙）', '表四乙(引进不需安设备)'),
    (14, '引进设备明细表（表四乙）', '表四乙(引进设备明细)'),
    (15, '引进主要材料表（表四乙）', '表四乙(引进主要材料)'),
    (16, '引进备品备件表（表四乙）', '表四乙(引进备品备件)'),
    (17, '引进维护器具表（表四乙）', '表四乙(引进维护器具)'),
    (18, '工程建设其他费概预算表（表五甲）', '表五甲'),
    (19, '引进工程其他费概预算表（表五乙）', '表五乙(引进工程)'),
    (20, '小型建筑工程表（表六）', '表六'),
    (21, '回收材料表（表四甲）', '表四甲(回收材料)'),
    (22, '回收设备表（表四甲）', '表四甲(回收设备)'),
    (23, '赔补费明细表', '赔补费明细表'),
    (24, '利旧材料表（表四甲）', '表四甲(利旧材料)'),
    (25, '利库材料表（表四甲）', '表四甲(利库材料)'),
    (26, '局供材料表（表四甲）', '表四甲(局供材料)'),
    (27, '自筹材料表（表四甲）', '表四甲(自筹材料)'),
    (28, '仪器仪表表（表三乙附）', '表三乙(仪器仪表)');

INSERT INTO [定额库名表] ([ID], [定额库名称], [排列序号], [备注], [系统标志]) VALUES (1, '通信建设工程预算定额', 1, '', 1);
INSERT INTO [材料库名表] ([ID], [名称], [排列序号], [备注], [系统标志]) VALUES (1, '通信建设工程材料库', 1, '', 1);
INSERT INTO [设备库名表] ([ID], [名称], [排列序号], [备注], [系统标志]) VALUES (1, '通信设备库', 1, '', 1);
INSERT INTO [机械库名表] ([ID], [名称], [排列序号], [备注], [系统标志]) VALUES (1, '施工机械台班库', 1, '', 1);
INSERT INTO [工程费率库名表] ([ID], [费率库名称], [费率标志], [排列序号], [系统标志]) VALUES (1, '系统费率库', '标准', 1, 1);

-- Ration book, chapters, sections and rations.
INSERT INTO [定额手册名表] ([ID], [定额库ID], [手册序号], [名称], [备注]) VALUES (1, 1, 4, '第四册 通信线路工程', '');
INSERT INTO [定额手册章表] ([ID], [手册ID], [章序号], [名称], [备注]) VALUES (1, 1, 1, '第一章 施工测量与开挖工程', '');
INSERT INTO [定额手册章表] ([ID], [手册ID], [章序号], [名称], [备注]) VALUES (2, 1, 2, '第二章 敷设埋式光缆', '');
INSERT INTO [定额手册节表] ([ID], [章ID], [节序号], [小节序号], [节名称], [小节名称], [起始编号], [终止编号], [工作内容], [备注])
    VALUES (1, 1, 1, 1, '施工测量', '施工测量', 'TXL1-001', 'TXL1-003', '工作内容：核对图纸、复查路由、测量、打标桩、绘图。', '');
INSERT INTO [定额手册节表] ([ID], [章ID], [节序号], [小节序号], [节名称], [小节名称], [起始编号], [终止编号], [工作内容], [备注])
    VALUES (2, 2, 1, 1, '敷设埋式光缆', '平原地区', 'TXL2-001', 'TXL2-002', '工作内容：检验、配盘、敷设光缆、回填、测试。', '');
INSERT INTO [标准定额表] ([定额编号], [小节ID], [定额库ID], [条目名称], [单位], [技工工日], [普工工日], [显示], [技术参数]) VALUES
    ('TXL1-001', 1, 1, '直埋光(电)缆工程施工测量', '百米', 0.50, 0.10, 1, ''),
    ('TXL1-002', 1, 1, '架空光(电)缆工程施工测量', '百米', 0.40, 0.10, 1, ''),
    ('TXL1-003', 1, 1, '管道光(电)缆工程施工测量', '百米', 0.30, 0.10, 1, ''),
    ('TXL2-001', 2, 1, '平原地区敷设埋式光缆(36芯以下)', '千米条', 10.00, 30.00, 1, '36'),
    ('TXL2-002', 2, 1, '平原地区敷设埋式光缆(72芯以下)', '千米条', 12.00, 33.00, 1, '72');
INSERT INTO [定额材料表] ([定额库ID], [小节ID], [定额编号], [部标编码], [名称], [规格型号], [单位], [数量], [回收主材], [回收数量], [备注]) VALUES
    (1, 2, 'TXL2-001', 'CL-0001', '光缆', 'GYTA53-36B1', '米', 1005, 0, 0, ''),
    (1, 2, 'TXL2-001', 'CL-0002', '标石', '普通', '个', 2, 0, 0, ''),
    (1, 2, 'TXL2-002', 'CL-0001', '光缆', 'GYTA53-36B1', '米', 1005, 0, 0, ''),
    (1, 2, 'TXL2-002', 'CL-0002', '标石', '普通', '个', 2, 0, 0, '');
INSERT INTO [定额机械表] ([定额库ID], [小节ID], [定额编号], [部标编码], [名称], [规格型号], [单位], [数量], [备注]) VALUES
    (1, 2, 'TXL2-001', 'JX-001', '光缆接续车', '', '台班', 0.5, ''),
    (1, 2, 'TXL2-002', 'JX-001', '光缆接续车', '', '台班', 0.6, '');
INSERT INTO [定额仪器仪表表] ([定额库ID], [小节ID], [定额编号], [部标编码], [名称], [规格型号], [单位], [数量], [备注]) VALUES
    (1, 1, 'TXL1-001', 'YQ-001', '地下管线探测仪', '', '台班', 0.05, '');

-- Materials, devices, machines and instruments.
INSERT INTO [材料主类表] ([ID], [类别名称]) VALUES
    (1, '光缆'), (2, '电缆'), (3, '钢材及其他'), (4, '木材及木制品'), (5, '水泥及水泥制品'), (6, '塑料及塑料制品');
INSERT INTO [材料类别表] ([ID], [材料主类ID], [父类ID], [类别名称], [显示]) VALUES
    (1, 1, 0, '光缆', 1), (2, 2, 0, '电缆', 1), (3, 5, 0, '水泥制品', 1), (4, 3, 0, '钢材', 1);
INSERT INTO [材料来源名称表] ([ID], [来源名称]) VALUES (1, '乙方供应'), (2, '甲方供应');
INSERT INTO [标准材料表] ([国标编码], [部标编码], [材料库ID], [类别ID], [名称], [规格型号], [单位], [本地价], [本省价], [部颁价], [预算价], [出厂价], [合同价], [自定义价], [调价系数], [备注]) VALUES
    ('', 'CL-0001', 1, 1, '光缆', 'GYTA53-36B1', '米', 3.20, 3.20, 3.00, 3.20, 3.00, 0, 0, 1, ''),
    ('', 'CL-0002', 1, 3, '标石', '普通', '个', 20.00, 20.00, 18.00, 20.00, 18.00, 0, 0, 1, ''),
    ('', 'CL-0003', 1, 2, '电缆', 'HYA-100x2x0.4', '米', 12.50, 12.50, 12.00, 12.50, 12.00, 0, 0, 1, ''),
    ('', 'CL-0004', 1, 4, '镀锌钢绞线', '7/2.2', 'kg', 6.80, 6.80, 6.50, 6.80, 6.50, 0, 0, 1, '');
INSERT INTO [设备类别表] ([ID], [类别名称]) VALUES (1, '传输设备');
INSERT INTO [设备安装类别表] ([ID], [设备类别描述]) VALUES
    (1, '需安设备'), (2, '不需安设备'), (3, '设备明细'), (4, '备品备件'), (5, '维护设备'), (6, '回收设备');
INSERT INTO [标准设备表] ([国标编码], [部标编码], [设备库ID], [类别ID], [名称], [规格型号], [单位], [本地价], [本省价], [部颁价], [预算价], [出厂价], [合同价], [自定义价], [调价系数], [备注]) VALUES
    ('', 'SB-0001', 1, 1, '光端机', 'SDH 2.5G', '套', 150000, 150000, 150000, 150000, 145000, 0, 0, 1, ''),
    ('', 'SB-0002', 1, 1, '光纤配线架', 'ODF-72', '架', 4500, 4500, 4500, 4500, 4300, 0, 0, 1, '');
INSERT INTO [标准设备下级表] ([主设备部标编码], [设备库ID], [类别ID], [名称], [规格型号], [单位], [数量], [本地价], [本省价], [部颁价], [预算价], [出厂价], [合同价], [自定义价], [调价系数], [备注]) VALUES
    ('SB-0001', 1, 1, '光接口板', 'STM-16', '块', 2, 30000, 30000, 30000, 30000, 29000, 0, 0, 1, '');
INSERT INTO [标准机械表] ([国标编码], [部标编码], [机械库ID], [名称], [规格型号], [单位], [全国价], [地方价], [备注]) VALUES
    ('', 'JX-001', 1, '光缆接续车', '', '台班', 242, 242, ''),
    ('', 'JX-002', 1, '汽车发电机', '10kW', '台班', 202, 202, '');
INSERT INTO [标准仪器仪表表] ([国标编码], [部标编码], [仪器仪表库ID], [名称], [规格型号], [单位], [全国价], [地方价], [备注]) VALUES
    ('', 'YQ-001', 1, '地下管线探测仪', '', '台班', 173, 173, '');
INSERT INTO [小型建筑工程量表] ([编号], [名称], [单位], [单价], [备注]) VALUES ('JZ-001', '水泥人孔', '个', 1500, '');
INSERT INTO [计量单位表] ([单位名称], [小数位数], [类别], [取舍方法]) VALUES
    ('米', 2, 'DE', 0), ('百米', 2, 'DE', 0), ('千米条', 3, 'DE', 0), ('个', 0, 'DE', 0), ('套', 0, 'DE', 0),
    ('米', 2, 'ZC', 1), ('kg', 2, 'ZC', 1), ('块', 0, 'ZC', 1), ('架', 0, 'SB', 0), ('台', 0, 'SB', 0);

-- Fees.
INSERT INTO [费率名称表] ([ID], [名称], [百分比]) VALUES
    (1, '通信建设工程其他直接费', 1), (2, '材料费', 1), (3, '设备、工器具购置费', 1), (4, '人工费', 0), (5, '工程建设其他费', 1),
    (6, '施工队伍每人单程调遣费定额表', 0), (7, '其他工程费', 1), (8, '计划利润表', 1), (9, '税金', 1), (10, '建设单位管理费费率表', 1),
    (11, '预备费', 1), (12, '施工项目承包费费率表（包工包料方式）', 1), (13, '施工项目承包费费率表（包工不包料方式）', 1),
    (14, '施工队伍调遣人数表', 0), (15, '施工管理费', 1), (16, '扩建工程及线路小工日调整', 1), (17, '工程质量监督费费率表', 1),
    (18, '劳务费', 1), (19, '人工机械调增量', 1), (20, '大型施工机械吨位表', 0), (21, '工程建设监理费', 1);
INSERT INTO [费率表表二] ([费率库ID], [表名ID], [名称], [条件], [基数], [费率值]) VALUES
    (1, 1, '财务费', '0101', '一类工程', 1.0),
    (1, 2, '供销部门手续费', '', '', 1.0),
    (1, 2, '包装费', '', '', 0),
    (1, 2, '材料采购保管费', '通信线路工程', '', 1.0),
    (1, 2, '材料采购保管费', '通信设备安装工程', '', 0.5),
    (1, 2, '运输保险费', '', '', 0.1),
    (1, 2, '器材运杂费率', '100', '光缆', 1.0),
    (1, 3, '运杂费', '', '', 1.0),
    (1, 3, '供销部门手续费', '', '', 0),
    (1, 3, '采购及保管费', '', '', 1.0),
    (1, 4, '技工', '一级', '', 50), (1, 4, '技工', '二级', '', 50), (1, 4, '技工', '三级', '', 35), (1, 4, '技工', '四级', '', 35), (1, 4, '技工', '集体所有制', '', 35),
    (1, 4, '普工', '一级', '', 20), (1, 4, '普工', '二级', '', 20), (1, 4, '普工', '三级', '', 20), (1, 4, '普工', '四级', '', 20), (1, 4, '普工', '集体所有制', '', 20),
    (1, 9, '税金', '', '', 3.0),
    (1, 11, '预备费', '', '', 3),
    (1, 11, '通信线路工程', '', '', 3),
    (1, 14, '01', '500工日以下', '技工', 5), (1, 14, '01', '1000工日以下', '技工', 10), (1, 14, '01', '5000工日以下', '技工', 35),
    (1, 14, '01', '5000工日以上每增加5000工日', '技工', 3),
    (1, 14, '01', '500工日以下', '成建制普工', 5), (1, 14, '01', '1000工日以下', '成建制普工', 10), (1, 14, '01', '5000工日以下', '成建制普工', 35),
    (1, 14, '01', '5000工日以上每增加5000工日', '成建制普工', 3);
-- 计算公式表 also gives the order in which the rows of table 二 are worked out (DataTable2Reader): each row
-- after the rows its formula reads; the formulas are those of the template's data items.
INSERT INTO [计算公式表] ([序号], [费用名称], [计算公式]) VALUES
    (1, '技工费', '技工总工日*费率'), (2, '普工费', '0,普工总工日*费率'),
    (3, '成建制普工费', '0,成建制普工总工日*费率'), (4, '人工费', '技工费,普工费+成建制普工费'),
    (5, '主要材料费', '国内主要材料费'), (6, '辅助材料费(国内材料)', '国内主要材料费*费率'),
    (7, '辅助材料费(国外材料)', '国外主要材料费*费率'), (8, '辅助材料费', '辅助材料费国内材料+辅助材料费国外材料'),
    (9, '材料费', '主要材料费+辅助材料费'), (10, '机械使用费', '机械使用费'),
    (11, '直接费', '人工费+材料费+机械使用费'), (12, '冬雨季施工增加费', '(技工冬季增加费工日合计*技工费率值)*费率,(普工冬季增加费工日合计*普工费率值+成建制普工冬季增加费工日合计*成建制普工费率值)*费率'),
    (13, '夜间施工增加费', '(技工夜间增加费工日合计*技工费率值)*费率,(普工夜间增加费工日合计*普工费率值+成建制普工夜间增加费工日合计*成建制普工费率值)*费率'), (14, '工程干扰费', '(技工城市干扰费工日合计*技工费率值)*费率,(普工城市干扰费工日合计*普工费率值+成建制普工城市干扰费工日合计*成建制普工费率值)*费率'),
    (15, '特殊地区施工增加费', '技工特殊地区增加费工日合计*费率,(普工特殊地区增加费工日合计+成建制普工特殊地区增加费工日合计)*费率'), (16, '新技术培训费', '技工费*费率,0'),
    (17, '仪器仪表使用费', '技工费*费率'), (18, '生产工具用具使用费(技工)', '技工费*费率,0'),
    (19, '生产工具用具使用费(普工)', '0,(普工费+成建制普工费)*费率'), (20, '生产工具用具使用费', '生产工具用具使用费技工,生产工具用具使用费普工'),
    (21, '工程车辆使用费(技工)', '技工费*费率,0'), (22, '工程车辆使用费(普工)', '0,普工费*费率'),
    (23, '工程车辆使用费(成建制普工)', '0,成建制普工费*费率'), (24, '工程车辆使用费', '工程车辆使用费技工,工程车辆使用费普工+工程车辆使用费成建制普工'),
    (25, '工地器材搬运费', '技工费*费率,0'), (26, '流动施工津贴(技工)', '技工总工日*费率,0'),
    (27, '流动施工津贴(普工)', '0,普工总工日*费率'), (28, '流动施工津贴(成建制普工)', '0,成建制普工总工日*费率'),
    (29, '流动施工津贴', '流动施工津贴技工,流动施工津贴普工 + 流动施工津贴成建制普工'), (30, '人工费差价(技工)', '技工总工日*费率,0'),
    (31, '人工费差价(普工)', '0,(普工总工日+成建制普工总工日)*费率'), (32, '人工费差价', '人工费差价技工,人工费差价普工'),
    (33, '工程点交、场地清理费', '技工费*费率,0'), (34, '施工生产用水电蒸汽费', '技工费*费率,0'),
    (35, '增项一', '1*费率,0'), (36, '增项二', '1*费率,0'),
    (37, '其他直接费', '冬雨季施工增加费+夜间施工增加费+工程干扰费+特殊地区施工增加费+新技术培训费+仪器仪表使用费+生产工具用具使用费+工程车辆使用费+工地器材搬运费+流动施工津贴+人工费差价+工程点交场地清理费+施工生产用水电蒸汽费+增项一+增项二'), (38, '临时设施费(技工)', '技工费*费率,0'),
    (39, '临时设施费(普工)', '0,普工费*费率'), (40, '临时设施费(成建制普工)', '0,成建制普工费*费率'),
    (41, '临时设施费', '临时设施费技工,临时设施费普工+临时设施费成建制普工'), (42, '现场管理费(技工)', '技工费*费率,0'),
    (43, '现场管理费(普工)', '0,普工费*费率'), (44, '现场管理费(成建制普工)', '0,成建制普工费*费率'),
    (45, '现场管理费', '现场管理费技工,现场管理费普工+现场管理费成建制普工'), (46, '现场经费', '临时设施费技工+现场管理费技工,临时设施费普工+现场管理费普工+临时设施费成建制普工+现场管理费成建制普工'),
    (47, '直接工程费', '直接费+其他直接费+现场经费'), (48, '企业管理费', '技工费*费率,0'),
    (49, '财务费', '技工费*费率,0'), (50, '间接费', '企业管理费+财务费'),
    (51, '计划利润', '技工费*费率,普工费*费率'), (52, '税金', '(直接工程费+间接费+计划利润)*费率'),
    (53, '建筑安装工程费', '直接工程费+间接费+计划利润+税金');
INSERT INTO [拆扩更系数表] ([标志], [人工系数], [机械系数], [材料系数], [起始编号], [终止编号], [说明]) VALUES
    ('CL', 0.4, 0.4, 0, 'TXL1-001', 'TXL9-999ZZZ', '拆除工程'), ('KJ', 1.1, 1.0, 1.0, 'TXL1-001', 'TXL9-999ZZZ', '扩建工程');
INSERT INTO [货币名称表] ([ID], [外币名称], [美元兑换费率], [人民币兑换费率]) VALUES (1, '美元', 1, 6.83);

-- Lookups.
INSERT INTO [工程主类名表] ([主类ID], [主类名称]) VALUES (1, '通信线路工程'), (2, '通信设备安装工程');
INSERT INTO [工程类别表] ([主类ID], [类别ID], [工程名称]) VALUES (1, 1, '光缆线路工程'), (1, 2, '电缆线路工程'), (2, 1, '传输设备安装工程');
INSERT INTO [设计人员表] ([姓名], [性别], [工作部门], [概预算证号], [单位代码]) VALUES ('设计员', '男', '线路室', 'GY-0001', '');
INSERT INTO [建设单位表] ([单位名称], [单位代码], [标志]) VALUES ('建设单位', '', '');
INSERT INTO [打印设置控制表] ([信息ID], [打印控制名称], [打印机], [打印方向], [打印纸张], [左边距], [右边距], [上边距], [下边距], [标题字体], [标题大小], [正文字体], [正文大小], [尾注字体], [尾注大小])
    VALUES (1, '系统缺省控制', '', 2, 'A4', 20, 20, 20, 20, '宋体', 16, '宋体', 9, '宋体', 9);

-- The wizard template of a new single project (工程向导 1) and its control tables (信息ID 1).
INSERT INTO [工程向导名称表] ([ID], [工程向导名称], [向导说明], [控制向导]) VALUES (1, '通信线路工程', '新建通信线路单项工程', 0);
INSERT INTO [系统控制表格名称表] ([向导ID], [表格名称], [信息ID], [表格说明]) VALUES
    (1, '单项工程工程控制信息表', 1, '工程控制信息'),
    (1, '单项工程总体取费信息表', 1, '总体取费信息'),
    (1, '单项工程表一控制信息表', 1, '表一控制信息'),
    (1, '单项工程表二控制信息表', 1, '表二控制信息'),
    (1, '单项工程表三控制信息表', 1, '表三控制信息'),
    (1, '单项工程表四甲控制信息表', 1, '表四甲控制信息'),
    (1, '单项工程表五控制信息表', 1, '表五控制信息'),
    (1, '单项工程引进工程控制信息表', 1, '引进工程控制信息'),
    (1, '概预算表格编号', 1, '表格编号'),
    (1, '单项工程打印设置控制表', 1, '打印设置'),
    (1, '单项工程材料分段表', 1, '材料分段'),
    (1, '单项工程设备分段表', 1, '设备分段'),
    (1, '定额条目分段表', 1, '定额分段'),
    (1, '表四费用名称表', 1, '表四费用名称'),
    (1, '材料来源表', 1, '材料来源'),
    (1, '定额材料缺省来源表', 1, '定额材料缺省来源'),
    (1, '单项工程表一数据项', 1, '表一费用'),
    (1, '单项工程表二数据项', 1, '表二费用'),
    (1, '单项工程表五甲数据项', 1, '表五甲费用');
INSERT INTO [单项工程工程控制信息表] ([信息ID], [定额库ID], [定额库名称], [材料库ID], [设备库ID], [机械库ID], [费率库ID], [成建制普工], [引进工程], [工程类别], [工程性质], [建设阶段], [设计阶段], [施工资质], [工程归类码], [成建制普工参与比例])
    VALUES (1, 1, '通信建设工程预算定额', 1, 1, 1, 1, 0, 0, 1, 1, 1, 1, 1, 100, 0);
INSERT INTO [单项工程总体取费信息表] ([信息ID], [人工单价计取要求], [线路小时工取工日调整费], [管道工程城市规划管理费], [取施工包干普工津贴费], [打印定额编号后缀], [设备类工程人工工日按技工工日处理])
    VALUES (1, 0, 0, 0, 0, 0, 0);
INSERT INTO [单项工程表一控制信息表] ([信息ID], [手工控制], [预备费], [预备费基数包括外汇], [引进设备单独计取预备费], [预备费费率控制], [预备费费率], [合计价格计算到元], [预备费显示名称], [千位显示])
    VALUES (1, 0, 1, 0, 0, 0, 3, 0, '预备费', 0);
INSERT INTO [单项工程表二控制信息表] ([信息ID], [增项一名称], [增项二名称], [工程干扰费调整系数], [夜间施工增加费调整系数], [冬雨季施工增加费调整系数], [特殊地区施工增加费调整系数], [普工流动施工津贴调整系数])
    VALUES (1, '', '', 1, 1, 1, 1, 1);
INSERT INTO [单项工程表三控制信息表] ([信息ID], [施工条件], [高原地区], [高原人工系数], [高原机械系数], [森林及沙漠地区], [森林人工系数], [森林机械系数])
    VALUES (1, 0, 0, 1, 1, 0, 1, 1);
INSERT INTO [单项工程表四甲控制信息表] ([信息ID], [手工控制], [设备购置费], [机械台班单价], [国内主材单价], [国内设备单价], [设备运距], [光缆运距], [电缆运距], [钢材运距], [水泥运距], [木材运距], [塑料运距], [不需安视作交流引入安装])
    VALUES (1, 0, 0, '全国价', '预算价', '预算价', 100, 100, 100, 100, 100, 100, 100, 0);
INSERT INTO [单项工程表五控制信息表] ([信息ID], [施工企业到工地], [成建制普工到工地], [设计新增人数]) VALUES (1, 0, 0, 0);
INSERT INTO [单项工程引进工程控制信息表] ([信息ID], [结算外币ID], [结算外币名称], [合同外币ID], [合同外币名称], [合同外币兑换], [结算外币兑换], [使用合同外币])
    VALUES (1, 1, '美元', 1, '美元', 6.83, 6.83, 0);
-- One row per budget table, numbered by 表格ID as the program maps it onto the tree (TREEITEMDATA.表一 + 表格ID - 1):
-- 1 表一, 2 表二, 3 表三甲, 4 表三乙, 5-11 表四甲 (需安, 不需安, 设备明细, 备品备件, 维护器具, 主要材料, 维护材料),
-- 12-17 表四乙 (引进需安, 不需安, 设备明细, 主要材料, 备品备件, 维护器具), 18 表五甲, 19 表五乙, 20 表六,
-- 21/22 回收材料/设备, 23 赔补费明细表, 24-27 利旧/利库/局供/自筹材料, 28 仪器仪表. 打印表名 is the printed title.
INSERT INTO [概预算表格编号] ([信息ID], [表格ID], [表格名称], [表格编号], [修改标志], [是否打印], [备注], [实际名称], [标准名称], [表格文号], [打印表名], [打印别名]) VALUES
    (1, 1, '表一', 'XL-1', 0, 1, '', '工程概预算总表', '工程概预算总表(表一)', '', '工程概预算总表(表一)', ''),
    (1, 2, '表二', 'XL-2', 0, 1, '', '建筑安装工程费用概预算表', '建筑安装工程费用概预算表(表二)', '', '建筑安装工程费用概预算表(表二)', ''),
    (1, 3, '表三甲', 'XL-3甲', 0, 1, '', '建筑安装工程量概预算表', '建筑安装工程量概预算表(表三)甲', '', '建筑安装工程量概预算表(表三)甲', ''),
    (1, 4, '表三乙', 'XL-3乙', 0, 1, '', '建筑安装工程机械使用费概预算表', '建筑安装工程机械使用费概预算表(表三)乙', '', '建筑安装工程机械使用费概预算表(表三)乙', ''),
    (1, 5, '表四甲(需安设备)', 'XL-4甲B', 0, 1, '', '国内器材概预算表(需要安装的设备)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 6, '表四甲(不需安设备)', 'XL-4甲C', 0, 1, '', '国内器材概预算表(不需安装的设备、仪表、工器具)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 7, '表四甲(设备明细)', 'XL-4甲D', 0, 0, '', '国内器材概预算表(设备明细)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 8, '表四甲(备品备件)', 'XL-4甲E', 0, 0, '', '国内器材概预算表(备品备件)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 9, '表四甲(维护器具)', 'XL-4甲F', 0, 0, '', '国内器材概预算表(维护器具)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 10, '表四甲(主要材料)', 'XL-4甲A', 0, 1, '', '国内器材概预算表(主要材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 11, '表四甲(维护材料)', 'XL-4甲G', 0, 0, '', '国内器材概预算表(维护材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 12, '表四乙(引进需安设备)', 'XL-4乙B', 0, 0, '', '引进器材概预算表(需要安装的设备)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 13, '表四乙(引进不需安设备)', 'XL-4乙C', 0, 0, '', '引进器材概预算表(不需安装的设备、仪表、工器具)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 14, '表四乙(引进设备明细)', 'XL-4乙D', 0, 0, '', '引进器材概预算表(设备明细)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 15, '表四乙(引进主要材料)', 'XL-4乙A', 0, 0, '', '引进器材概预算表(主要材料)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 16, '表四乙(引进备品备件)', 'XL-4乙E', 0, 0, '', '引进器材概预算表(备品备件)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 17, '表四乙(引进维护器具)', 'XL-4乙F', 0, 0, '', '引进器材概预算表(维护器具)', '引进器材概预算表(表四)乙', '', '引进器材概预算表(表四)乙', ''),
    (1, 18, '表五甲', 'XL-5甲', 0, 1, '', '工程建设其他费概预算表', '工程建设其他费概预算表(表五)甲', '', '工程建设其他费概预算表(表五)甲', ''),
    (1, 19, '表五乙(引进工程)', 'XL-5乙', 0, 0, '', '引进设备工程建设其他费概预算表', '引进设备工程建设其他费概预算表(表五)乙', '', '引进设备工程建设其他费概预算表(表五)乙', ''),
    (1, 20, '表六', 'XL-6', 0, 0, '', '小型建筑工程概预算表', '小型建筑工程概预算表', '', '小型建筑工程概预算表', ''),
    (1, 21, '表四甲(回收材料)', 'XL-4甲H', 0, 0, '', '国内器材概预算表(回收材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 22, '表四甲(回收设备)', 'XL-4甲I', 0, 0, '', '国内器材概预算表(回收设备)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 23, '赔补费明细表', 'XL-赔补', 0, 0, '', '赔补费明细表', '赔补费明细表', '', '赔补费明细表', ''),
    (1, 24, '表四甲(利旧材料)', 'XL-4甲J', 0, 0, '', '国内器材概预算表(利旧材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 25, '表四甲(利库材料)', 'XL-4甲K', 0, 0, '', '国内器材概预算表(利库材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 26, '表四甲(局供材料)', 'XL-4甲L', 0, 0, '', '国内器材概预算表(局供材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 27, '表四甲(自筹材料)', 'XL-4甲M', 0, 0, '', '国内器材概预算表(自筹材料)', '国内器材概预算表(表四)甲', '', '国内器材概预算表(表四)甲', ''),
    (1, 28, '表三乙(仪器仪表)', 'XL-3丙', 0, 0, '', '建筑安装工程仪器仪表使用费概预算表', '建筑安装工程仪器仪表使用费概预算表(表三)丙', '', '建筑安装工程仪器仪表使用费概预算表(表三)丙', '');
INSERT INTO [单项工程打印设置控制表] ([信息ID], [表格ID], [打印控制ID]) VALUES
    (1, 1, 1), (1, 2, 1), (1, 3, 1), (1, 4, 1), (1, 5, 1), (1, 6, 1), (1, 7, 1), (1, 8, 1), (1, 9, 1), (1, 10, 1), (1, 11, 1), (1, 12, 1), (1, 13, 1), (1, 14, 1),
    (1, 15, 1), (1, 16, 1), (1, 17, 1), (1, 18, 1), (1, 19, 1), (1, 20, 1), (1, 21, 1), (1, 22, 1), (1, 23, 1), (1, 24, 1), (1, 25, 1), (1, 26, 1), (1, 27, 1), (1, 28, 1);
INSERT INTO [单项工程材料分段表] ([信息ID], [主要材料], [序号], [描述], [光缆类运杂费费率], [电缆类运杂费费率], [钢材类运杂费费率], [木材类运杂费费率], [水泥类运杂费费率], [塑料类运杂费费率], [供销部门手续费费率], [包装费费率], [采购及保管费费率], [运输保险费费率], [优惠系数], [段合计后优惠], [段合计后优惠描述])
    VALUES (1, 1, 1, '主要材料', 1, 2, 3, 4, 5, 6, 0, 0, 1, 0.1, '1', '', '');
INSERT INTO [单项工程设备分段表] ([信息ID], [安装类别], [序号], [描述], [供销部门手续费费率], [运杂费费率], [包装费费率], [采购及保管费费率], [运输保险费费率], [优惠系数], [设备段合计后优惠], [设备段合计后优惠描述])
    VALUES (1, 1, 1, '需安设备', 0, 1, 0, 1, 0.5, '1', '', '');
INSERT INTO [定额条目分段表] ([信息ID], [序号], [描述], [显示段标题]) VALUES (1, 1, '第一段', 0);
INSERT INTO [表四费用名称表] ([信息ID], [费用名称], [显示名称]) VALUES (1, '运杂费', '运杂费'), (1, '采购及保管费', '采购及保管费');
INSERT INTO [材料来源表] ([计税百分比], [来源ID], [目的汇总表], [信息ID]) VALUES (100, 1, '主要材料', 1), (0, 2, '甲供材料', 1);
INSERT INTO [定额材料缺省来源表] ([信息ID], [材料主类ID], [材料来源ID]) VALUES (1, 1, 1), (1, 2, 1), (1, 3, 1), (1, 4, 1), (1, 5, 1), (1, 6, 1);
INSERT INTO [单项工程表一费用列表] ([信息ID], [ID], [费用名称]) VALUES
    (1, 1, '建筑安装工程费'), (1, 2, '国内安装设备费'), (1, 3, '国内不需安装设备费'), (1, 4, '国内设备费'), (1, 5, '国内备品备件费'),
    (1, 6, '国内维护器具'), (1, 7, '建筑工程费'), (1, 8, '回收设备费'), (1, 9, '回收材料费'), (1, 10, '合计1'),
    (1, 11, '工程建设其它费'), (1, 12, '合计2'), (1, 13, '预备费'), (1, 14, '总计');
INSERT INTO [单项工程表一数据项] ([信息ID], [费用ID], [概预算表编号], [表格名称]) VALUES
    (1, 1, 'XL-2', '表二'), (1, 2, 'XL-4甲B', '表四甲(需安设备)'), (1, 3, 'XL-4甲C', '表四甲(不需安设备)'), (1, 4, '', ''), (1, 5, '', ''),
    (1, 6, '', ''), (1, 7, 'XL-6', '表六'), (1, 8, '', ''), (1, 9, '', ''), (1, 10, '', ''),
    (1, 11, 'XL-5甲', '表五甲'), (1, 12, '', ''), (1, 13, '', ''), (1, 14, '', '');
INSERT INTO [单项工程表二费用列表] ([信息ID], [ID], [费用名称], [上级费用ID]) VALUES
    (1, 1, '建筑安装工程费', 0), (1, 2, '直接工程费', 1), (1, 3, '直接费', 2), (1, 4, '人工费', 3),
    (1, 5, '技工费', 4), (1, 6, '普工费', 4), (1, 7, '成建制普工费', 4), (1, 8, '材料费', 3),
    (1, 9, '主要材料费', 8), (1, 10, '辅助材料费', 8), (1, 11, '辅助材料费(国内材料)', 10), (1, 12, '辅助材料费(国外材料)', 10),
    (1, 13, '机械使用费', 3), (1, 14, '其他直接费', 2), (1, 15, '冬雨季施工增加费', 14), (1, 16, '夜间施工增加费', 14),
    (1, 17, '工程干扰费', 14), (1, 18, '特殊地区施工增加费', 14), (1, 19, '新技术培训费', 14), (1, 20, '仪器仪表使用费', 14),
    (1, 21, '生产工具用具使用费', 14), (1, 22, '生产工具用具使用费(技工)', 21), (1, 23, '生产工具用具使用费(普工)', 21), (1, 24, '工程车辆使用费', 14),
    (1, 25, '工程车辆使用费(技工)', 24), (1, 26, '工程车辆使用费(普工)', 24), (1, 27, '工程车辆使用费(成建制普工)', 24), (1, 28, '工地器材搬运费', 14),
    (1, 29, '流动施工津贴', 14), (1, 30, '流动施工津贴(技工)', 29), (1, 31, '流动施工津贴(普工)', 29), (1, 32, '流动施工津贴(成建制普工)', 29),
    (1, 33, '人工费差价', 14), (1, 34, '人工费差价(技工)', 33), (1, 35, '人工费差价(普工)', 33), (1, 36, '工程点交、场地清理费', 14),
    (1, 37, '施工生产用水电蒸汽费', 14), (1, 38, '增项一', 14), (1, 39, '增项二', 14), (1, 40, '现场经费', 2),
    (1, 41, '临时设施费', 40), (1, 42, '临时设施费(技工)', 41), (1, 43, '临时设施费(普工)', 41), (1, 44, '临时设施费(成建制普工)', 41),
    (1, 45, '现场管理费', 40), (1, 46, '现场管理费(技工)', 45), (1, 47, '现场管理费(普工)', 45), (1, 48, '现场管理费(成建制普工)', 45),
    (1, 49, '间接费', 1), (1, 50, '企业管理费', 49), (1, 51, '财务费', 49), (1, 52, '计划利润', 1),
    (1, 53, '税金', 1);
INSERT INTO [单项工程表二数据项] ([信息ID], [费用ID], [控制类型], [费率值], [依据和计算方法], [相关费率]) VALUES
    (1, 1, 2, '直接工程费+间接费+计划利润+税金', '一+二+三+四', 0), (1, 2, 2, '直接费+其他直接费+现场经费', '(一)+(二)+(三)', 0),
    (1, 3, 2, '人工费+材料费+机械使用费', '1.+2.+3.', 0), (1, 4, 2, '技工费,普工费+成建制普工费', '(1)+(2)+(3)', 0),
    (1, 5, 2, '技工总工日*费率', '技工总工日×50元', 50), (1, 6, 2, '0,普工总工日*费率', '普工总工日×20元', 20),
    (1, 7, 2, '0,成建制普工总工日*费率', '', 20), (1, 8, 2, '主要材料费+辅助材料费', '(1) + (2)', 0),
    (1, 9, 2, '国内主要材料费', '由表四', 0), (1, 10, 2, '辅助材料费国内材料+辅助材料费国外材料', '', 0),
    (1, 11, 2, '国内主要材料费*费率', '', 0), (1, 12, 2, '国外主要材料费*费率', '', 0),
    (1, 13, 2, '机械使用费', '由表三乙', 0), (1, 14, 2, '冬雨季施工增加费+夜间施工增加费+工程干扰费+特殊地区施工增加费+新技术培训费+仪器仪表使用费+生产工具用具使用费+工程车辆使用费+工地器材搬运费+流动施工津贴+人工费差价+工程点交场地清理费+施工生产用水电蒸汽费+增项一+增项二', '1-13之和', 0),
    (1, 15, 2, '(技工冬季增加费工日合计*技工费率值)*费率,(普工冬季增加费工日合计*普工费率值+成建制普工冬季增加费工日合计*成建制普工费率值)*费率', '', 0), (1, 16, 2, '(技工夜间增加费工日合计*技工费率值)*费率,(普工夜间增加费工日合计*普工费率值+成建制普工夜间增加费工日合计*成建制普工费率值)*费率', '', 0),
    (1, 17, 2, '(技工城市干扰费工日合计*技工费率值)*费率,(普工城市干扰费工日合计*普工费率值+成建制普工城市干扰费工日合计*成建制普工费率值)*费率', '', 0), (1, 18, 2, '技工特殊地区增加费工日合计*费率,(普工特殊地区增加费工日合计+成建制普工特殊地区增加费工日合计)*费率', '', 0),
    (1, 19, 2, '技工费*费率,0', '', 0), (1, 20, 2, '技工费*费率', '', 0),
    (1, 21, 2, '生产工具用具使用费技工,生产工具用具使用费普工', '', 0), (1, 22, 2, '技工费*费率,0', '', 0),
    (1, 23, 2, '0,(普工费+成建制普工费)*费率', '', 0), (1, 24, 2, '工程车辆使用费技工,工程车辆使用费普工+工程车辆使用费成建制普工', '', 0),
    (1, 25, 2, '技工费*费率,0', '', 0), (1, 26, 2, '0,普工费*费率', '', 0),
    (1, 27, 2, '0,成建制普工费*费率', '', 0), (1, 28, 2, '技工费*费率,0', '', 0),
    (1, 29, 2, '流动施工津贴技工,流动施工津贴普工 + 流动施工津贴成建制普工', '', 0), (1, 30, 2, '技工总工日*费率,0', '', 0),
    (1, 31, 2, '0,普工总工日*费率', '', 0), (1, 32, 2, '0,成建制普工总工日*费率', '', 0),
    (1, 33, 2, '人工费差价技工,人工费差价普工', '', 0), (1, 34, 2, '技工总工日*费率,0', '', 0),
    (1, 35, 2, '0,(普工总工日+成建制普工总工日)*费率', '', 0), (1, 36, 2, '技工费*费率,0', '', 0),
    (1, 37, 2, '技工费*费率,0', '', 0), (1, 38, 2, '1*费率,0', '', 0),
    (1, 39, 2, '1*费率,0', '', 0), (1, 40, 2, '临时设施费技工+现场管理费技工,临时设施费普工+现场管理费普工+临时设施费成建制普工+现场管理费成建制普工', '1. + 2.', 0),
    (1, 41, 2, '临时设施费技工,临时设施费普工+临时设施费成建制普工', '', 0), (1, 42, 2, '技工费*费率,0', '', 0),
    (1, 43, 2, '0,普工费*费率', '', 0), (1, 44, 2, '0,成建制普工费*费率', '', 0),
    (1, 45, 2, '现场管理费技工,现场管理费普工+现场管理费成建制普工', '', 0), (1, 46, 2, '技工费*费率,0', '', 0),
    (1, 47, 2, '0,普工费*费率', '', 0), (1, 48, 2, '0,成建制普工费*费率', '', 0),
    (1, 49, 2, '企业管理费+财务费', '(一)+(二)', 0), (1, 50, 2, '技工费*费率,0', '技工费×54%', 0.54),
    (1, 51, 2, '技工费*费率,0', '', 0), (1, 52, 2, '技工费*费率,普工费*费率', '人工费×20%', 0.2),
    (1, 53, 2, '(直接工程费+间接费+计划利润)*费率', '(一+二+三)×3%', 0.03);
INSERT INTO [单项工程表五费用列表] ([信息ID], [ID], [费用名称], [上级费用ID]) VALUES
    (1, 1, '建设用地及综合赔补费', 0), (1, 2, '建设单位管理费', 0), (1, 3, '勘察设计费', 0);
INSERT INTO [单项工程表五甲数据项] ([信息ID], [费用ID], [控制类型], [费率值], [单位], [输出顺序]) VALUES
    (1, 1, 0, '', '', 1), (1, 2, 0, '', '', 2), (1, 3, 0, '', '', 3);

CREATE TABLE [勘察设计费记录表] (
    [PROJID] LONG PRIMARY KEY,
    [RDValue] DECIMAL(16,2) DEFAULT 0,
    [CalcStream] BLOB
);

COMMIT;
