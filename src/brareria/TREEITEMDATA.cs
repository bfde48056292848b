/*
 * Defines one integer code set shared by the project tree, the dialog pages and the table
 * recalculation requests. Root and project nodes sit at -1 to 8, the 28 table nodes at 9 to 36,
 * and the summary, control information, dialog requests and views at 38 to 66. Many members are
 * aliases of one value, so a value, not a name, identifies an item. C# forbids two switch cases on
 * aliases of the same value. Enum.ToString returns one of a value's names, and which one is not
 * specified. Values such as 4 to 7, 39, 49 and 59 name no member.
 */
namespace brareria
{
	/// <summary>
	/// 树节点及表格数据项。表格节点的值为 CFMTB_SUMMARY + 表格ID - 1（概预算表格编号表的表格ID），
	/// 同一值也是 TableTreatCls 重算请求的编号。各部分代码对同一项使用了不同的名字，每项只有一个成员，
	/// 其余写法都指向它。
	/// </summary>
	public enum TREEITEMDATA
	{
		/// <summary>全部生成：依次重算单项工程的全部表格</summary>
		DATA_EXECUTE_ALL = -1,
		/// <summary>
		/// DATA_ALL and NULLTREE are the same -1 as DATA_EXECUTE_ALL, the only negative value, so a
		/// test such as value &lt; Document catches exactly this item.
		/// </summary>
		DATA_ALL = DATA_EXECUTE_ALL,
		NULLTREE = DATA_EXECUTE_ALL,

		/// <summary>树根：新建建设项目</summary>
		Document = 0,
		/// <summary>
		/// Document is 0, the enum's default, so an unassigned TREEITEMDATA field or
		/// default(TREEITEMDATA) reads as this root item.
		/// </summary>
		BASETAG = Document,

		/// <summary>树根：新建建设项目及单项工程</summary>
		DocumentAndSingleEngineer = 1,
		XIANGMU = DocumentAndSingleEngineer,

		/// <summary>建设项目节点</summary>
		ProjectTree = 2,
		ITEM = ProjectTree,
		NormalSPNode = ProjectTree,

		/// <summary>直接建立单项工程节点</summary>
		CompileProject = 3,
		/// <summary>
		/// 3 is the tree node for directly building a single project; the matching dialog request
		/// is DIRECTCREATESP at 53, a different value.
		/// </summary>
		SP_Tree = CompileProject,
		CONTROL_SP = CompileProject,

		/// <summary>单项工程节点（其下为表格节点）</summary>
		RationProject = 8,
		/// <summary>
		/// RationProject is 8, exactly CFMTB_SUMMARY - 1, so adding a table ID t gives that table's
		/// node: 8 + 1 = 9 for 概预算总表, and 8 + 28 = 36 for 仪器仪表表.
		/// </summary>
		SP = RationProject,
		FeeListWithout = RationProject,
		/// <summary>
		/// 生成总概 and 建设项目 are 8, the single-project node, not the project node ITEM (2) or the tree
		/// root (0).
		/// </summary>
		生成总概 = RationProject,
		DATA_GONG_INFO = RationProject,
		建设项目 = RationProject,
		工程概述 = RationProject,
		ET_CODETABLE_GROUP = RationProject,

		/// <summary>表格ID 1：概预算总表（表一）</summary>
		概预算总表 = 9,
		/// <summary>
		/// The mapping works both ways: node = CFMTB_SUMMARY + id - 1, and id = node -
		/// CFMTB_SUMMARY + 1. For 表格ID 5, 9 + 5 - 1 = 13, the value of 国内需安设备表Ⅳ甲.
		/// </summary>
		CFMTB_SUMMARY = 概预算总表,
		PrimaryCostScheduleTable = 概预算总表,
		/// <summary>
		/// 表一, T1 and the other names in this group are all 9 and compare equal to CFMTB_SUMMARY.
		/// </summary>
		表一 = 概预算总表,
		TYPE_1 = 概预算总表,
		T1 = 概预算总表,
		DATA_RESERVECOST = 概预算总表,
		_建设项目总表_ = 概预算总表,
		TA_21009_TABLE1 = 概预算总表,
		编制说明 = 概预算总表,
		ET_PROJECT = 概预算总表,
		Basic = 概预算总表,
		预算表 = 概预算总表,

		/// <summary>表格ID 2：建筑安装工程费用概预算表（表二）</summary>
		建安工程费用概预算表 = 10,
		PrimarySetAccountsTable = 建安工程费用概预算表,
		表二 = 建安工程费用概预算表,
		TYPE_2 = 建安工程费用概预算表,
		T2 = 建安工程费用概预算表,
		DATA_SUMMARYTREAT = 建安工程费用概预算表,
		总概算审批表 = 建安工程费用概预算表,
		BasicInfo = 建安工程费用概预算表,
		/// <summary>
		/// 全部计算 is 10 like the other names here; it is not DATA_EXECUTE_ALL (-1), the value that
		/// requests every table.
		/// </summary>
		全部计算 = 建安工程费用概预算表,
		安装工程 = 建安工程费用概预算表,

		/// <summary>表格ID 3：建筑安装工程量概预算表（表三甲）</summary>
		建安工程量概预算表Ⅲ甲 = 11,
		EquipmentCostTable = 建安工程量概预算表Ⅲ甲,
		表三甲 = 建安工程量概预算表Ⅲ甲,
		/// <summary>
		/// 表三 is 11, the same value as 表三甲.
		/// </summary>
		表三 = 建安工程量概预算表Ⅲ甲,
		TYPE_3J = 建安工程量概预算表Ⅲ甲,
		T3_A = 建安工程量概预算表Ⅲ甲,
		项目树三甲数据项 = 建安工程量概预算表Ⅲ甲,
		DATA_AZFY1 = 建安工程量概预算表Ⅲ甲,
		eTable3 = 建安工程量概预算表Ⅲ甲,
		BUDGETITEMLIST = 建安工程量概预算表Ⅲ甲,
		引进收费项目和其他费用概算表 = 建安工程量概预算表Ⅲ甲,
		View3Ration = 建安工程量概预算表Ⅲ甲,
		NODULEOFRATIONTREE = 建安工程量概预算表Ⅲ甲,
		DATA_TABLE3A_INFO = 建安工程量概预算表Ⅲ甲,
		TABLE_ITEM = 建安工程量概预算表Ⅲ甲,

		/// <summary>表格ID 4：建筑安装工程机械使用费概预算表（表三乙）</summary>
		施工机械使用费概预算表Ⅲ乙 = 12,
		InstallCostTable = 施工机械使用费概预算表Ⅲ乙,
		表三乙 = 施工机械使用费概预算表Ⅲ乙,
		/// <summary>
		/// Go by value: 表四 is 12, table ID 4 (表三乙), and 表四乙 further down is 36, table ID 28.
		/// </summary>
		表四 = 施工机械使用费概预算表Ⅲ乙,
		TYPE_3Y = 施工机械使用费概预算表Ⅲ乙,
		T3_B = 施工机械使用费概预算表Ⅲ乙,
		项目树三乙数据项 = 施工机械使用费概预算表Ⅲ乙,
		DATA_AZFY2 = 施工机械使用费概预算表Ⅲ乙,
		eTable10 = 施工机械使用费概预算表Ⅲ乙,
		相应小节表数据项机械数量表 = 施工机械使用费概预算表Ⅲ乙,
		引进收费项目表 = 施工机械使用费概预算表Ⅲ乙,
		RationMachineNode = 施工机械使用费概预算表Ⅲ乙,
		NODULEOFMACHINETREEID = 施工机械使用费概预算表Ⅲ乙,
		DATA_TABLE3B_INFO = 施工机械使用费概预算表Ⅲ乙,
		TABLE_ITEM_OK = 施工机械使用费概预算表Ⅲ乙,

		/// <summary>表格ID 5：国内需安设备表（表四甲）</summary>
		国内需安设备表Ⅳ甲 = 13,
		InstallCostTable_W = 国内需安设备表Ⅳ甲,
		TYPE_4JINSTALL = 国内需安设备表Ⅳ甲,
		T4_XA = 国内需安设备表Ⅳ甲,
		项目树需安装设备数据项 = 国内需安设备表Ⅳ甲,
		DATA_BUILDENGINEERING = 国内需安设备表Ⅳ甲,
		Panel_Tab4XAInfo = 国内需安设备表Ⅳ甲,
		国内安装工程 = 国内需安设备表Ⅳ甲,
		工费 = 国内需安设备表Ⅳ甲,
		/// <summary>
		/// 费率表1 to 费率表4 run from 13 to 16, consecutive like the table IDs 5 to 8 that they share.
		/// </summary>
		费率表1 = 国内需安设备表Ⅳ甲,
		InstallDeviceNode = 国内需安设备表Ⅳ甲,
		ELECTRICAPPARATUSTYPE = 国内需安设备表Ⅳ甲,
		DATA_TABLE4CG_INFO = 国内需安设备表Ⅳ甲,
		TABLE_RGJG = 国内需安设备表Ⅳ甲,

		/// <summary>表格ID 6：国内不需安设备表（表四甲）</summary>
		国内不需安设备表Ⅳ甲 = 14,
		InstallCostTable_BX = 国内不需安设备表Ⅳ甲,
		TYPE_4JNOTINSTALL = 国内不需安设备表Ⅳ甲,
		T4_BXA = 国内不需安设备表Ⅳ甲,
		项目树不需安装设备数据项 = 国内不需安设备表Ⅳ甲,
		DATA_SETUPENGINEERING = 国内不需安设备表Ⅳ甲,
		Panel_Tab4BXAInfo = 国内不需安设备表Ⅳ甲,
		费率表2 = 国内不需安设备表Ⅳ甲,
		UnInstallDeviceNode = 国内不需安设备表Ⅳ甲,
		SANITARYTYPE = 国内不需安设备表Ⅳ甲,
		DATA_TABLE4CX_INFO = 国内不需安设备表Ⅳ甲,
		TABLE_RGWG = 国内不需安设备表Ⅳ甲,

		/// <summary>表格ID 7：国内设备明细表（表四甲）</summary>
		国内设备明细表Ⅳ甲 = 15,
		InstallCostSubmitTable = 国内设备明细表Ⅳ甲,
		TYPE_4JDETAIL1 = 国内设备明细表Ⅳ甲,
		T4_MX = 国内设备明细表Ⅳ甲,
		项目树主要设备明细数据项 = 国内设备明细表Ⅳ甲,
		DATA_ENGINEERINGMX = 国内设备明细表Ⅳ甲,
		Panel_Tab4MXInfo = 国内设备明细表Ⅳ甲,
		费率表3 = 国内设备明细表Ⅳ甲,
		DeviceNode = 国内设备明细表Ⅳ甲,
		STORAGEEQUIPMENTTYPE = 国内设备明细表Ⅳ甲,
		DATA_TABLE4F_INFO = 国内设备明细表Ⅳ甲,
		TABLE_COMPLEX_RQ = 国内设备明细表Ⅳ甲,

		/// <summary>表格ID 8：国内备品备件表（表四甲）</summary>
		国内备品备件表Ⅳ甲 = 16,
		FGAmortTable = 国内备品备件表Ⅳ甲,
		TYPE_4JQITA2 = 国内备品备件表Ⅳ甲,
		T4_BJ = 国内备品备件表Ⅳ甲,
		项目树备品备件数据项 = 国内备品备件表Ⅳ甲,
		DATA_WHPAOBAO = 国内备品备件表Ⅳ甲,
		费率表4 = 国内备品备件表Ⅳ甲,
		AccessoryDeviceNode = 国内备品备件表Ⅳ甲,
		PIPEFITTINGSTYPE = 国内备品备件表Ⅳ甲,
		DATA_TABLE4JG_INFO = 国内备品备件表Ⅳ甲,
		TABLE_COMPLEX_TZ = 国内备品备件表Ⅳ甲,

		/// <summary>表格ID 9：国内维护器具表（表四甲）</summary>
		国内维护设备及器具表Ⅳ甲 = 17,
		WHAmortTable = 国内维护设备及器具表Ⅳ甲,
		TYPE_4JQITA3 = 国内维护设备及器具表Ⅳ甲,
		T4_WH = 国内维护设备及器具表Ⅳ甲,
		项目树维护设备数据项 = 国内维护设备及器具表Ⅳ甲,
		DATA_ENGINEERINGWH = 国内维护设备及器具表Ⅳ甲,
		Panel_Tab4WHInfo = 国内维护设备及器具表Ⅳ甲,
		汇总总概算表 = 国内维护设备及器具表Ⅳ甲,
		ET_SP_PROJECT = 国内维护设备及器具表Ⅳ甲,
		MaintainDeviceNode = 国内维护设备及器具表Ⅳ甲,
		DRAINAGEFITTINGSTYPE = 国内维护设备及器具表Ⅳ甲,
		DATA_TABLE4JX_INFO = 国内维护设备及器具表Ⅳ甲,
		TABLE_COMPLEX_JSCS = 国内维护设备及器具表Ⅳ甲,

		/// <summary>表格ID 10：国内主要材料表（表四甲）</summary>
		国内主要材料表Ⅳ甲 = 18,
		InstallCostTableZC = 国内主要材料表Ⅳ甲,
		TYPE_4JMAIN = 国内主要材料表Ⅳ甲,
		T4_ZC = 国内主要材料表Ⅳ甲,
		项目树主要材料数据项 = 国内主要材料表Ⅳ甲,
		DATA_APPWORKFEE = 国内主要材料表Ⅳ甲,
		TA_22091_TABLE4_ZC = 国内主要材料表Ⅳ甲,
		设计定 = 国内主要材料表Ⅳ甲,
		eTable4 = 国内主要材料表Ⅳ甲,
		/// <summary>
		/// eTable4 and eTable12 are both 18, while eTable3 is 11 and eTable10 is 12, so the number
		/// in an eTable name is not the table ID.
		/// </summary>
		eTable12 = 国内主要材料表Ⅳ甲,
		相应单项工程表四信息 = 国内主要材料表Ⅳ甲,
		安装材料 = 国内主要材料表Ⅳ甲,
		汇总表一单项工程综合概预算表 = 国内主要材料表Ⅳ甲,
		ET_CONSTRUCTION_MATERIALSTABLE = 国内主要材料表Ⅳ甲,
		View5DomeMaterial = 国内主要材料表Ⅳ甲,
		EXCHANGETREEID = 国内主要材料表Ⅳ甲,
		DATA_TABLE4R_INFO = 国内主要材料表Ⅳ甲,
		TABLE_STATUS_RATION_MEASURE = 国内主要材料表Ⅳ甲,

		/// <summary>表格ID 11：国内维护材料表（表四甲主材附表）</summary>
		国内主要材料附表Ⅳ甲 = 19,
		InstallCostTableFB = 国内主要材料附表Ⅳ甲,
		TYPE_4JQITA1 = 国内主要材料附表Ⅳ甲,
		T4_ZCFB = 国内主要材料附表Ⅳ甲,
		项目树维护材料数据项 = 国内主要材料附表Ⅳ甲,
		DATA_APPWORKFEEFB = 国内主要材料附表Ⅳ甲,
		TA_22092_TABLE4_ZFB = 国内主要材料附表Ⅳ甲,
		其他材料 = 国内主要材料附表Ⅳ甲,
		eTable5 = 国内主要材料附表Ⅳ甲,
		汇总表二建筑安装工程量概预算表 = 国内主要材料附表Ⅳ甲,
		ET_MAIN_MATERIALSOFDEVICE = 国内主要材料附表Ⅳ甲,
		View5Material = 国内主要材料附表Ⅳ甲,
		CATEGORYTREEID = 国内主要材料附表Ⅳ甲,
		DATA_TABLE4XFJG_INFO = 国内主要材料附表Ⅳ甲,
		TABLE_COMPLEX_FBFXBG = 国内主要材料附表Ⅳ甲,

		/// <summary>表格ID 12：引进需安设备表（表四乙）</summary>
		引进需安设备Ⅳ乙 = 20,
		AddtionalCostTable1 = 引进需安设备Ⅳ乙,
		TYPE_4YINSTALL = 引进需安设备Ⅳ乙,
		T4_YJ_XA = 引进需安设备Ⅳ乙,
		项目树引进需安装设备数据项 = 引进需安设备Ⅳ乙,
		DATA_ELECFACILITY = 引进需安设备Ⅳ乙,
		TA_22093_TABLE4_YJXA = 引进需安设备Ⅳ乙,
		材料设备表4乙境外材料_原价 = 引进需安设备Ⅳ乙,
		表四安装主要材料 = 引进需安设备Ⅳ乙,
		凝土_明细_M2 = 引进需安设备Ⅳ乙,
		View5WorkInDevice = 引进需安设备Ⅳ乙,
		DATA_EXPLANE_INFO = 引进需安设备Ⅳ乙,
		TABLE_STATUS_RATION_CAC_DETAIL = 引进需安设备Ⅳ乙,

		/// <summary>表格ID 13：引进不需安设备表（表四乙）</summary>
		引进不需安设备Ⅳ乙 = 21,
		AddtionalCostTable1_W = 引进不需安设备Ⅳ乙,
		TYPE_4YNOTINSTALL = 引进不需安设备Ⅳ乙,
		T4_YJ_BXA = 引进不需安设备Ⅳ乙,
		项目树引进不需安装设备数据项 = 引进不需安设备Ⅳ乙,
		DATA_ELECINSTRMX = 引进不需安设备Ⅳ乙,
		TA_22094_TABLE4_YJBXA = 引进不需安设备Ⅳ乙,
		材料设备表4乙境外材料_预算价 = 引进不需安设备Ⅳ乙,
		混凝土小件折算表M1 = 引进不需安设备Ⅳ乙,
		View5AssembleWorkInDevice = 引进不需安设备Ⅳ乙,
		DATA_EXPLANE_INFOEX = 引进不需安设备Ⅳ乙,
		TABLE_STATUS_RATION_AV_PRICE = 引进不需安设备Ⅳ乙,

		/// <summary>表格ID 14：引进设备明细表（表四乙）</summary>
		引进设备明细Ⅳ乙 = 22,
		AddtionalCostTable2 = 引进设备明细Ⅳ乙,
		TYPE_4YDETAIL = 引进设备明细Ⅳ乙,
		T4_YJ_MX = 引进设备明细Ⅳ乙,
		项目树引进主要设备明细数据项 = 引进设备明细Ⅳ乙,
		DATA_ELECINSTR = 引进设备明细Ⅳ乙,
		TA_22095_TABLE4_YJMX = 引进设备明细Ⅳ乙,
		材料设备表4乙境内材料_原价 = 引进设备明细Ⅳ乙,
		表四主要设备 = 引进设备明细Ⅳ乙,
		封面 = 引进设备明细Ⅳ乙,
		View5ImportDevice = 引进设备明细Ⅳ乙,
		DATA_TABLE2B_INFO = 引进设备明细Ⅳ乙,
		TABLE_STATUS_ITEM_SINGLE_PRICE = 引进设备明细Ⅳ乙,

		/// <summary>表格ID 15：引进主要材料表（表四乙）</summary>
		引进主要材料Ⅳ乙 = 23,
		AddtionalCostTableZC = 引进主要材料Ⅳ乙,
		TYPE_4YMAIN = 引进主要材料Ⅳ乙,
		T4_YJ_ZC = 引进主要材料Ⅳ乙,
		项目树引进主要材料数据项 = 引进主要材料Ⅳ乙,
		DATA_ELECINSTRZC = 引进主要材料Ⅳ乙,
		TA_22096_TABLE4_YJZC = 引进主要材料Ⅳ乙,
		材料设备表4乙境内材料_预算价 = 引进主要材料Ⅳ乙,
		表四建安 = 引进主要材料Ⅳ乙,
		进口材料关税设计计算表M2 = 引进主要材料Ⅳ乙,
		View5WorkInMaterial = 引进主要材料Ⅳ乙,
		UNIT_PROJECT_MASTER_MATERIAL = 引进主要材料Ⅳ乙,

		/// <summary>表格ID 16：引进备品备件表（表四乙）</summary>
		引进备品备件Ⅳ乙 = 24,
		AddtionalCostTableBJ = 引进备品备件Ⅳ乙,
		TYPE_4YQITA1 = 引进备品备件Ⅳ乙,
		T4_YJ_BJ = 引进备品备件Ⅳ乙,
		项目树引进备品备件数据项 = 引进备品备件Ⅳ乙,
		DATA_ELECINSTRBJ = 引进备品备件Ⅳ乙,
		TA_22097_TABLE4_YJBJ = 引进备品备件Ⅳ乙,
		材料设备表4乙国内设备_原价 = 引进备品备件Ⅳ乙,
		表四分项增加材料 = 引进备品备件Ⅳ乙,
		人工表 = 引进备品备件Ⅳ乙,
		View5DomeImportDevice = 引进备品备件Ⅳ乙,
		DATA_TABLE2D_INFO = 引进备品备件Ⅳ乙,
		TABLE_STATUS_ITEM_CAC_DETAIL = 引进备品备件Ⅳ乙,

		/// <summary>表格ID 17：引进维护器具表（表四乙）</summary>
		引进维护器具Ⅳ乙 = 25,
		AddtionalCostTableWH = 引进维护器具Ⅳ乙,
		TYPE_4YQITA2 = 引进维护器具Ⅳ乙,
		T4_YJ_WH = 引进维护器具Ⅳ乙,
		项目树引进维护设备数据项 = 引进维护器具Ⅳ乙,
		DATA_ELECINSTRWH = 引进维护器具Ⅳ乙,
		TA_22098_TABLE4_YJWH = 引进维护器具Ⅳ乙,
		材料设备表4乙国内设备_预算价 = 引进维护器具Ⅳ乙,
		表四分项扣除材料 = 引进维护器具Ⅳ乙,
		主要工程材料表 = 引进维护器具Ⅳ乙,
		View5DevelopWorkInDevice = 引进维护器具Ⅳ乙,

		/// <summary>表格ID 18：工程建设其他费概预算表（表五甲）</summary>
		国内工程其它费概预算表Ⅴ甲 = 26,
		AddtionalCostTable3 = 国内工程其它费概预算表Ⅴ甲,
		表五甲 = 国内工程其它费概预算表Ⅴ甲,
		TYPE_5J = 国内工程其它费概预算表Ⅴ甲,
		T5_A = 国内工程其它费概预算表Ⅴ甲,
		DATA_EQUIPMENTCOST = 国内工程其它费概预算表Ⅴ甲,
		TA_22099_TABLE5_AREP = 国内工程其它费概预算表Ⅴ甲,
		主要工程材料表美元折人民币 = 国内工程其它费概预算表Ⅴ甲,
		/// <summary>
		/// Output equals 26 (表五甲, table ID 18) and carries no value of its own.
		/// </summary>
		Output = 国内工程其它费概预算表Ⅴ甲,

		/// <summary>表格ID 19：引进工程其他费概预算表（表五乙）</summary>
		引进工程其它费Ⅴ乙 = 27,
		AddtionalCostTable4 = 引进工程其它费Ⅴ乙,
		表五乙 = 引进工程其它费Ⅴ乙,
		TYPE_5Y = 引进工程其它费Ⅴ乙,
		T5_YJ_A = 引进工程其它费Ⅴ乙,
		项目树表五乙数据项数据项 = 引进工程其它费Ⅴ乙,
		DATA_NOCOSTEQUIPMENT = 引进工程其它费Ⅴ乙,
		TA_22100_TABLE5_AREP2 = 引进工程其它费Ⅴ乙,
		机械表美元折人民币 = 引进工程其它费Ⅴ乙,

		/// <summary>表格ID 20：小型建筑工程表（表六）</summary>
		小型建设工程表Ⅵ = 28,
		AddtionalCostTable5 = 小型建设工程表Ⅵ,
		TYPE_6 = 小型建设工程表Ⅵ,
		T6 = 小型建设工程表Ⅵ,
		项目树表六数据项 = 小型建设工程表Ⅵ,
		DATA_OTHERCOST = 小型建设工程表Ⅵ,
		_小型建筑工程表六_ = 小型建设工程表Ⅵ,
		人工表M5 = 小型建设工程表Ⅵ,
		SMALLBUILDINFOTREEID = 小型建设工程表Ⅵ,
		DATA_TABLE4ZRJSSB_INFO = 小型建设工程表Ⅵ,
		TABLE_STATUS_JSWJ = 小型建设工程表Ⅵ,

		/// <summary>表格ID 21：回收材料表（表四甲）</summary>
		项目树回收主要材料数据项 = 29,
		主要设备表 = 项目树回收主要材料数据项,
		InstallCostTableHS = 项目树回收主要材料数据项,
		TYPE_4JMAIN1 = 项目树回收主要材料数据项,
		T4_HSZC = 项目树回收主要材料数据项,
		DATA_SIGNALSYSTEMZC = 项目树回收主要材料数据项,
		Panel_Tab4HSZCInfo = 项目树回收主要材料数据项,
		回收 = 项目树回收主要材料数据项,
		机械表 = 项目树回收主要材料数据项,
		RetrievalMaterialNode = 项目树回收主要材料数据项,
		MAIRPIECETREEID = 项目树回收主要材料数据项,
		DATA_TABLE4XFZ_INFO = 项目树回收主要材料数据项,
		TABLE_GCL = 项目树回收主要材料数据项,

		/// <summary>表格ID 22：回收设备表（表四甲）</summary>
		项目树回收设备数据项 = 30,
		价差表 = 项目树回收设备数据项,
		InstallCostTableHSSB = 项目树回收设备数据项,
		TYPE_4JDETAIL = 项目树回收设备数据项,
		T4_HSSB = 项目树回收设备数据项,
		DATA_SIGNALSYSTEMBX = 项目树回收设备数据项,
		Panel_Tab4HSSBInfo = 项目树回收设备数据项,
		设计联系单 = 项目树回收设备数据项,
		人工表美元折人民币 = 项目树回收设备数据项,
		RetrievalDeviceNode = 项目树回收设备数据项,
		LOWCURRENTDEVICETREEID = 项目树回收设备数据项,
		DATA_TABLE4XG_INFO = 项目树回收设备数据项,
		TABLE_COMPLEX_DAY = 项目树回收设备数据项,

		/// <summary>表格ID 23：赔补费明细表</summary>
		PAGE_LWJG = 31,
		人工机械费单价 = PAGE_LWJG,
		TYPE_1_5 = PAGE_LWJG,
		其他表格 = PAGE_LWJG,
		DATA_TABLE4GZYQCLDJB_INFO = PAGE_LWJG,

		/// <summary>表格ID 24：利旧材料表（表四甲）</summary>
		利旧 = 32,
		进口设备费用计算表 = 利旧,
		InstallCostTableOldOrder = 利旧,
		TYPE_4JLIJIU = 利旧,
		DATA_APPWORKFEEOLD = 利旧,
		Panel_Tab4MaterialOld = 利旧,
		eTable6 = 利旧,
		表三工程建设其他费用预概算表 = 利旧,
		MaterialSeperate = 利旧,
		BOOKTREEID = 利旧,
		DATA_TABLE4XQ_INFO = 利旧,
		TABLE_COMPLEX_YSFXBG = 利旧,

		/// <summary>表格ID 25：利库材料表（表四甲）</summary>
		利库 = 33,
		进口贸易卡 = 利库,
		InstallCostTableLibOrder = 利库,
		TYPE_4JLIKU = 利库,
		DATA_APPWORKFEELIB = 利库,
		Panel_Tab4MaterialLib = 利库,
		eTable7 = 利库,
		表四一其中引进部分设备购置费概预算表 = 利库,
		MaterialNet = 利库,
		NUMBERSYSTEM = 利库,
		DATA_TABLE4ZC_INFO = 利库,
		TABLE_COMPLEX_SGTJ = 利库,

		/// <summary>表格ID 26：局供材料表（表四甲）</summary>
		局供 = 34,
		/// <summary>
		/// Table IDs 24 to 27 map to 32 to 35; for example 局供, table ID 26, is 26 + 8 = 34.
		/// </summary>
		引进外币折算表 = 局供,
		InstallCostTableJGOrder = 局供,
		TYPE_4JJU = 局供,
		DATA_APPWORKFEEJG = 局供,
		Panel_Tab4MaterialJG = 局供,
		eTable8 = 局供,
		表四二其中引进部分设备购置费美元折人民币概预算表 = 局供,
		MaterialDrink = 局供,
		SUBPARTINFO = 局供,
		DATA_TABLE4ZhuangGjKeShi_INFO = 局供,
		TABLE_COMPLEX_SHGLF = 局供,

		/// <summary>表格ID 27：自筹材料表（表四甲）</summary>
		自筹 = 35,
		机械台班单价 = 自筹,
		InstallCostTableZCOrder = 自筹,
		TYPE_4JSELF = 自筹,
		DATA_APPWORKFEEZC = 自筹,
		Panel_Tab4MaterialZC = 自筹,
		eTable9 = 自筹,
		建安汇总表一THR = 自筹,
		MaterialOil = 自筹,
		FEERATE = 自筹,
		DATA_TABLE4ZhuangZhiQiuKeShi_INFO = 自筹,
		TABLE_STATUS_ITEM_MEASURE = 自筹,

		/// <summary>表格ID 28：仪器仪表表（表三乙附）</summary>
		仪器仪表表 = 36,
		建安工程环保水保概预算表 = 仪器仪表表,
		InstallChildCostTable = 仪器仪表表,
		表四乙 = 仪器仪表表,
		TYPE_3Y_INSTRUMENT = 仪器仪表表,
		DATA_APPARATUS = 仪器仪表表,
		eTable11 = 仪器仪表表,
		器材表 = 仪器仪表表,
		RationApparatusNode = 仪器仪表表,
		WHOLEOFMACHINETREEID = 仪器仪表表,
		DATA_TABLE3C_INFO = 仪器仪表表,
		TABLE_COMPLEX_WD = 仪器仪表表,
		ET_DEVICE_INSTALLPROJECT_MATERIALS = 仪器仪表表,

		/// <summary>表格节点范围的结束（不含）</summary>
		END = 37,

		/// <summary>工程汇总表</summary>
		TYPE_TOTAL = 38,
		/// <summary>
		/// TYPE_TOTAL (38) lies past END, so the range test CFMTB_SUMMARY &lt;= v &lt; END treats
		/// the summary as a non-table node; 37 itself names only END.
		/// </summary>
		总览 = TYPE_TOTAL,

		/// <summary>控制信息：总体信息</summary>
		项目树总体取费信息表 = 40,
		/// <summary>
		/// Control-information nodes run from 40 to 47, with 48 for the long-line edition; 39 is
		/// left undefined between them and TYPE_TOTAL.
		/// </summary>
		ParameterSetting = 项目树总体取费信息表,
		CONTROL_BASIS = 项目树总体取费信息表,
		T6_GLF = 项目树总体取费信息表,

		/// <summary>控制信息：表一信息</summary>
		项目树表一控制信息表 = 41,
		EncircleOfTab1 = 项目树表一控制信息表,
		CONTROL_JUNGONG = 项目树表一控制信息表,
		T1_CTL = 项目树表一控制信息表,

		/// <summary>控制信息：表二信息</summary>
		项目树表二控制信息表 = 42,
		EncircleOfTab2 = 项目树表二控制信息表,
		CONTROL_JIANZAFEI = 项目树表二控制信息表,
		TT_2CONTROLINFO = 项目树表二控制信息表,
		/// <summary>
		/// TREEITEM_TAB2 and TREEITEM_TAB3 are 42 and 43, control information, not the table nodes
		/// 10 and 11; TABLE5 likewise is 45.
		/// </summary>
		TREEITEM_TAB2 = 项目树表二控制信息表,
		T2_CTL = 项目树表二控制信息表,

		/// <summary>控制信息：表三信息</summary>
		项目树表三控制信息表 = 43,
		EncircleOfTab3 = 项目树表三控制信息表,
		CONTROL_DONGBEIFEI = 项目树表三控制信息表,
		费用控制信息表三总 = 项目树表三控制信息表,
		TREEITEM_TAB3 = 项目树表三控制信息表,
		T3_CTL = 项目树表三控制信息表,

		/// <summary>控制信息：表四信息</summary>
		项目树表四甲控制信息表 = 44,
		EncircleOfTab4 = 项目树表四甲控制信息表,
		CONTROL_DONGBEI = 项目树表四甲控制信息表,
		TABLEFEE_CONTROL = 项目树表四甲控制信息表,
		T4_CTL = 项目树表四甲控制信息表,

		/// <summary>控制信息：表五信息</summary>
		项目树表五控制信息 = 45,
		EncircleOfTab5 = 项目树表五控制信息,
		CONTROL_DONGWU = 项目树表五控制信息,
		TABLE5 = 项目树表五控制信息,
		T5_CTL = 项目树表五控制信息,

		/// <summary>控制信息：打印信息</summary>
		TIP_TREE_PRINTCONTROL = 46,
		PrintSetOfFG = TIP_TREE_PRINTCONTROL,
		CONTROL_PRINT = TIP_TREE_PRINTCONTROL,

		/// <summary>控制信息：引进工程信息</summary>
		项目树引进工程控制信息 = 47,
		引进工程信息 = 项目树引进工程控制信息,
		/// <summary>
		/// 47 is the last control-information value with aliases; DATA_CONTROLTABLE_INFO at 48 has
		/// none.
		/// </summary>
		T4_YJ_CTL = 项目树引进工程控制信息,

		/// <summary>控制表节点（长线版）</summary>
		DATA_CONTROLTABLE_INFO = 48,

		/// <summary>对话页/请求：查看建设项目信息</summary>
		VIEWCONSTRUCTITEM = 50,
		/// <summary>
		/// Dialog-page codes 50 to 58 are consecutive. A cast such as (TREEITEMDATA)49 names no
		/// member, so Enum.IsDefined returns false for it and ToString prints 49.
		/// </summary>
		DATA_ZONG_INFO = VIEWCONSTRUCTITEM,

		/// <summary>对话页/请求：新建建设项目</summary>
		NEWCONSTRUCTITEM = 51,
		DATA_ZONG_TREE = NEWCONSTRUCTITEM,

		/// <summary>对话页/请求：查看单项工程信息</summary>
		VIEWSPINFO = 52,
		DATA_DAN_INFO = VIEWSPINFO,

		/// <summary>对话页/请求：直接建立单项工程</summary>
		DIRECTCREATESP = 53,
		DATA_DAN_TREE = DIRECTCREATESP,
		Push_Root = DIRECTCREATESP,

		/// <summary>对话页/请求：从其他工程载入数据</summary>
		SPFEERATEINFO = 54,
		DATA_GONG_CANKAO = SPFEERATEINFO,

		/// <summary>对话页/请求：快速新建项目及单项工程</summary>
		QUICKCREATESPINFO = 55,
		DATA_ZONG_DAN_TREE = QUICKCREATESPINFO,

		/// <summary>对话页/请求：向导建立单项工程</summary>
		APPWIZARDCREATESP = 56,
		/// <summary>
		/// 单项工程 is 56, the wizard request, while the single-project tree node is RationProject at
		/// 8; compare by the value each name carries.
		/// </summary>
		单项工程 = APPWIZARDCREATESP,

		/// <summary>对话页/请求：载入总体控制信息</summary>
		SPVISIBLEITEMS = 57,

		/// <summary>对话页/请求：表格控制信息</summary>
		SPTABLEVISIBLEITEMS = 58,

		/// <summary>表三甲下表视图：机械</summary>
		View3Machine = 60,
		/// <summary>
		/// View3Machine (60) and View3Apparatus (61) are separate from the table nodes 12 (表三乙) and
		/// 36 (仪器仪表表); MACHINENODE and APPARATUSNODE take the values 60 and 61.
		/// </summary>
		MACHINENODE = View3Machine,
		TABLE_CLJG = View3Machine,

		/// <summary>表三甲下表视图：仪器仪表</summary>
		View3Apparatus = 61,
		APPARATUSNODE = View3Apparatus,
		TABLE_JSCS = View3Apparatus,

		/// <summary>视图未知</summary>
		UNKOWN = 62,

		/// <summary>远程监控材料</summary>
		MaterialRemoteMonitoring = 63,

		/// <summary>集团公司专用材料（煤炭）</summary>
		MaterialMinePull = 64,

		/// <summary>表四材料数量表</summary>
		rtTable4MaterialQuantity = 65,

		/// <summary>重算失败时的落点，不做任何处理</summary>
		DATA_QYTRESULT = 66,
	}
}
