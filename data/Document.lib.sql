-- The document library Document.lib (a Jet file beside the program, found by CDocumentControls;
-- data/data.targets turns this script into the SQLite file). Its table D_文档替换对照_系统表 holds the
-- text replacements of the 编制说明 document (frmWeaveDescDlg; edited by 文字替换管理): 原文字 is the text
-- in the template 编制说明.doc, 替换后文字 what replaces it, and 内部编号 the name under which
-- frmWeaveDescDlg.DefaultValue fills 替换后文字 from the project. One row for each name it fills.
--
-- Jet types as in GYS.lib.sql: INTEGER PRIMARY KEY AUTOINCREMENT is the autonumber, TEXT ... COLLATE
-- NOCASE text compared without regard to case.

BEGIN TRANSACTION;

CREATE TABLE [D_文档替换对照_系统表] (
    [序号] INTEGER PRIMARY KEY AUTOINCREMENT,
    [原文字] TEXT(255) COLLATE NOCASE,
    [替换后文字] TEXT(255) COLLATE NOCASE DEFAULT '',
    [内部编号] TEXT(50) COLLATE NOCASE
);

INSERT INTO [D_文档替换对照_系统表] ([序号], [原文字], [替换后文字], [内部编号]) VALUES
    (1, '[项目名称]', '', '项目名称'),
    (2, '[工程名称]', '', '工程名称'),
    (3, '[工程编号]', '', '工程编号'),
    (4, '[设计编号]', '', '设计编号'),
    (5, '[设计阶段]', '', '设计阶段'),
    (6, '[建设单位]', '', '建设单位'),
    (7, '[工程建设单位]', '', '工程建设单位'),
    (8, '[设计单位]', '', '设计单位'),
    (9, '[单位名称]', '', '单位名称'),
    (10, '[设计负责人]', '', '设计负责人'),
    (11, '[审核人01]', '', '审核人01'),
    (12, '[审核人证书01]', '', '审核人证书01'),
    (13, '[编制人01]', '', '编制人01'),
    (14, '[编制人证书01]', '', '编制人证书01'),
    (15, '[编制时间]', '', '编制时间'),
    (16, '[工程总投资]', '', '工程总投资'),
    (17, '[勘察设计费]', '', '勘察设计费'),
    (18, '[打印日期]', '', '打印日期'),
    (19, '[打印时间]', '', '打印时间');

COMMIT;
