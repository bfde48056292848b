using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace brareria
{
    /// <summary>
    /// 控制工程数据定义
    /// </summary>
    #region 控制工程数据定义
    /// <summary>
    /// 长线大修、改造工程获取控制数据
    /// </summary>
    public class CLongDistGetFeeRatio
    {
        #region 变量定义

        /// <summary>
        /// Table in the project database holding one serialized settings blob per project ID;
        /// LoadProjectData creates it through CheckTable when it does not exist yet.
        /// </summary>
        private const string m_strProjectTableName = "长线修改概预算取费控制表";
        /// <summary>
        /// Template table; most methods open it on NorvaNia.Tool.ConnectionRation, while the
        /// four-argument CopyTemplate uses whatever connections it is given. Its PROJID column
        /// holds template IDs rather than project IDs.
        /// </summary>
        private const string m_strTemplateTableName = "长线修改概预算取费控制模板表";

        /// <summary>
        /// Project connection recorded by LoadProjectData even when that call then fails; it stays
        /// null after the parameterless constructor until LoadProjectData runs, and both
        /// project-mode saves and LoadFromTemplate write through it.
        /// </summary>
        internal OleDbConnection m_connect;//工程数据联接
        /// <summary>
        /// Row key used for project-mode saves and by LoadFromTemplate; 0 after the parameterless
        /// constructor.
        /// </summary>
        internal int m_nProjID; //工程ID
        /// <summary>
        /// Set only by LoadProjectData: false on entry, true once the project table exists and
        /// LoadData has run. The parameterless ModifyData refuses to open the form while it is
        /// false.
        /// </summary>
        private bool m_bCheckIsOK;
        /// <summary>
        /// True after a successful LoadProjectData and cleared by ModifyTemplateData; the
        /// parameterless ModifyData returns Cancel while it is false.
        /// </summary>
        internal bool m_bIsProjectData;
        /// <summary>
        /// Chooses the table SaveDataTemplateAndProject writes to: true means the template table on
        /// the ration connection, false the project table on m_connect. The ModifyData overloads
        /// set it false, while ModifyTemplateData, SaveToTemplate and CopyTemplate(int, int) set it
        /// true and leave it that way, so a later save reuses whichever mode was set last.
        /// </summary>
        internal bool m_bRunTemplateMode;
        #region 调遣运距
        /// <summary>
        /// The dispatch distances are stored and serialized here; the price helpers below take a
        /// distance argument instead of reading these fields.
        /// </summary>
        internal decimal m_decRenYuanDiaoQianGongLi;//施工队伍调遣公里
        internal decimal m_decJiXieDiaoQianGongLi;//机械调遣公里
        /// <summary>
        /// Stored and serialized unchanged, but InCityRatio reports it only while m_bIsAccordRatio
        /// is true and returns 0 otherwise.
        /// </summary>
        internal decimal m_decInCityRatio;//区域调整系数
        /// <summary>
        /// Three-state choice read by GetRealChengJianZhiPuGongGongRi: Checked counts every 普工
        /// workday as 成建制, Indeterminate counts the share given by m_decChenJianZhiPuGongRatio,
        /// Unchecked counts none. Serialized as its integer value.
        /// </summary>
        internal CheckState m_chkstaIsIncludeChenJianZhi;//是否含有成建制普工
        /// <summary>
        /// Fraction of 普工 workdays treated as 成建制; used only while the check state is
        /// Indeterminate, so 0.25 turns 400 workdays into 100.
        /// </summary>
        internal decimal m_decChenJianZhiPuGongRatio;//成建制普工占普工人数比例
        #endregion
        #region 通用运输
        /// <summary>
        /// Together with m_decCableLength this feeds the computed YiBiaoShiYongFee, which
        /// multiplies core count, cable length and the rate.
        /// </summary>
        internal int m_nCableHeartYarn;//通用运输光缆芯数
        internal decimal m_decCableLength;//通用运输光缆公里数
        #endregion
        #region 路公里标准
        internal bool m_bJiGongShiGongJuLi;//技工施工使用公里
        internal bool m_bPuGongShiGongJuLi;//普工施工使用公里
        internal bool m_bChengJianZhiPuGongShiGongJuLi;//成建制普工施工使用公里
        #endregion
        #region 劳动定额计算
        internal int m_nShiGongDuiWuType;//施工队伍类型
        internal int m_nProjectClass;//工程分类
        /// <summary>
        /// Defaults to "0801" in both constructors and is replaced by the string stored in a loaded
        /// blob.
        /// </summary>
        internal string m_strProjectType;//工程类型
        #endregion
        #region 费率库和各库ID
        /// <summary>
        /// The five library IDs are declared long, but SaveData writes them as Int32 and LoadData
        /// reads them back with ReadInt32, so stored IDs must fit in an int. The constructors set 1
        /// and then replace each with GetDefaultLibID, which yields 0 for an empty name table.
        /// </summary>
        internal long m_nFeeRatioLibID;//工程费率库ID
        internal long m_nMatterLibID;//材料库ID
        internal long m_nDeviceLibID;//设备库ID
        internal long m_nMachineLibID;//机械库ID
        internal long m_nRationLibID;//定额库ID
        #endregion
        #region 内蒙区域特殊处理
        internal bool m_bIsProjDistThen26;//工程所在地距离是否大于26公里
        #endregion
        #region 地区通用调整系数
        /// <summary>
        /// Gate for InCityRatio; true in both constructors.
        /// </summary>
        internal bool m_bIsAccordRatio;//内蒙
        #endregion
        #region 用户自定义的控制属性
        #region 劳务费
        internal bool m_bLaoWuFee;//是否计算劳务费
        internal decimal m_decLaoWuFL;//劳务费费率
        #region 计算人工时，不计算劳务费的人工费
        /// <summary>
        /// Each direct-input group here is a flag, an amount and a description; their getters
        /// return each part separately, so callers decide which value applies.
        /// </summary>
        internal bool m_bDireInputJiGongFee;//技工直接录入价格
        internal decimal m_decDireInputJiGongFee;//技工直接录入数
        internal string m_strDireInputJiGongDesc;//技工录入说明
        internal decimal m_decJiGongPrice;//技工工日价格

        internal bool m_bDireInputPuGongFee;//普工直接录入价格
        internal decimal m_decDireInputPuGongFee;//普工直接录入数
        internal string m_strDireInputPuGongDesc;//普工录入说明
        internal decimal m_decPuGongPrice;//普工工日价格
        internal decimal m_decChenJianZhiPuGongPrice;//成建制普工单价

        internal bool m_bDireInputCaiLiaoFee;//材料直接录入价格
        internal decimal m_decDireInputCaiLiaoFee;//材料直接录入数
        internal string m_strDireInputCaiLiaoDesc;//材料录入说明

        internal bool m_bDireInputFuCaiFee;//辅材直接录入价格
        /// <summary>
        /// Two rates plus a total amount; the rates default to 0.08 and 0.05 and the total to 0,
        /// and the getters expose them as GuNeiFuCaiFL, YinJinFuCaiFL and FuCaiFeeOfDirectInput.
        /// </summary>
        internal decimal m_decDireInputGNFuCaiFL;//辅材直接录入数 固内辅材费率
        internal decimal m_decDireInputGWFuCaiFL;//辅材直接录入数 固外辅材费率
        internal decimal m_decDireInputFuCaiFee;//辅材直接录入数 辅材总额
        internal string m_strDireInputFuCaiDesc;//辅材录入说明

        internal bool m_bDireInputJiXieFee;//机械直接录入价格
        internal decimal m_decDireInputJiXieFee;//机械直接录入数
        internal string m_strDireInputJiXieDesc;//机械录入说明
        #endregion

        #region 计算材料差价
        internal bool m_bJiGongFeeChaJia;//计取技工材料差价
        internal decimal m_decJiGongFeeChaJiaPrice;//技工材料差价单价

        internal bool m_bPuGongFeeChaJia;//计取普工材料差价
        internal decimal m_decPuGongFeeChaJiaPrice;//普工材料差价单价

        internal bool m_bChenJianZhiPGFChaJia;//计取机成建制普工的材料差价
        internal decimal m_decChenJianZhiPGFChaJiaPrice;//机成建制普工的材料差价单价
        #endregion
        #region 计取动遇
        internal bool m_bDongYuFee;//计取动遇
        internal decimal m_decDongYuFL;//动遇费率
        #endregion
        #region 计取夜间施工增加
        internal bool m_bYeJianFee;//计取夜间施工增加
        internal decimal m_decYeJianFL;//夜间施工增加费率
        #endregion
        #region 计取流动施工津贴
        internal bool m_bLiuDongJinTie;//计取流动施工津贴
        internal decimal m_decLiuDongJinTiePrice;//单价
        #endregion
        #region 计取特殊地区施工增加
        internal bool m_bTeShuDiQuFee;//计取特殊地区施工增加
        internal decimal m_decTeShuDiQuPrice;//单价
        #endregion
        #region 工程干扰费
        internal bool m_bGanRaoFee;//计取工程干扰费
        internal decimal m_decGanRaoFL;//工程干扰费费率
        #endregion
        #region 其他直接费
        #region 其他直接费
        #region 气材搬运费
        internal bool m_bQiCaiBanYunFee;//气材搬运费计取方式
        internal decimal m_decQiCaiBanYunFL;//气材搬运费费率
        #endregion
        #region 仪表使用费
        internal bool m_bYiBiaoShiYongFee;//计取仪表使用费
        internal decimal m_decYiBiaoShiYongFL;//仪表使用费费率
        /// <summary>
        /// When both this flag and m_bYiBiaoShiYongFee are set, YiBiaoShiYongFee returns the typed
        /// amount instead of the computed product.
        /// </summary>
        internal bool m_bDirectInputYiBiaoShiYongFee;//直接录入仪表使用费
        internal decimal m_decDirectInputYiBiaoShiYongFee;//直接录入仪表使用费
        internal string m_strYiBiaoShiYongFeeDesc;//直接录入仪表使用费说明 
        #endregion
        #region 施工用水电费
        internal bool m_bJiGongCheLiangFee;//技工施工用水电费计取
        internal decimal m_decJiGongShiYongFL;//技工施工用水电费费率

        internal bool m_bPuGongCheLiangFee;//普工施工用水电费计取
        internal decimal m_decPuGongShiYongFL;//普工施工用水电费费率

        internal bool m_bCJZPuGongCheLiangFee;//成建制普工施工用水电费计取
        internal decimal m_decCJZPuGongShiYongFL;//成建制普工施工用水电费费率
        #endregion
        #region 施工工具用具使用费
        internal bool m_bJiGongGongJuFee;//技工施工工具用具使用费计取
        internal decimal m_decJiGongGongJuFL;//技工施工工具用具使用费费率

        internal bool m_bPuGongGongJuFee;//普工施工工具用具使用费计取
        internal decimal m_decPuGongGongJuFL;//普工施工工具用具使用费费率
        #endregion
        #region 长途清理费
        internal bool m_bChangDiQingLiFee;//长途清理费计取
        internal decimal m_decChangDiQingLiFL;//长途清理费费率
        #endregion
        #region 临时设施费
        internal bool m_bJiGongLinShiSheShiFee;//技工临时设施费计取
        internal decimal m_decJiGongLinShiSheShiFL;//技工临时设施费费率

        internal bool m_bPuGongLinShiSheShiFee;//普工临时设施费计取
        internal decimal m_decPuGongLinShiSheShiFL;//普工临时设施费费率

        internal bool m_bCJZPuGongLinShiSheShiFee;//成建制普工临时设施费计取
        internal decimal m_decCJZPuGongLinShiSheShiFL;//成建制普工临时设施费费率
        #endregion
        #region 现场管理费
        internal bool m_bJiGongXianChangGuanLiFee;//技工现场管理费计取
        internal decimal m_decJiGongXianChangGuanLiFL;//技工现场管理费费率

        internal bool m_bPuGongXianChangGuanLiFee;//普工现场管理费计取
        internal decimal m_decPuGongXianChangGuanLiFL;//普工现场管理费费率

        internal bool m_bCJZPuGongXianChangGuanLiFee;//成建制普工现场管理费计取
        internal decimal m_decCJZPuGongXianChangGuanLiFL;//成建制普工现场管理费费率
        #endregion
        internal bool m_bShiGongGuanLiFee;//施工管理费计取
        internal decimal m_decShiGongGuanLiFL;//施工管理费费率
        #endregion
        #region 施工队伍调遣费
        internal bool m_bShiGongDuiWuDiaoQianFee;
        /// <summary>
        /// Stored and exposed only; GetCalcJiGongDiaoQianRenShu and
        /// GetCalcChengJianZhiPuGongDiaoQianRenShu compute headcounts without reading it or the two
        /// counts below.
        /// </summary>
        internal bool m_bDireInputDiaoQianRenShu;//直接输入人数
        internal decimal m_decJiGongDiaoQianRenShu;//技工调遣人数
        internal decimal m_decPuGongDiaoQianRenShu;//普工调遣人数

        /// <summary>
        /// Stored and exposed only; the price helpers compute prices without reading it or the two
        /// prices below.
        /// </summary>
        internal bool m_bDireInputDiaoQianPrice;//直接输入单价
        internal decimal m_decJiGongDiaoQianPrice;//技工调遣单价
        internal decimal m_decPuGongDiaoQianPrice;//普工调遣单价

        internal bool m_bShiGongJiXieDiaoQianFee;//计取施工机械调遣费
        internal decimal m_decJiXieDiaoQianPrice;//施工机械调遣费单价
        /// <summary>
        /// Chooses between the typed tonnage and m_decCalcJiXiegDunWei in the JiXieDiaoQianDunWei
        /// property.
        /// </summary>
        internal bool m_bDireInputJiXieDunWei;//直接输入机械吨位
        internal decimal m_decDireInputJiXiegDunWei;//直接输入机械吨位
        /// <summary>
        /// Within this class it is set only by the constructors (0) and by LoadData; nothing here
        /// recomputes it from the tonnage counters.
        /// </summary>
        internal decimal m_decCalcJiXiegDunWei;//计算的吨位

        /// <summary>
        /// Five-slot array whose slot meanings follow the constructor's initializer; SaveData and
        /// LoadData touch exactly indices 0 to 4, so changing its length means changing both and
        /// would misread blobs written in the old layout.
        /// </summary>
        internal decimal[] m_decArrayJiXiegDunWeiCount;//机械吨位
        #endregion

        /// <summary>
        /// The four user-defined-fee arrays are parallel, each created with length 2; SaveData and
        /// LoadData handle exactly indices 0 and 1 of each, and LoadData writes into the existing
        /// arrays rather than replacing them.
        /// </summary>
        internal bool[] m_bUserDefineOtherFee;//其他用户自定费用计取标志

        internal decimal[] m_decUserDefineOtherFee;//其他用户自定费用

        internal string[] m_strUserDefineOtherFeeName;//其他用户自定费用名称

        internal string[] m_strUserDefineOtherFeeAccording;//其他用户自定费用依据
        #endregion
        #endregion
        #region 施工增加费
        #region 材料场地清理费
        internal bool m_bQingMiaoPeiBuFee;//计取材料场地清理费
        internal decimal m_decQingMiaoPeiBuFee;//材料场地清理费
        #endregion

        #region 维护单位管理费
        internal bool m_bWeiHuDanWeiGuanLiFee;//维护单位管理费计取
        internal decimal m_decWeiHuDanWeiGuanLiFL;//维护单位管理费费率
        #endregion

        #region 联合试运转
        internal bool m_bLianHeShiYunZhuanFee;//计取联合试运转
        internal decimal m_decLianHeShiYunZhuanFee;//联合试运转计取
        #endregion
        #region 勘测设计费
        internal bool m_bKanChaSheJiFee;//计取勘测设计费
        /// <summary>
        /// Exposed as IsDirectGetKanChaSheJiFee; this class stores the mode together with both
        /// m_decKanChaSheJiFL and m_decCalcKanChaSheJiFee without choosing between them.
        /// </summary>
        internal bool m_bCalcKanChaSheJiFeeMode;//计取方式（直接从文档计取）
        internal decimal m_decKanChaSheJiFL;//费率
        internal decimal m_decCalcKanChaSheJiFee;//勘测设计费
        #endregion
        #region 生产准备费
        internal bool m_bYuBeiFee;//计取生产准备费
        internal decimal m_decYuBeiFL;//生产准备费费率
        #endregion
        #region （T3）拓大费用
        /// <summary>
        /// Selects which pair of expansion values the T3 properties return: USEDEF picks the
        /// m_decUseDef fields, every other value picks m_decKuoDaRenGong and m_decKuoDaJiXie.
        /// Serialized as Int32.
        /// </summary>
        internal E_TAB3_KuoDaYuanYin m_nKuDaYuanYing;//扩大原因
        internal decimal m_decKuoDaRenGong;//扩大人工
        internal decimal m_decKuoDaJiXie;//机械
        internal decimal m_decUseDefKuoDaRenGong;//扩大人工
        internal decimal m_decUseDefKuoDaJiXie;//机械
        #endregion
        #region （T4）拓大费用
        /// <summary>
        /// LoadData replaces an empty stored string with the constructor default, so a type-1 blob
        /// never leaves these two empty.
        /// </summary>
        internal string m_strCaiLiaoJiaGe;//材料价格（材料分析中是直接输入的）
        internal string m_strJiXieJiaGe;//机械价格（机械分析中是地方价）
        /// <summary>
        /// Six entries, each defaulting to 100; like the tonnage array, its length is tied to the
        /// fixed index list in SaveData and LoadData.
        /// </summary>
        internal decimal[] m_decArrayCaiLiaoYunJu;//运距
        #endregion
        #endregion

        #endregion
        #endregion

        #region 属性定义
        public bool IsProjectData { get { return this.m_bIsProjectData; } }//是否是工程数据
        /// <summary>
        /// Looks up the 技工 headcount in 施工队伍调遣人数表 of the current fee library. Rows whose 条件 reads
        /// "N工日以下" are upper bounds, and the method takes the row with the smallest bound strictly
        /// above the given workdays; above every bound it extrapolates from the 30000 level in
        /// 5000-workday steps. Zero workdays return 0 without querying.
        /// </summary>
        public decimal GetCalcJiGongDiaoQianRenShu(decimal decJiGongGongRi)//计算技工调遣人数
        {
            decimal decValue = 0;
            if (decJiGongGongRi == 0)
                return decValue;
            // The query passes "08", a null middle key and the worker category, with the fee
            // library ID cast to int.
            DataTable TableRenShu = FeeBank.FeeBankQuery.QueryItem("施工队伍调遣人数表", (int)this.m_nFeeRatioLibID, new object[] { "08", null, "技工" });
            DataColumn col = new DataColumn("工日", typeof(System.Int32));
            // DataColumn expressions use a 1-based Substring, so for "30000工日以下" the trimmed
            // length 9 minus the 4-character suffix keeps "30000"; rows without the suffix get 0.
            // The column is used only as the sort key of the next Select.
            col.Expression = "IIf(条件 Like '%工日以下',Substring(Trim(条件),1,Len(Trim(条件))-Len('工日以下')),0)";
            TableRenShu.Columns.Add(col);

            // Keeps bracket rows whose bound is strictly greater than the workdays and sorts them
            // ascending, so the first row is the tightest bracket. With bounds 5000 and 30000,
            // 4000 workdays pick the 5000 row, while exactly 5000 moves on to the 30000 row.
            DataRow[] rowsRen = TableRenShu.Select(string.Format(" 条件 Like '%工日以下' And Convert(Substring(Trim(条件),1,Len(Trim(条件))-Len('工日以下')),'System.Int32')>{0}", decJiGongGongRi), "工日");
            if (rowsRen.Length > 0)//按《30000工日以下》计取
                decValue = decimal.Parse(rowsRen[0]["费率值"].ToString());
            else
            {
                // No bracket lies above the input: every row, including any without the suffix, is
                // ordered ascending by 费率值, and the last one becomes the base.
                rowsRen = TableRenShu.Select(null, "费率值");
                if (rowsRen != null && rowsRen.Length > 0)
                {
                    decValue = decimal.Parse(rowsRen[rowsRen.Length - 1]["费率值"].ToString());
                    // Adds one step of the first (smallest) 费率值 for each full 5000 workdays beyond
                    // 30000, truncated toward zero. If the largest value is 60 and the smallest 2,
                    // 42000 workdays give 60 + (int)(12000/5000) × 2 = 64, and 34999 workdays add
                    // nothing.
                    decValue += ((int)((decJiGongGongRi - 30000) / 5000)) * decimal.Parse(rowsRen[0]["费率值"].ToString());
                }
                else
                    decValue = 0;
            }
            return decValue;
        }
        /// <summary>
        /// Same bracket lookup as the 技工 version but for 成建制普工: the argument is the total 普工
        /// workdays, first reduced to the 成建制 share, and extrapolation above the top bracket starts
        /// from 20000.
        /// </summary>
        public decimal GetCalcChengJianZhiPuGongDiaoQianRenShu(decimal decPuGongGongGongRi)//计算成建制普工调遣人数
        {
            decimal decValue = 0;
            // With IsIncludeChenJianZhi Unchecked the share is 0 and the method returns before
            // querying; with Indeterminate and a ratio of 0.5, 8000 workdays are looked up as
            // 4000.
            decimal decChenJianZhiPuGongGongRi = GetRealChengJianZhiPuGongGongRi(decPuGongGongGongRi);
            if (decChenJianZhiPuGongGongRi == 0)
                return decValue;
            DataTable TableRenShu = FeeBank.FeeBankQuery.QueryItem("施工队伍调遣人数表", (int)this.m_nFeeRatioLibID, new object[] { "08", null, "成建制普工" });
            DataColumn col = new DataColumn("工日", typeof(System.Int32));
            col.Expression = "IIf(条件 Like '%工日以下',Substring(Trim(条件),1,Len(Trim(条件))-Len('工日以下')),0)";
            TableRenShu.Columns.Add(col);

            // Compares against the 成建制 share, not the original argument; a share equal to a bound
            // moves to the next bracket, as in the 技工 version.
            DataRow[] rowsRen = TableRenShu.Select(string.Format(" 条件 Like '%工日以下' And Convert(Substring(Trim(条件),1,Len(Trim(条件))-Len('工日以下')),'System.Int32')>{0}", decChenJianZhiPuGongGongRi), "工日");
            if (rowsRen.Length > 0)//按《30000工日以下》计取
                decValue = decimal.Parse(rowsRen[0]["费率值"].ToString());
            else
            {
                // Here the step base is 20000 instead of 30000. An empty table gives 0.
                rowsRen = TableRenShu.Select(null, "费率值");
                if (rowsRen != null && rowsRen.Length > 0)
                {
                    // After the ascending sort the last row carries the largest 费率值, which becomes
                    // the base.
                    decValue = decimal.Parse(rowsRen[rowsRen.Length - 1]["费率值"].ToString());
                    // If the largest value is 40 and the smallest 2, a share of 31000 adds
                    // (int)(11000/5000) = 2 steps, giving 44; a share of 24999 adds nothing.
                    decValue += ((int)((decChenJianZhiPuGongGongRi - 20000) / 5000)) * decimal.Parse(rowsRen[0]["费率值"].ToString());
                }
                else
                    decValue = 0;
            }
            return decValue;
        }
        /// <summary>
        /// Returns the one-way per-person dispatch price for 技工 from 施工队伍每人单程调遣费定额表. The distance
        /// is rounded up to whole kilometres; distances under 26 cost nothing, distances up to 4400
        /// use the matching "a-b" range row, and longer ones add 400 km increments to the 4201-4400
        /// price.
        /// </summary>
        public decimal GetCalcJiGongDiaoQianPrice(decimal decJiGongDiaoQianGongLi)//计算技工调遣单价
        {
            decimal decValue = 0;
            // Adding 0.9999 and truncating rounds up any fraction of at least 0.0001: 25.3 becomes
            // 26 and is priced, while 25 stays 25 and returns 0. A fraction smaller than 0.0001 is
            // dropped.
            int iJiGongDiaoQianGongLi = (int)(decJiGongDiaoQianGongLi + 0.9999m);
            if (iJiGongDiaoQianGongLi < 26) //全局参数之一
                return decValue;
            DataTable TableRenShu = FeeBank.FeeBankQuery.QueryItem("施工队伍每人单程调遣费定额表", (int)this.m_nFeeRatioLibID, new object[] { "施工队伍每人单程调遣费定额表", null, "技工" });
            if (iJiGongDiaoQianGongLi > 4400)
            {
                // The base comes from the row whose 条件 is literally "4201-4400"; if that row is
                // missing the result stays 0 however long the distance.
                DataRow[] rows4400 = TableRenShu.Select("条件='4201-4400'");
                if (rows4400.Length > 0)
                {
                    decValue = decimal.Parse(rows4400[0]["费率值"].ToString());
                    // (d - 4400 + 399) / 400 is integer ceiling division over the excess: 4401 to
                    // 4800 km add one increment, 4801 km adds two. Without the increment row only
                    // the base price is returned.
                    rows4400 = TableRenShu.Select("条件='4400km以上每增加400km增加'");
                    if (rows4400.Length > 0)
                        decValue = decValue + ((int)((iJiGongDiaoQianGongLi - 4400 + 399) / 400)) * decimal.Parse(rows4400[0]["费率值"].ToString());
                }
            }
            else
            {
                // Scans every row for an "a-b" range containing the rounded distance, both ends
                // inclusive. Rows without a dash are skipped, int.Parse throws when either side of
                // a dash is not an integer, and a distance covered by no range returns 0.
                DataRow[] rows = TableRenShu.Select();
                if (rows.Length > 0)
                {
                    foreach (DataRow i in rows)
                    {
                        string strCondition = i["条件"].ToString();
                        int iStart = strCondition.IndexOf('-');
                        if (iStart != -1)//如果是连续的条件
                        {
                            int iBegin = int.Parse(strCondition.Substring(0, iStart));
                            int iEnd = int.Parse(strCondition.Substring(iStart + 1));
                            if (iBegin <= iJiGongDiaoQianGongLi &&
                                iEnd >= iJiGongDiaoQianGongLi)
                            {
                                // The first matching row wins, so overlapping ranges resolve in
                                // the table's row order.
                                decValue = decimal.Parse(i["费率值"].ToString());
                                break;
                            }
                        }
                    }
                }
            }
            return decValue;
        }
        /// <summary>
        /// Same lookup for 成建制普工, except that the range rows end at 2000 km: longer distances start
        /// from the "1801-2000" row and add the "2000km以上每增加400km增加" value per started 400 km.
        /// </summary>
        public decimal GetCalcChengJianZhiPuGongDiaoQianPrice(decimal decChengJianZhiPuGongDiaoQianGongLi)//计算成建制普工调遣单价
        {
            decimal decValue = 0;
            // Same round-up and 26 km cut-off as the 技工 version.
            int iJiGongDiaoQianGongLi = (int)(decChengJianZhiPuGongDiaoQianGongLi + 0.9999m);
            if (iJiGongDiaoQianGongLi < 26) //全局参数之一
                return decValue;
            DataTable TableRenShu = FeeBank.FeeBankQuery.QueryItem("施工队伍每人单程调遣费定额表", (int)this.m_nFeeRatioLibID, new object[] { "施工队伍每人单程调遣费定额表", null, "成建制普工" });
            if (iJiGongDiaoQianGongLi > 2000)
            {
                DataRow[] rows2000 = TableRenShu.Select("条件='1801-2000'");
                if (rows2000.Length > 0)
                {
                    decValue = decimal.Parse(rows2000[0]["费率值"].ToString());
                    // For 2100 km, (2100 - 2000 + 399) / 400 = 1 increment; 2401 km gives 2, and a
                    // missing increment row leaves only the base.
                    rows2000 = TableRenShu.Select("条件='2000km以上每增加400km增加'");
                    if (rows2000.Length > 0)
                        decValue = decValue + ((int)((iJiGongDiaoQianGongLi - 2000 + 399) / 400)) * decimal.Parse(rows2000[0]["费率值"].ToString());
                }
            }
            else
            {
                DataRow[] rows = TableRenShu.Select();
                if (rows.Length > 0)
                {
                    foreach (DataRow i in rows)
                    {
                        string strCondition = i["条件"].ToString();
                        int iStart = strCondition.IndexOf('-');
                        if (iStart != -1)//如果是连续的条件
                        {
                            int iBegin = int.Parse(strCondition.Substring(0, iStart));
                            int iEnd = int.Parse(strCondition.Substring(iStart + 1));
                            if (iBegin <= iJiGongDiaoQianGongLi &&
                                iEnd >= iJiGongDiaoQianGongLi)
                            {
                                decValue = decimal.Parse(i["费率值"].ToString());
                                break;
                            }
                        }
                    }
                }
            }
            return decValue;
        }
        /// <summary>
        /// Ordinary 普工 workdays are the total minus the 成建制 share, so the two helpers always sum to
        /// the input: 1000 workdays at Indeterminate with ratio 0.3 split into 300 成建制 and 700
        /// ordinary.
        /// </summary>
        public decimal GetRealPuGongGongRi(decimal decPuGongGongGongRi)
        {
            decimal decValue = decPuGongGongGongRi - GetRealChengJianZhiPuGongGongRi(decPuGongGongGongRi);
            return decValue;
        }
        /// <summary>
        /// Maps the check state to a share: Checked returns the whole input, Indeterminate
        /// multiplies it by m_decChenJianZhiPuGongRatio, and Unchecked or any other value cast from
        /// a blob returns 0.
        /// </summary>
        public decimal GetRealChengJianZhiPuGongGongRi(decimal decPuGongGongGongRi)
        {
            decimal decValue = 0;
            
            if (m_chkstaIsIncludeChenJianZhi == CheckState.Checked)
                decValue = decPuGongGongGongRi;
            else if (m_chkstaIsIncludeChenJianZhi == CheckState.Indeterminate)//如果是半选
                decValue = decPuGongGongGongRi * m_decChenJianZhiPuGongRatio;
            return decValue;
        }
        #region 地区通用调整系数
        public bool AccordingRatioInCity { get { return this.m_bIsAccordRatio; } }//内蒙
        #endregion
        #region 费率库和各库ID
        /// <summary>
        /// These report the IDs resolved by GetDefaultLibID in the constructor or later replaced by
        /// a loaded blob.
        /// </summary>
        public long FeeRatioLibID { get { return this.m_nFeeRatioLibID; } }//工程费率库ID
        public long MatterLibID { get { return this.m_nMatterLibID; } }//材料库ID
        public long DeviceLibID { get { return this.m_nDeviceLibID; } }//设备库ID
        public long MachineLibID { get { return this.m_nMachineLibID; } }//机械库ID
        public long RationLibID { get { return this.m_nRationLibID; } }//定额库ID
        #endregion
        #region 调遣运距
        public decimal RenYuanDiaoQianGongLi { get { return this.m_decRenYuanDiaoQianGongLi; } }
        public decimal JiXieDiaoQianGongLi { get { return this.m_decJiXieDiaoQianGongLi; } }
        /// <summary>
        /// The stored ratio survives while the flag is off; only the reported value drops to 0.
        /// </summary>
        public decimal InCityRatio
        {
            get
            {
                if (this.m_bIsAccordRatio)
                    return this.m_decInCityRatio;
                return 0;
            }
        }
        public CheckState IsIncludeChenJianZhi { get { return this.m_chkstaIsIncludeChenJianZhi; } }
        public decimal ChenJianZhiPuGongRatio { get { return this.m_decChenJianZhiPuGongRatio; } }
        #endregion
        #region 通用运输
        public int CableHeartYarnCount
        {
            get
            {
                return this.m_nCableHeartYarn;
            }
        }
        public decimal CableLength
        {
            get
            {
                return this.m_decCableLength;
            }
        }
        #endregion
        #region 劳动定额计算
        public int ShiGongDuiWuType { get { return this.m_nShiGongDuiWuType; } }//施工队伍类型
        public int ProjectClass { get { return this.m_nProjectClass; } }//工程分类
        public string ProjectType { get { return this.m_strProjectType; } }//工程类型
        #endregion
        #region 用户自定义的控制属性
        #region 劳务费
        public bool IsCalcLaoWuFee 
        {
            get
            {
                return this.m_bLaoWuFee;
            }
        }//是否计算劳务费
        public decimal LaoWuFL
        {
            get
            {
                return this.m_decLaoWuFL;
            }
        }//劳务费费率

        #region 计算人工时，不计算劳务费的人工费
        public decimal JiGongPrice { get { return this.m_decJiGongPrice; } }//技工工日价格
        public decimal PuGongPrice { get { return this.m_decPuGongPrice; } }//普工工日价格
        public decimal ChengJianZhiPuGongPrice { get { return this.m_decChenJianZhiPuGongPrice; } }//成建制普工工日价格

        public bool IsDirectInputJiGongFee { get { return this.m_bDireInputJiGongFee; } }//技工直接录入价格
        public decimal JiGongFeeOfDirectInput { get { return this.m_decDireInputJiGongFee; } }//技工直接录入数
        public string JiGongFeeDescOfDirectInput { get { return this.m_strDireInputJiGongDesc; } }//技工录入说明

        public bool IsDirectInputPuGongFee { get { return this.m_bDireInputPuGongFee; } }//普工直接录入价格
        public decimal PuGongFeeOfDirectInput { get { return this.m_decDireInputPuGongFee; } }//普工直接录入数
        public string PuGongFeeDescOfDirectInput { get { return this.m_strDireInputPuGongDesc; } }//普工录入说明


        public bool IsDirectInputCaiLiaoFee { get { return this.m_bDireInputCaiLiaoFee; } }//材料直接录入价格
        public decimal CaiLiaoFeeOfDirectInput { get { return this.m_decDireInputCaiLiaoFee; } }//材料直接录入数
        public string CaiLiaoFeeDescOfDirectInput { get { return this.m_strDireInputCaiLiaoDesc; } }//材料录入说明

        public bool IsDirectInputFuCaiFee { get { return this.m_bDireInputFuCaiFee; } }//辅材直接录入价格
        public decimal GuNeiFuCaiFL { get { return this.m_decDireInputGNFuCaiFL; } }//固内辅材费率
        public decimal YinJinFuCaiFL { get { return this.m_decDireInputGWFuCaiFL; } }//固外辅材费率
        public decimal FuCaiFeeOfDirectInput { get { return this.m_decDireInputFuCaiFee; } }//辅材费用
        public string FuCaiFeeDescOfDirectInput { get { return this.m_strDireInputFuCaiDesc; } }//辅材录入说明

        public bool IsDirectInputJiXieFee { get { return this.m_bDireInputJiXieFee; } }//机械直接录入价格
        public decimal JiXieFeeOfDirectInput { get { return this.m_decDireInputJiXieFee; } }//机械直接录入数
        public string JiXieDescOfDirectInput { get { return this.m_strDireInputJiXieDesc; } }//机械录入说明
        #endregion
        #region 计算材料差价
        public bool IsCalcJiGongChaJia { get { return this.m_bJiGongFeeChaJia; } }//计取技工材料差价
        public decimal JiGongChaJiaPrice { get { return this.m_decJiGongFeeChaJiaPrice; } }//技工材料差价单价

        public bool IsCalcPuGongChaJia { get { return this.m_bPuGongFeeChaJia; } }//计取普工材料差价
        public decimal PuGongChaJiaPrice { get { return this.m_decPuGongFeeChaJiaPrice; } }//普工材料差价单价

        public bool IsCalcChengJianZhiPuGongChaJia { get { return this.m_bChenJianZhiPGFChaJia; } }//计取成建制普工的材料差价
        public decimal ChengJianZhiPuGongChaJiaPrice { get { return this.m_decChenJianZhiPGFChaJiaPrice; } }//成建制普工的材料差价单价
        #endregion
        #region 计取动遇
        public bool IsCalcDongYuJiShiGongZengJiaFee
        {
            get
            {
                return this.m_bDongYuFee;
            }
        }//计取动遇
        public decimal DongYuJiShiGongZengJiaFL
        {
            get
            {
                return this.m_decDongYuFL;
            }
        }//动遇费率
        #endregion
        #region 计取夜间施工增加
        public bool IsCalcYeJianShiGongZengJiaFee
        {
            get
            {
                return this.m_bYeJianFee;
            }
        }//计取夜间施工增加
        public decimal YeJianShiGongZengJiaFL
        {
            get
            {
                return this.m_decYeJianFL;
            }
        }//夜间施工增加费率
        #endregion
        #region 计取流动施工津贴
        public bool IsCalcLiuDongShiGongJinTie { get { return this.m_bLiuDongJinTie; } }//计取流动施工津贴
        public decimal LiuDongShiGongJinTiePrice { get { return this.m_decLiuDongJinTiePrice; } }//计取流动施工津贴单价
        #endregion
        #region 计取特殊地区施工增加
        public bool IsCalcTeShuDiQuShiGongZengJiaFee { get { return this.m_bTeShuDiQuFee; } }//计取特殊地区施工增加
        public decimal TeShuDiQuShiGongZengJiaPrice { get { return this.m_decTeShuDiQuPrice; } }//特殊地区施工增加单价
        #endregion
        #region 工程干扰费
        public bool IsCalcGongChengGanRaoFee { get { return this.m_bGanRaoFee; } }//计取工程干扰费
        public decimal GongChengGanRaoFL { get { return this.m_decGanRaoFL; } }//工程干扰费费率
        #endregion
        #region 其他直接费
        #region 气材搬运费
        public bool IsCalcQiCaiBanYunFee { get { return this.m_bQiCaiBanYunFee; } }//气材搬运费计取方式
        public decimal QiCaiBanYunFL { get { return this.m_decQiCaiBanYunFL; } }//气材搬运费费率
        #endregion
        #region 仪表使用费
        public bool IsCalcYiBiaoShiYongFee { get { return this.m_bYiBiaoShiYongFee; } }//计取仪表使用费
        /// <summary>
        /// Resolves the instrument fee in order: 0 when not charged at all, the typed amount when
        /// direct input is on, otherwise rate × core count × cable length. With the default rate
        /// 11, 24 cores over 10.5 km give 11 × 24 × 10.5 = 2772.
        /// </summary>
        public decimal YiBiaoShiYongFee
        {
            get
            {
                if (!this.m_bYiBiaoShiYongFee)
                    return 0;
                if (this.m_bDirectInputYiBiaoShiYongFee) //如果直接录入仪表使用费
                    return m_decDirectInputYiBiaoShiYongFee;
                return this.m_decYiBiaoShiYongFL * this.m_nCableHeartYarn * this.m_decCableLength;
            }
        }//计取仪表使用费
        /// <summary>
        /// Returns the description matching the branch YiBiaoShiYongFee takes: empty, the typed
        /// text, or the fixed formula label.
        /// </summary>
        public string YiBiaoShiYongFeeDesc
        {
            get
            {
                if (!this.m_bYiBiaoShiYongFee)
                    return "";
                if (this.m_bDirectInputYiBiaoShiYongFee) //如果直接录入仪表使用费
                    return m_strYiBiaoShiYongFeeDesc;
                return "光纤芯数×光纤公里数×计算标准";
            }
        }//计取仪表使用费
        #endregion
        #region 施工用水电费
        public bool IsCalcJiGongCheLianShiYongFee { get { return this.m_bJiGongCheLiangFee; } }//技工施工车辆使用费计取
        public decimal JiGongCheLianShiYongFL { get { return this.m_decJiGongShiYongFL; } }//技工施工车辆使用费费率

        public bool IsCalcPuGongCheLianShiYongFee { get { return this.m_bPuGongCheLiangFee; } }//普工施工车辆使用费计取
        public decimal PuGongCheLianShiYongFL { get { return this.m_decPuGongShiYongFL; } }//普工施工车辆使用费费率

        public bool IsCalcChengJianZhiPuGongCheLianShiYongFee { get { return this.m_bCJZPuGongCheLiangFee; } }//成建制普工施工车辆使用费计取
        public decimal ChengJianZhiPuGongCheLianShiYongFL { get { return this.m_decCJZPuGongShiYongFL; } }//成建制普工施工车辆使用费费率
        #endregion
        #region 施工工具用具使用费
        public bool IsCalcJiGongGongJuFee { get { return this.m_bJiGongGongJuFee; } }//技工施工工具用具使用费计取
        public decimal JiGongGongJuFL { get { return this.m_decJiGongGongJuFL; } }//技工施工工具用具使用费费率

        public bool IsCalcPuGongGongJuFee { get { return this.m_bPuGongGongJuFee; } }//普工施工工具用具使用费计取
        public decimal PuGongGongJuFL { get { return this.m_decPuGongGongJuFL; } }//普工施工工具用具使用费费率
        #endregion
        #region 长途清理费
        public bool IsCalcChangDiQingLiFee { get { return this.m_bChangDiQingLiFee; } }//长途清理费计取
        public decimal ChangDiQingLiFL { get { return this.m_decChangDiQingLiFL; } }//长途清理费费率
        #endregion
        #region 临时设施费
        public bool IsCalcJiGongLinShiSheShiFee { get { return this.m_bJiGongLinShiSheShiFee; } }//技工临时设施费计取
        public decimal JiGongLinShiSheShiFL { get { return this.m_decJiGongLinShiSheShiFL; } }//技工临时设施费费率

        public bool IsCalcPuGongLinShiSheShiFee { get { return this.m_bPuGongLinShiSheShiFee; } }//普工临时设施费计取
        public decimal PuGongLinShiSheShiFL { get { return this.m_decPuGongLinShiSheShiFL; } }//普工临时设施费费率

        
        public bool IsCalcChengJianZhiPuGongLinShiSheShiFee { get { return this.m_bCJZPuGongLinShiSheShiFee; } }//成建制普工临时设施费计取
        public decimal ChengJianZhiPuGongLinShiSheShiFL { get { return this.m_decCJZPuGongLinShiSheShiFL; } }//成建制普工临时设施费费率
        #endregion
        #region 现场管理费
        public bool IsCalcJiGongXianChangGuanLiFee { get { return this.m_bJiGongXianChangGuanLiFee; } }//技工现场管理费计取
        public decimal JiGongXianChangGuanLiFL { get { return this.m_decJiGongXianChangGuanLiFL; } }//技工现场管理费费率

        public bool IsCalcPuGongXianChangGuanLiFee { get { return this.m_bPuGongXianChangGuanLiFee; } }//普工现场管理费计取
        public decimal PuGongXianChangGuanLiFL { get { return this.m_decPuGongXianChangGuanLiFL; } }//普工现场管理费费率

        public bool IsCalcChengJianZhiPuGongXianChangGuanLiFee { get { return this.m_bCJZPuGongXianChangGuanLiFee; } }//成建制普工现场管理费计取
        public decimal ChengJianZhiPuGongXianChangGuanLiFL { get { return this.m_decCJZPuGongXianChangGuanLiFL; } }//成建制普工现场管理费费率
        #endregion
        public bool IsCalcShiGongGuanLiFee { get { return this.m_bShiGongGuanLiFee; } }//施工管理费计取
        public decimal ShiGongGuanLiFL { get { return this.m_decShiGongGuanLiFL; } }//施工管理费费率
        #endregion
        #region 施工队伍调遣费
        public bool IsCalcShiGongDuiWuDiaoQianFee { get { return this.m_bShiGongDuiWuDiaoQianFee; } }

        public bool IsDirectInputDiaoQianRenShu { get { return this.m_bDireInputDiaoQianRenShu; } }//直接输入人数
        public decimal JiGongDiaoQianRenShu { get { return this.m_decJiGongDiaoQianRenShu; } }//技工调遣人数
        public decimal PuGongDiaoQianRenShu { get { return this.m_decPuGongDiaoQianRenShu; } }//普工调遣人数


        public bool IsDirectInputDiaoQianPrice { get { return this.m_bDireInputDiaoQianPrice; } }//直接输入单价
        public decimal JiGongDiaoQianPrice { get { return this.m_decJiGongDiaoQianPrice; } }//技工调遣单价
        public decimal PuGongDiaoQianPrice { get { return this.m_decPuGongDiaoQianPrice; } }//普工调遣单价

        public bool IsCalcShiGongJiXieDiaoQianFee { get { return this.m_bShiGongJiXieDiaoQianFee; } }//计取施工机械调遣费
        public decimal JiXieDiaoQianPrice { get { return this.m_decJiXieDiaoQianPrice; } }//施工机械调遣费单价

        /// <summary>
        /// Typed tonnage wins when m_bDireInputJiXieDunWei is set; otherwise the stored computed
        /// tonnage is returned as is.
        /// </summary>
        public decimal JiXieDiaoQianDunWei//机械调遣机械吨位
        {
            get
            {
                if (this.m_bDireInputJiXieDunWei)            //直接输入机械吨位
                    return m_decDireInputJiXiegDunWei;
                return this.m_decCalcJiXiegDunWei;           //计算机械吨位
            }
        }//机械调遣机械吨位
        #endregion
        #endregion
        #region 施工增加费
        #region 材料场地清理费
        public bool IsCalcQingMiaoPeiBuFee { get { return this.m_bQingMiaoPeiBuFee; } }//计取材料场地清理费
        public decimal QingMiaoPeiBuFee { get { return this.m_decQingMiaoPeiBuFee; } }//材料场地清理费
        #endregion

        #region 维护单位管理费
        public bool IsCalcWeiHuDanWeiGuanLiFee
        {
            get
            {
                return this.m_bWeiHuDanWeiGuanLiFee;
            }
        }//维护单位管理费计取
        public decimal WeiHuDanWeiGuanLiFL
        {
            get
            {
                return this.m_decWeiHuDanWeiGuanLiFL;
            }
        }//维护单位管理费费率
        #endregion
        #region 联合试运转
        public bool IsCalcLianHeShiYunZhuanFee
        {
            get
            {
                return this.m_bLianHeShiYunZhuanFee;
            }
        }//计取联合试运转
        public decimal LianHeShiYunZhuanFee { get { return this.m_decLianHeShiYunZhuanFee; } }//联合试运转计取
        #endregion

        #region 勘测设计费
        public bool IsCalcKanChaSheJiFee { get { return this.m_bKanChaSheJiFee; } }//计取勘测设计费
        public bool IsDirectGetKanChaSheJiFee { get { return this.m_bCalcKanChaSheJiFeeMode; } }//计取方式（直接从文档计取）
        /// <summary>
        /// Returns the stored amount; nothing in this class derives it from KanChaSheJiFL.
        /// </summary>
        public decimal KanChaSheJiFee { get { return this.m_decCalcKanChaSheJiFee; } }//勘测设计费
        public decimal KanChaSheJiFL { get { return this.m_decKanChaSheJiFL; } }//费率
        #endregion
        #region 生产准备费
        public bool IsCalcYuBeiFee
        {
            get
            {
                return this.m_bYuBeiFee;
            }
        }//计取生产准备费
        #endregion
        #endregion
        #region 计算对象的属性
        /// <summary>
        /// These return the internal arrays themselves, so writes by a caller change this object's
        /// state and what the next SaveData stores.
        /// </summary>
        public bool[] IsCalcUserDefineFee { get { return this.m_bUserDefineOtherFee; } }//其他用户自定费用计取标志
        public decimal[] UserDefineFee { get { return this.m_decUserDefineOtherFee; } }//其他用户自定费用
        public string[] UserDefineFeeName { get { return this.m_strUserDefineOtherFeeName; } }//其他用户自定费用名称
        public string[] UserDefineFeeAccording { get { return this.m_strUserDefineOtherFeeAccording; } }//其他用户自定费用依据
        public decimal YuBeiFL //生产准备费费率
        {
            get
            {
                return m_decYuBeiFL;
            }
        }
        #endregion
        #region （T3）拓大费用
        /// <summary>
        /// Returns the user-defined workday expansion only for USEDEF; Normal and every other
        /// reason return m_decKuoDaRenGong.
        /// </summary>
        public decimal T3_KuoDaGongRi
        {
            get
            {
                if (this.m_nKuDaYuanYing.Equals(E_TAB3_KuoDaYuanYin.USEDEF))
                    return this.m_decUseDefKuoDaRenGong;
                return this.m_decKuoDaRenGong;
            }
        }
        /// <summary>
        /// Collapses the reason to 0 for Normal and 1 for every other value, USEDEF included.
        /// </summary>
        public int T3_KuoDaYuanyin
        {
            get
            {
                if (this.m_nKuDaYuanYing == E_TAB3_KuoDaYuanYin.Normal)
                    return 0;//正常
                return 1;//扩大
            }
        }
        /// <summary>
        /// Same selection as T3_KuoDaGongRi, applied to the two machine expansion values.
        /// </summary>
        public decimal T3_KuoDaJiXie
        {
            get
            {
                if (this.m_nKuDaYuanYing.Equals(E_TAB3_KuoDaYuanYin.USEDEF))
                    return this.m_decUseDefKuoDaJiXie;
                return this.m_decKuoDaJiXie;
            }
        }
        #endregion
        #region （T4）拓大费用
        /// <summary>
        /// Returns m_strJiXieJiaGe, which LoadData resets to "地方价" when the stored string is empty.
        /// </summary>
        public string T3_JiXieJiaGe//
        {
            get { return this.m_strJiXieJiaGe; }
        }
        public string T4_CaiLiaoJiaGe
        {
            get { return this.m_strCaiLiaoJiaGe; }
        }//材料价格（材料分析中是直接输入的）
        /// <summary>
        /// Returns the six-entry array itself, not a copy, so callers can change the stored
        /// distances.
        /// </summary>
        public decimal[] T4_DefaultCaiLiaoYunJu
        {
            get { return this.m_decArrayCaiLiaoYunJu; }
        }
        #endregion
        #endregion
        #endregion

        #region  构造函数
        /// <summary>
        /// Builds the object for one project: assigns every default, checks that both the project
        /// connection and NorvaNia.Tool.ConnectionRation exist and are open, replaces the library
        /// IDs with the first ID of each library name table, and finally loads the stored blob. The
        /// defaults must come first because LoadData overwrites fields only when a readable type-1
        /// blob exists.
        /// </summary>
        public CLongDistGetFeeRatio(OleDbConnection connection, int nProjID)
        {
            #region 初始化
            #region 工程数据
            m_bRunTemplateMode = false;
            m_decRenYuanDiaoQianGongLi = 0;//施工队伍调遣公里
            m_decJiXieDiaoQianGongLi = 0;//机械调遣公里
            m_decInCityRatio = 0;//区域调整系数
            m_chkstaIsIncludeChenJianZhi = CheckState.Unchecked;//是否含有成建制普工
            m_decChenJianZhiPuGongRatio = 0;//成建制普工占普工人数比例
            #region 通用运输
            m_nCableHeartYarn = 0;//通用运输光缆芯数
            m_decCableLength = 0;//通用运输光缆公里数
            #endregion
            #region 路公里标准
            m_bJiGongShiGongJuLi = false;//技工施工使用公里
            m_bPuGongShiGongJuLi = false;//普工施工使用公里
            m_bChengJianZhiPuGongShiGongJuLi = false;//成建制普工施工使用公里
            #endregion
            #region 劳动定额计算
            m_nShiGongDuiWuType = 0;//施工队伍类型
            m_nProjectClass = 0;//工程分类
            m_strProjectType = "0801";//工程类型
            #endregion
            #region 费率库和个库ID
            // Overwritten by the GetDefaultLibID calls below; if any of them throws, construction
            // fails, so a caller never sees these values from this constructor.
            m_nFeeRatioLibID = 1;//工程费率库ID
            m_nMatterLibID = 1;//材料库ID
            m_nDeviceLibID = 1;//设备库ID
            m_nMachineLibID = 1;//机械库ID
            m_nRationLibID = 1;//定额库ID
            #endregion
            #region 内蒙区域特殊处理
            m_bIsProjDistThen26 = false;//工程所在地距离是否大于26公里
            #endregion
            #region 地区通用调整系数
            m_bIsAccordRatio = true;//内蒙
            #endregion
            #region 用户自定义的控制属性

            #region 劳务费
            m_bLaoWuFee = true;//是否计算劳务费
            m_decLaoWuFL = 0.95m;//劳务费费率
            #region 计算人工时，不计算劳务费的人工费
            m_bDireInputJiGongFee = false; //技工直接录入价格
            m_decDireInputJiGongFee = 0;//技工直接录入数
            m_strDireInputJiGongDesc = "";//技工录入说明
            m_decJiGongPrice = 24;//技工工日价格
            
            m_bDireInputPuGongFee = false; //普工直接录入价格
            m_decDireInputPuGongFee = 0;//普工直接录入数
            m_strDireInputPuGongDesc = "";//普工录入说明
            m_decPuGongPrice = 11;//普工工日价格
            m_decChenJianZhiPuGongPrice = 11;//成建制普工工日价格

            m_bDireInputCaiLiaoFee = false; //材料直接录入价格
            m_decDireInputCaiLiaoFee = 0;//材料直接录入数
            m_strDireInputCaiLiaoDesc = "";//材料录入说明

            m_bDireInputFuCaiFee = false; //辅材直接录入价格
            m_decDireInputGNFuCaiFL = 0.08m;//固内辅材费率
            m_decDireInputGWFuCaiFL = 0.05m;//固外辅材费率
            m_decDireInputFuCaiFee = 0;//辅材费用
            m_strDireInputFuCaiDesc = "";//辅材录入说明


            m_bDireInputJiXieFee = false; //机械直接录入价格
            m_decDireInputJiXieFee = 0;//机械直接录入数
            m_strDireInputJiXieDesc = "";//机械录入说明

            #endregion

            #region 计算材料差价
            m_bJiGongFeeChaJia = true;//计取技工材料差价
            m_decJiGongFeeChaJiaPrice = 8.8m;//技工材料差价单价

            m_bPuGongFeeChaJia = true;//计取普工材料差价
            m_decPuGongFeeChaJiaPrice = 4;//普工材料差价单价

            m_bChenJianZhiPGFChaJia = true;//计取成建制普工的材料差价
            m_decChenJianZhiPGFChaJiaPrice = 4;//成建制普工的材料差价单价
            #endregion
            #region 计取动遇
            m_bDongYuFee = true;//计取动遇
            m_decDongYuFL = 0.06m;//动遇费率
            #endregion
            #region 计取夜间施工增加
            m_bYeJianFee = true;//计取夜间施工增加
            m_decYeJianFL = 0.04m;//夜间施工增加费率
            #endregion
            #region 计取流动施工津贴
            m_bLiuDongJinTie = true;//计取流动施工津贴
            m_decLiuDongJinTiePrice = 4.8m;//单价
            #endregion
            #region 计取特殊地区施工增加
            m_bTeShuDiQuFee = true;//计取特殊地区施工增加
            m_decTeShuDiQuPrice = 1.6m;//单价
            #endregion
            #region 工程干扰费
            m_bGanRaoFee = true;//计取工程干扰费
            m_decGanRaoFL = 0.1m;//工程干扰费费率
            #endregion
            #region 其他直接费
            #region 其他直接费
            #region 气材搬运费
            m_bQiCaiBanYunFee = true;//气材搬运费计取方式
            m_decQiCaiBanYunFL = 0.08m;//气材搬运费费率
            #endregion
            #region 仪表使用费
            m_bYiBiaoShiYongFee = true;//计取仪表使用费
            m_decYiBiaoShiYongFL = 11;//仪表使用费费率
            m_bDirectInputYiBiaoShiYongFee = false;//直接录入仪表使用费
            m_decDirectInputYiBiaoShiYongFee = 0;//直接录入仪表使用费
            m_strYiBiaoShiYongFeeDesc = "";//直接录入仪表使用费说明
            #endregion
            #region 施工用水电费
            m_bJiGongCheLiangFee = true;//技工施工用水电费计取
            m_decJiGongShiYongFL = 0.13m;//技工施工用水电费费率

            m_bPuGongCheLiangFee = true;//普工施工用水电费计取
            m_decPuGongShiYongFL = 0.03m;//普工施工用水电费费率

            m_bCJZPuGongCheLiangFee = true;//成建制普工施工用水电费计取
            m_decCJZPuGongShiYongFL = 0.13m;//成建制普工施工用水电费费率
            #endregion
            #region 施工工具用具使用费
            m_bJiGongGongJuFee = true;//技工施工工具用具使用费计取
            m_decJiGongGongJuFL = 0.12m;//技工施工工具用具使用费费率

            m_bPuGongGongJuFee = true;//普工施工工具用具使用费计取
            m_decPuGongGongJuFL = 0.02m;//普工施工工具用具使用费费率
            #endregion
            #region 长途清理费
            m_bChangDiQingLiFee = true;//长途清理费计取
            m_decChangDiQingLiFL = 0.08m;//长途清理费费率
            #endregion
            #region 临时设施费
            m_bJiGongLinShiSheShiFee = true;//技工临时设施费计取
            m_decJiGongLinShiSheShiFL = 0.2m;//技工临时设施费费率

            m_bPuGongLinShiSheShiFee = true;//普工临时设施费计取
            m_decPuGongLinShiSheShiFL = 0.04m;//普工临时设施费费率

            m_bCJZPuGongLinShiSheShiFee = true;//成建制普工临时设施费计取
            m_decCJZPuGongLinShiSheShiFL = 0.2m;//成建制普工临时设施费费率
            #endregion
            #region 现场管理费
            m_bJiGongXianChangGuanLiFee = true;//技工现场管理费计取
            m_decJiGongXianChangGuanLiFL = 0.47m;//技工现场管理费费率

            m_bPuGongXianChangGuanLiFee = true;//普工现场管理费计取
            m_decPuGongXianChangGuanLiFL = 0.43m;//普工现场管理费费率

            m_bCJZPuGongXianChangGuanLiFee = true;//成建制普工现场管理费计取
            m_decCJZPuGongXianChangGuanLiFL = 0.43m;//成建制普工现场管理费费率
            #endregion
            m_bShiGongGuanLiFee = true;//施工管理费计取
            m_decShiGongGuanLiFL = 0.7m;//施工管理费费率
            #endregion

            #region 施工队伍调遣费
            m_bShiGongDuiWuDiaoQianFee = true;
            
            m_bDireInputDiaoQianRenShu = false;//直接输入人数
            m_decJiGongDiaoQianRenShu = 0;//技工调遣人数
            m_decPuGongDiaoQianRenShu = 0;//普工调遣人数

            m_bDireInputDiaoQianPrice = false;//直接输入单价
            m_decJiGongDiaoQianPrice = 0;//技工调遣单价
            m_decPuGongDiaoQianPrice = 0;//普工调遣单价
            
            m_bShiGongJiXieDiaoQianFee = true;//计取施工机械调遣费
            m_decJiXieDiaoQianPrice = 0.4m;//施工机械调遣费单价
            m_bDireInputJiXieDunWei = false;//直接输入机械吨位
            m_decDireInputJiXiegDunWei = 0;//直接输入机械吨位
            m_decCalcJiXiegDunWei = 0;//计算的吨位

            // Five tonnage counters, all zero; SaveData and LoadData index exactly these five
            // slots.
            m_decArrayJiXiegDunWeiCount = new decimal[5] {//机械吨位
                                                               0,    //载重汽车吨位数
                                                               0,    //小型机械吨位数
                                                               0,    //中型机械吨位数
                                                               0,    //大型机械吨位数
                                                               0     //吊车吨位数
                                                         };
            #endregion
            // Two user-defined fee slots; SaveData and LoadData rely on each of these arrays
            // having length 2.
            m_bUserDefineOtherFee = new bool[2] { false, false };//其他用户自定费用计取标志
            m_decUserDefineOtherFee = new decimal[2] { 0, 0 };//其他用户自定费用
            m_strUserDefineOtherFeeName = new string[2] { "", "" };//其他用户自定费用名称
            m_strUserDefineOtherFeeAccording = new string[2] { "", "" };//其他用户自定费用依据
            #endregion
            #region 施工增加费
            #region 材料场地清理费
            m_bQingMiaoPeiBuFee = true;//计取材料场地清理费
            m_decQingMiaoPeiBuFee = 0;//材料场地清理费
            #endregion

            #region 维护单位管理费
            m_bWeiHuDanWeiGuanLiFee = true;//维护单位管理费计取
            m_decWeiHuDanWeiGuanLiFL = 0.02m;//维护单位管理费费率
            #endregion

            #region 联合试运转
            m_bLianHeShiYunZhuanFee = true;//计取联合试运转
            m_decLianHeShiYunZhuanFee = 0;//联合试运转计取
            #endregion
            #region 勘测设计费
            m_bKanChaSheJiFee = true;//计取勘测设计费
            m_bCalcKanChaSheJiFeeMode = true;//计取方式（直接从文档计取）
            m_decKanChaSheJiFL = 0.015m;//费率
            m_decCalcKanChaSheJiFee = 0;//勘测设计费
            #endregion
            #region 生产准备费
            m_bYuBeiFee = true;//计取生产准备费
            m_decYuBeiFL = 0.04m;//生产准备费费率
            #endregion
            #endregion
            #endregion
            #region （T3）拓大费用
            m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.Normal;//扩大原因
            m_decKuoDaRenGong = 0;//扩大人工
            m_decKuoDaJiXie = 0;//机械
            m_decUseDefKuoDaRenGong = 0;//扩大人工
            m_decUseDefKuoDaJiXie = 0;//机械
            #endregion
            #region （T4）拓大费用
            // Default price types; LoadData falls back to these same strings when a stored value
            // is empty.
            m_strCaiLiaoJiaGe = "自定义价";//材料价格（材料分析中是直接输入的）
            m_strJiXieJiaGe = "地方价";//机械价格（机械分析中是地方价）
            // Six transport distances, each defaulting to 100.
            m_decArrayCaiLiaoYunJu = new decimal[6] {//运距
                                                        100,//一类长度mm
                                                        100,//二类重量kg
                                                        100,//三类体积l
                                                        100,//四类重量kg
                                                        100,//五类体积l
                                                        100//六类体积l
                                                   };
            #endregion
            #endregion
            #endregion
            #endregion
            #region 初始化属性
            // The connection checks run after the defaults; each failure throws a plain Exception
            // carrying the message text, so no instance is returned.
            if (connection == null)
                throw new Exception("没有能够建立工程数据联接！");
            if (connection.State != ConnectionState.Open)
                throw new Exception("工程数据联接不是打开状态！");
            if (NorvaNia.Tool.ConnectionRation == null)
                throw new Exception("没有能够建立定额库联接！");
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                throw new Exception("定额库联接不是打开状态！");
            // Any exception from the ration queries propagates out of the constructor.
            try
            {
                #region 费率库和个库ID
                // The IDs are resolved before LoadProjectData, so a stored blob for this project
                // replaces them with the IDs it saved.
                m_nFeeRatioLibID = GetDefaultLibID("费率库");//工程费率库ID
                m_nMatterLibID = GetDefaultLibID("材料库");//材料库ID
                m_nDeviceLibID = GetDefaultLibID("设备库");//设备库ID
                m_nMachineLibID = GetDefaultLibID("机械库");//机械库ID
                m_nRationLibID = GetDefaultLibID("定额库");//定额库ID
                #endregion
            }
            catch (Exception e)
            {
                throw e;
            }
            #endregion

            // The return value is ignored: if the project table cannot be found or created, the
            // object keeps its defaults and m_bCheckIsOK stays false, which later makes the
            // parameterless ModifyData return Cancel.
            LoadProjectData(connection, nProjID);
        }
        /// <summary>
        /// Builds an object without a project: the same defaults, no project connection, and only
        /// the ration connection is required. ModifyTemplateData, SaveToTemplate and the
        /// CopyTemplate overloads need no project connection, while the parameterless ModifyData
        /// returns Cancel until LoadProjectData succeeds.
        /// </summary>
        public CLongDistGetFeeRatio()
        {
            #region 初始化
            #region 工程数据
            m_bRunTemplateMode = false;
            m_decRenYuanDiaoQianGongLi = 0;//施工队伍调遣公里
            m_decJiXieDiaoQianGongLi = 0;//机械调遣公里
            m_decInCityRatio = 0;//区域调整系数
            m_chkstaIsIncludeChenJianZhi = CheckState.Unchecked;//是否含有成建制普工
            m_decChenJianZhiPuGongRatio = 0;//成建制普工占普工人数比例
            #region 通用运输
            m_nCableHeartYarn = 0;//通用运输光缆芯数
            m_decCableLength = 0;//通用运输光缆公里数
            #endregion
            #region 路公里标准
            m_bJiGongShiGongJuLi = false;//技工施工使用公里
            m_bPuGongShiGongJuLi = false;//普工施工使用公里
            m_bChengJianZhiPuGongShiGongJuLi = false;//成建制普工施工使用公里
            #endregion
            #region 劳动定额计算
            m_nShiGongDuiWuType = 0;//施工队伍类型
            m_nProjectClass = 0; //工程分类
            m_strProjectType = "0801";//工程类型
            #endregion
            #region 费率库和个库ID
            m_nFeeRatioLibID = 1;//工程费率库ID
            m_nMatterLibID = 1;//材料库ID
            m_nDeviceLibID = 1;//设备库ID
            m_nMachineLibID = 1;//机械库ID
            m_nRationLibID = 1;//定额库ID
            #endregion
            #region 内蒙区域特殊处理
            m_bIsProjDistThen26 = false;//工程所在地距离是否大于26公里
            #endregion
            #region 地区通用调整系数
            m_bIsAccordRatio = true;//内蒙
            #endregion
            #region 用户自定义的控制属性

            #region 劳务费
            m_bLaoWuFee = true;//是否计算劳务费
            m_decLaoWuFL = 0.95m;//劳务费费率
            #region 计算人工时，不计算劳务费的人工费
            m_bDireInputJiGongFee = false; //技工直接录入价格
            m_decDireInputJiGongFee = 0;//技工直接录入数
            m_strDireInputJiGongDesc = "";//技工录入说明
            m_decJiGongPrice = 24;//技工工日价格
            
            m_bDireInputPuGongFee = false; //普工直接录入价格
            m_decDireInputPuGongFee = 0;//普工直接录入数
            m_strDireInputPuGongDesc = "";//普工录入说明
            m_decPuGongPrice = 11;//普工工日价格
            m_decChenJianZhiPuGongPrice = 11;//成建制普工工日价格

            m_bDireInputCaiLiaoFee = false; //材料直接录入价格
            m_decDireInputCaiLiaoFee = 0;//材料直接录入数
            m_strDireInputCaiLiaoDesc = "";//材料录入说明

            m_bDireInputFuCaiFee = false; //辅材直接录入价格
            m_decDireInputGNFuCaiFL = 0.08m;//固内辅材费率
            m_decDireInputGWFuCaiFL = 0.05m;//固外辅材费率
            m_decDireInputFuCaiFee = 0;//辅材费用
            m_strDireInputFuCaiDesc = "";//辅材录入说明

            m_bDireInputJiXieFee = false; //机械直接录入价格
            m_decDireInputJiXieFee = 0;//机械直接录入数
            m_strDireInputJiXieDesc = "";//机械录入说明

            #endregion

            #region 计算材料差价
            m_bJiGongFeeChaJia = true;//计取技工材料差价
            m_decJiGongFeeChaJiaPrice = 8.8m;//技工材料差价单价

            m_bPuGongFeeChaJia = true;//计取普工材料差价
            m_decPuGongFeeChaJiaPrice = 4;//普工材料差价单价

            m_bChenJianZhiPGFChaJia = true;//计取成建制普工的材料差价
            m_decChenJianZhiPGFChaJiaPrice = 4;//成建制普工的材料差价单价
            #endregion
            #region 计取动遇
            m_bDongYuFee = true;//计取动遇
            m_decDongYuFL = 0.06m;//动遇费率
            #endregion
            #region 计取夜间施工增加
            m_bYeJianFee = true;//计取夜间施工增加
            m_decYeJianFL = 0.04m;//夜间施工增加费率
            #endregion
            #region 计取流动施工津贴
            m_bLiuDongJinTie = true;//计取流动施工津贴
            m_decLiuDongJinTiePrice = 4.8m;//单价
            #endregion
            #region 计取特殊地区施工增加
            m_bTeShuDiQuFee = true;//计取特殊地区施工增加
            m_decTeShuDiQuPrice = 1.6m;//单价
            #endregion
            #region 工程干扰费
            m_bGanRaoFee = true;//计取工程干扰费
            m_decGanRaoFL = 0.1m;//工程干扰费费率
            #endregion
            #region 其他直接费
            #region 其他直接费
            #region 气材搬运费
            m_bQiCaiBanYunFee = true;//气材搬运费计取方式
            m_decQiCaiBanYunFL = 0.08m;//气材搬运费费率
            #endregion
            #region 仪表使用费
            m_bYiBiaoShiYongFee = true;//计取仪表使用费
            m_decYiBiaoShiYongFL = 11;//仪表使用费费率
            m_bDirectInputYiBiaoShiYongFee = false;//直接录入仪表使用费
            m_decDirectInputYiBiaoShiYongFee = 0;//直接录入仪表使用费
            m_strYiBiaoShiYongFeeDesc = "";//直接录入仪表使用费说明
            #endregion
            #region 施工用水电费
            m_bJiGongCheLiangFee = true;//技工施工用水电费计取
            m_decJiGongShiYongFL = 0.13m;//技工施工用水电费费率

            m_bPuGongCheLiangFee = true;//普工施工用水电费计取
            m_decPuGongShiYongFL = 0.03m;//普工施工用水电费费率

            m_bCJZPuGongCheLiangFee = true;//成建制普工施工用水电费计取
            m_decCJZPuGongShiYongFL = 0.13m;//成建制普工施工用水电费费率
            #endregion
            #region 施工工具用具使用费
            m_bJiGongGongJuFee = true;//技工施工工具用具使用费计取
            m_decJiGongGongJuFL = 0.12m;//技工施工工具用具使用费费率

            m_bPuGongGongJuFee = true;//普工施工工具用具使用费计取
            m_decPuGongGongJuFL = 0.02m;//普工施工工具用具使用费费率
            #endregion
            #region 长途清理费
            m_bChangDiQingLiFee = true;//长途清理费计取
            m_decChangDiQingLiFL = 0.08m;//长途清理费费率
            #endregion
            #region 临时设施费
            m_bJiGongLinShiSheShiFee = true;//技工临时设施费计取
            m_decJiGongLinShiSheShiFL = 0.2m;//技工临时设施费费率

            m_bPuGongLinShiSheShiFee = true;//普工临时设施费计取
            m_decPuGongLinShiSheShiFL = 0.04m;//普工临时设施费费率

            m_bCJZPuGongLinShiSheShiFee = true;//成建制普工临时设施费计取
            m_decCJZPuGongLinShiSheShiFL = 0.2m;//成建制普工临时设施费费率
            #endregion
            #region 现场管理费
            m_bJiGongXianChangGuanLiFee = true;//技工现场管理费计取
            m_decJiGongXianChangGuanLiFL = 0.47m;//技工现场管理费费率

            m_bPuGongXianChangGuanLiFee = true;//普工现场管理费计取
            m_decPuGongXianChangGuanLiFL = 0.43m;//普工现场管理费费率

            m_bCJZPuGongXianChangGuanLiFee = true;//成建制普工现场管理费计取
            m_decCJZPuGongXianChangGuanLiFL = 0.43m;//成建制普工现场管理费费率
            #endregion
            m_bShiGongGuanLiFee = true;//施工管理费计取
            m_decShiGongGuanLiFL = 0.7m;//施工管理费费率
            #endregion

            #region 施工队伍调遣费
            m_bShiGongDuiWuDiaoQianFee = true;
            
            m_bDireInputDiaoQianRenShu = false;//直接输入人数
            m_decJiGongDiaoQianRenShu = 0;//技工调遣人数
            m_decPuGongDiaoQianRenShu = 0;//普工调遣人数

            m_bDireInputDiaoQianPrice = false;//直接输入单价
            m_decJiGongDiaoQianPrice = 0;//技工调遣单价
            m_decPuGongDiaoQianPrice = 0;//普工调遣单价
            
            m_bShiGongJiXieDiaoQianFee = true;//计取施工机械调遣费
            m_decJiXieDiaoQianPrice = 0.4m;//施工机械调遣费单价
            m_bDireInputJiXieDunWei = false;//直接输入机械吨位
            m_decDireInputJiXiegDunWei = 0;//直接输入机械吨位
            m_decCalcJiXiegDunWei = 0;//计算的吨位

            m_decArrayJiXiegDunWeiCount = new decimal[5] {//机械吨位
                                                               0,    //载重汽车吨位数
                                                               0,    //小型机械吨位数
                                                               0,    //中型机械吨位数
                                                               0,    //大型机械吨位数
                                                               0     //吊车吨位数
                                                         };
            #endregion
            m_bUserDefineOtherFee = new bool[2] { false, false };//其他用户自定费用计取标志
            m_decUserDefineOtherFee = new decimal[2] { 0, 0 };//其他用户自定费用
            m_strUserDefineOtherFeeName = new string[2] { "", "" };//其他用户自定费用名称
            m_strUserDefineOtherFeeAccording = new string[2] { "", "" };//其他用户自定费用依据
            #endregion
            #region 施工增加费
            #region 材料场地清理费
            m_bQingMiaoPeiBuFee = true;//计取材料场地清理费
            m_decQingMiaoPeiBuFee = 0;//材料场地清理费
            #endregion

            #region 维护单位管理费
            m_bWeiHuDanWeiGuanLiFee = true;//维护单位管理费计取
            m_decWeiHuDanWeiGuanLiFL = 0.02m;//维护单位管理费费率
            #endregion

            #region 联合试运转
            m_bLianHeShiYunZhuanFee = true;//计取联合试运转
            m_decLianHeShiYunZhuanFee = 0;//联合试运转计取
            #endregion
            #region 勘测设计费
            m_bKanChaSheJiFee = true;//计取勘测设计费
            m_bCalcKanChaSheJiFeeMode = true;//计取方式（直接从文档计取）
            m_decKanChaSheJiFL = 0.015m;//费率
            m_decCalcKanChaSheJiFee = 0;//勘测设计费
            #endregion
            #region 生产准备费
            m_bYuBeiFee = true;//计取生产准备费
            m_decYuBeiFL = 0.04m;//生产准备费费率
            #endregion
            #endregion
            #endregion
            #region （T3）拓大费用
            m_nKuDaYuanYing = E_TAB3_KuoDaYuanYin.Normal;//扩大原因
            m_decKuoDaRenGong = 0;//扩大人工
            m_decKuoDaJiXie = 0;//机械
            m_decUseDefKuoDaRenGong = 0;//扩大人工
            m_decUseDefKuoDaJiXie = 0;//机械
            #endregion
            #region （T4）拓大费用
            m_strCaiLiaoJiaGe = "自定义价";//材料价格（材料分析中是直接输入的）
            m_strJiXieJiaGe = "地方价";//机械价格（机械分析中是地方价）
            m_decArrayCaiLiaoYunJu = new decimal[6] {//运距
                                                        100,//一类长度mm
                                                        100,//二类重量kg
                                                        100,//三类体积l
                                                        100,//四类重量kg
                                                        100,//五类体积l
                                                        100//六类体积l
                                                   };
            #endregion
            #endregion
            #endregion
            #endregion

            #region 初始化变量
            // Marks the object as having no project: no connection, ID 0 and m_bIsProjectData
            // false.
            m_connect = null;
            m_nProjID = 0;
            m_bIsProjectData = false;
            #endregion
            #region 初始化属性
            // Only the ration connection is checked here, because the library IDs are read from
            // it.
            if (NorvaNia.Tool.ConnectionRation == null)
                throw new Exception("没有能够建立定额库联接！");
            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                throw new Exception("定额库联接不是打开状态！");
            try 
            {
                #region 费率库和个库ID
                m_nFeeRatioLibID = GetDefaultLibID("费率库");//工程费率库ID
                m_nMatterLibID = GetDefaultLibID("材料库");//材料库ID
                m_nDeviceLibID = GetDefaultLibID("设备库");//设备库ID
                m_nMachineLibID = GetDefaultLibID("机械库");//机械库ID
                m_nRationLibID = GetDefaultLibID("定额库");//定额库ID
                #endregion
            }
            catch (Exception e) 
            {
                throw e;
            }
            #endregion
        }
        #endregion

        #region 工程数据
        #region 操作工程数据
        /// <summary>
        /// Connects this object to a project and reads its stored settings. The connection and ID
        /// are recorded before any check, so a failed call still replaces them. It returns true as
        /// soon as the project table exists, even when no row is stored for the ID or the blob
        /// cannot be read, because LoadData absorbs those cases and leaves the current values.
        /// </summary>
        public bool LoadProjectData(OleDbConnection connection, int nProjID)
        {
            // Reset first so that a failed reload also blocks the parameterless ModifyData.
            m_bCheckIsOK = false;
            this.m_connect = connection;
            this.m_nProjID = nProjID;
            if (connection == null)
                return false;
            if (connection.State != ConnectionState.Open)
                return false;
            // CheckTable may create the project table on this connection; it returns false only if
            // the table is still missing afterwards.
            if (!this.CheckTable(this.m_connect, m_strProjectTableName))
                return false;

            LoadData(m_strProjectTableName, this.m_connect, this.m_nProjID);
            this.m_bIsProjectData = true;
            m_bCheckIsOK = true;
            return true;
        }
        /// <summary>
        /// Opens the settings form for the already loaded project; the form receives this instance,
        /// and saving happens only when it returns OK. The mode flag is set to project before the
        /// dialog, so the OK path writes the project table through m_connect under m_nProjID.
        /// </summary>
        public DialogResult ModifyData()
        {
            if (m_bCheckIsOK == false)
                return DialogResult.Cancel;

            if (!this.m_bIsProjectData)
                return DialogResult.Cancel;

            FeeControlMainFrm form = new FeeControlMainFrm(this.m_connect, this.m_nProjID, this);
            this.m_bRunTemplateMode = false;
            // Hiding the template buttons and showing reload is the project-mode setup;
            // ModifyTemplateData hides all three.
            form.buttonSaveTemplate.Visible = false;
            form.buttonReload.Visible = true;
            form.buttonSelectTempl.Visible = false;
            // Form.ActiveForm is the currently active form of the application, or null when none
            // is active; the dialog is modal, so the save below waits until it closes.
            DialogResult re = form.ShowDialog(Form.ActiveForm);
            if (re.Equals(DialogResult.OK))
                SaveDataTemplateAndProject(this.m_nProjID);
            return re;
        }
        /// <summary>
        /// Loads the given project first, which replaces any unsaved in-memory values with the
        /// stored ones, then shows the same dialog as the parameterless overload.
        /// </summary>
        public DialogResult ModifyData(OleDbConnection connection, int nProjID)
        {
            if (!this.LoadProjectData(connection,nProjID))
                return DialogResult.Cancel;

            if (!this.m_bIsProjectData)
                return DialogResult.Cancel;
            FeeControlMainFrm form = new FeeControlMainFrm(this.m_connect, this.m_nProjID, this);
            this.m_bRunTemplateMode = false;
            form.buttonSaveTemplate.Visible = false;
            form.buttonReload.Visible = true;
            form.buttonSelectTempl.Visible = false;
            DialogResult re = form.ShowDialog(Form.ActiveForm);
            if(re.Equals(DialogResult.OK))
                SaveDataTemplateAndProject(this.m_nProjID);
            return re;
        }
        /// <summary>
        /// Edits a template on the ration connection: checks the connection and the template table,
        /// loads the template blob into this object and shows the form in template mode with all
        /// three extra buttons hidden. The template overwrites this instance's values and
        /// m_bIsProjectData is cleared, so the parameterless ModifyData returns Cancel until
        /// LoadProjectData runs again.
        /// </summary>
        public DialogResult ModifyTemplateData(int nTemplateID)
        {
            if (NorvaNia.Tool.ConnectionRation == null)
                return DialogResult.Cancel;

            if (NorvaNia.Tool.ConnectionRation.State != ConnectionState.Open)
                return DialogResult.Cancel;

            if (!this.CheckTable(NorvaNia.Tool.ConnectionRation, m_strTemplateTableName))
                return DialogResult.Cancel;
            this.m_bIsProjectData = false;
            this.LoadData(m_strTemplateTableName, NorvaNia.Tool.ConnectionRation, nTemplateID);
            FeeControlMainFrm form = new FeeControlMainFrm(NorvaNia.Tool.ConnectionRation, nTemplateID, this);
            form.Text = "编辑“工程控制数据”模板:";
            // Set after the form is built and before it is shown, so an OK result saves into the
            // template table under nTemplateID.
            this.m_bRunTemplateMode = true;
            form.buttonSaveTemplate.Visible = false;
            form.buttonReload.Visible = false;
            form.buttonSelectTempl.Visible = false;
            DialogResult re = form.ShowDialog(Form.ActiveForm);
            if (re.Equals(DialogResult.OK))
                SaveDataTemplateAndProject(nTemplateID);
            return re;
        }
        /// <summary>
        /// Single dispatch point for form saves: the mode flag alone chooses table and connection,
        /// while nID becomes the PROJID row key in either table.
        /// </summary>
        internal void SaveDataTemplateAndProject(int nID)
        {
            if (this.m_bRunTemplateMode)
                SaveData(m_strTemplateTableName, NorvaNia.Tool.ConnectionRation, nID);
            else SaveData(m_strProjectTableName, m_connect, nID);
        }
        /// <summary>
        /// Serializes every persisted field with BinaryWriter and upserts the bytes into the
        /// CalcDataStream column of the row with PROJID = nID. The layout is an Int32 type tag and
        /// a string label, then the fields in a fixed order that LoadData reads back one by one, so
        /// adding, removing or reordering a field here must be mirrored there, and blobs already
        /// stored in the old order would be misread.
        /// </summary>
        internal void SaveData(string strTableName, OleDbConnection connection, int nID)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // Type tag 1 is the only layout LoadData parses; a blob carrying another tag loads as
            // no change at all.
            bw.Write(1);//长线大修、改造工程类型
            // BinaryWriter writes strings length-prefixed; LoadData reads this label and discards
            // it.
            bw.Write("长线大修、改造工程的概预算软件相关计算取费数据");
            #region 调遣运距
            // Decimals take 16 bytes each and booleans one byte, while the check state, the enum
            // and the library IDs are written as Int32.
            bw.Write(m_decRenYuanDiaoQianGongLi);
            bw.Write(m_decJiXieDiaoQianGongLi);
            bw.Write(m_decInCityRatio);
            bw.Write((int)m_chkstaIsIncludeChenJianZhi);
            bw.Write(m_decChenJianZhiPuGongRatio);
            bw.Write(m_nCableHeartYarn);
            bw.Write(m_decCableLength);
            bw.Write(m_nShiGongDuiWuType);
            bw.Write(m_nProjectClass);
            bw.Write(m_strProjectType);
            // The long IDs are cast to Int32 here; LoadData reads them back with ReadInt32.
            bw.Write((int)m_nFeeRatioLibID);
            bw.Write((int)m_nMatterLibID);
            bw.Write((int)m_nDeviceLibID);
            bw.Write((int)m_nMachineLibID);
            bw.Write((int)m_nRationLibID);
            bw.Write(m_bIsProjDistThen26);
            bw.Write(m_bIsAccordRatio);
            bw.Write(m_bLaoWuFee);
            bw.Write(m_decLaoWuFL);
            bw.Write(m_bDireInputJiGongFee);
            bw.Write(m_decJiGongPrice);
            bw.Write(m_decDireInputJiGongFee);
            bw.Write(m_strDireInputJiGongDesc);
            bw.Write(m_bDireInputPuGongFee);
            bw.Write(m_decPuGongPrice);
            bw.Write(m_decChenJianZhiPuGongPrice);
            bw.Write(m_decDireInputPuGongFee);
            bw.Write(m_strDireInputPuGongDesc);
            bw.Write(m_bDireInputCaiLiaoFee);
            bw.Write(m_decDireInputCaiLiaoFee);
            bw.Write(m_strDireInputCaiLiaoDesc);
            bw.Write(m_bDireInputFuCaiFee);
            bw.Write(m_decDireInputGNFuCaiFL);
            bw.Write(m_decDireInputGWFuCaiFL);
            bw.Write(m_decDireInputFuCaiFee);
            bw.Write(m_strDireInputFuCaiDesc);
            bw.Write(m_bDireInputJiXieFee);
            bw.Write(m_decDireInputJiXieFee);
            bw.Write(m_strDireInputJiXieDesc);
            bw.Write(m_bJiGongFeeChaJia);
            bw.Write(m_decJiGongFeeChaJiaPrice);
            bw.Write(m_bPuGongFeeChaJia);
            bw.Write(m_decPuGongFeeChaJiaPrice);
            bw.Write(m_bChenJianZhiPGFChaJia);
            bw.Write(m_decChenJianZhiPGFChaJiaPrice);
            bw.Write(m_bDongYuFee);
            bw.Write(m_decDongYuFL);
            bw.Write(m_bYeJianFee);
            bw.Write(m_decYeJianFL);
            bw.Write(m_bLiuDongJinTie);
            bw.Write(m_decLiuDongJinTiePrice);
            bw.Write(m_bTeShuDiQuFee);
            bw.Write(m_decTeShuDiQuPrice);
            bw.Write(m_bGanRaoFee);
            bw.Write(m_decGanRaoFL);
            bw.Write(m_bQiCaiBanYunFee);
            bw.Write(m_decQiCaiBanYunFL);
            bw.Write(m_bYiBiaoShiYongFee);
            bw.Write(m_decYiBiaoShiYongFL);
            bw.Write(m_bDirectInputYiBiaoShiYongFee);
            bw.Write(m_decDirectInputYiBiaoShiYongFee);
            bw.Write(m_strYiBiaoShiYongFeeDesc);
            bw.Write(m_bJiGongCheLiangFee);
            bw.Write(m_decJiGongShiYongFL);
            bw.Write(m_bPuGongCheLiangFee);
            bw.Write(m_decPuGongShiYongFL);
            bw.Write(m_bCJZPuGongCheLiangFee);
            bw.Write(m_decCJZPuGongShiYongFL);
            bw.Write(m_bJiGongGongJuFee);
            bw.Write(m_decJiGongGongJuFL);
            bw.Write(m_bPuGongGongJuFee);
            bw.Write(m_decPuGongGongJuFL);
            bw.Write(m_bChangDiQingLiFee);
            bw.Write(m_decChangDiQingLiFL);
            bw.Write(m_bJiGongLinShiSheShiFee);
            bw.Write(m_decJiGongLinShiSheShiFL);
            bw.Write(m_bPuGongLinShiSheShiFee);
            bw.Write(m_decPuGongLinShiSheShiFL);
            bw.Write(m_bCJZPuGongLinShiSheShiFee);
            bw.Write(m_decCJZPuGongLinShiSheShiFL);
            bw.Write(m_bJiGongXianChangGuanLiFee);
            bw.Write(m_decJiGongXianChangGuanLiFL);
            bw.Write(m_bPuGongXianChangGuanLiFee);
            bw.Write(m_decPuGongXianChangGuanLiFL);
            bw.Write(m_bCJZPuGongXianChangGuanLiFee);
            bw.Write(m_decCJZPuGongXianChangGuanLiFL);
            bw.Write(m_bShiGongGuanLiFee);
            bw.Write(m_decShiGongGuanLiFL);
            bw.Write(m_bShiGongDuiWuDiaoQianFee);
            bw.Write(m_bDireInputDiaoQianRenShu);
            bw.Write(m_decJiGongDiaoQianRenShu);
            bw.Write(m_decPuGongDiaoQianRenShu);
            bw.Write(m_bDireInputDiaoQianPrice);
            bw.Write(m_decJiGongDiaoQianPrice);
            bw.Write(m_decPuGongDiaoQianPrice);
            bw.Write(m_bShiGongJiXieDiaoQianFee);
            bw.Write(m_decJiXieDiaoQianPrice);
            bw.Write(m_bDireInputJiXieDunWei);
            bw.Write(m_decDireInputJiXiegDunWei);
            bw.Write(m_decCalcJiXiegDunWei);
            // Fixed indices: the array must have at least five elements, otherwise this write
            // throws and nothing is stored.
            bw.Write(m_decArrayJiXiegDunWeiCount[0]);
            bw.Write(m_decArrayJiXiegDunWeiCount[1]);
            bw.Write(m_decArrayJiXiegDunWeiCount[2]);
            bw.Write(m_decArrayJiXiegDunWeiCount[3]);
            bw.Write(m_decArrayJiXiegDunWeiCount[4]);
            bw.Write(m_bQingMiaoPeiBuFee);
            bw.Write(m_bWeiHuDanWeiGuanLiFee);
            bw.Write(m_bLianHeShiYunZhuanFee);
            bw.Write(m_bKanChaSheJiFee);
            bw.Write(m_bYuBeiFee);
            bw.Write(m_bCalcKanChaSheJiFeeMode);
            bw.Write(m_decQingMiaoPeiBuFee);
            bw.Write(m_decWeiHuDanWeiGuanLiFL);
            bw.Write(m_decLianHeShiYunZhuanFee);
            bw.Write(m_decCalcKanChaSheJiFee);
            bw.Write(m_decKanChaSheJiFL);
            bw.Write(m_decYuBeiFL);
            // Exactly two entries of each user-defined array are written, first the flags, then
            // amounts, names and bases.
            bw.Write(m_bUserDefineOtherFee[0]);
            bw.Write(m_bUserDefineOtherFee[1]);
            bw.Write(m_decUserDefineOtherFee[0]);
            bw.Write(m_decUserDefineOtherFee[1]);
            bw.Write(m_strUserDefineOtherFeeName[0]);
            bw.Write(m_strUserDefineOtherFeeName[1]);
            bw.Write(m_strUserDefineOtherFeeAccording[0]);
            bw.Write(m_strUserDefineOtherFeeAccording[1]);
            #endregion
            #region （T3）拓大费用
            // The enum is written as its Int32 value; LoadData casts the integer straight back.
            bw.Write((int)m_nKuDaYuanYing);
            bw.Write(m_decKuoDaRenGong);
            bw.Write(m_decKuoDaJiXie);
            bw.Write(m_decUseDefKuoDaRenGong);
            bw.Write(m_decUseDefKuoDaJiXie);
            #endregion
            #region （T4）拓大费用
            bw.Write(m_strCaiLiaoJiaGe);
            bw.Write(m_strJiXieJiaGe);
            bw.Write(m_decArrayCaiLiaoYunJu[0]);
            bw.Write(m_decArrayCaiLiaoYunJu[1]);
            bw.Write(m_decArrayCaiLiaoYunJu[2]);
            bw.Write(m_decArrayCaiLiaoYunJu[3]);
            bw.Write(m_decArrayCaiLiaoYunJu[4]);
            bw.Write(m_decArrayCaiLiaoYunJu[5]);
            #endregion
            // GetBuffer below still works on the closed stream and returns its whole internal
            // buffer, which may be longer than the bytes written; LoadData reads field by field
            // and ignores any trailing bytes.
            bw.Flush();
            bw.Close();
            ms.Close();
            DataTable dt = new DataTable();
            // The command builder derives INSERT and UPDATE statements from this single-table
            // SELECT and needs the PROJID primary key that CreateTable declares.
            OleDbDataAdapter oda = new OleDbDataAdapter(string.Format("Select * From {0} Where PROJID={1}",strTableName,nID), connection);
            OleDbCommandBuilder ocb = new OleDbCommandBuilder(oda);
            oda.Fill(dt);
            // No stored row yet: a new row carrying only PROJID is added, so the Update below
            // inserts instead of updating.
            if (dt.Rows.Count == 0)
            {
                DataRow row = dt.NewRow();
                row["PROJID"] = nID;
                dt.Rows.Add(row);
            }
            // Writes into the first row; PROJID is the primary key, so at most one row matches.
            dt.Rows[0]["CalcDataStream"] = ms.GetBuffer();
            oda.Update(dt);
        }

        /// <summary>
        /// Reads the blob for PROJID = nID and, for type tag 1, overwrites the fields in the order
        /// SaveData wrote them. Every failure is absorbed: a missing table or row, a null value, an
        /// unknown tag or a short blob leave the object as it was, except that a blob ending early
        /// keeps the fields read before the exception.
        /// </summary>
        internal void LoadData(string strTableName, OleDbConnection connection, int nID)
        {
            try
            {
                OleDbCommand ocd = new OleDbCommand(string.Format("Select * From {0} Where PROJID={1}",strTableName,nID), connection);
                OleDbDataReader odr = null;
                odr = ocd.ExecuteReader();
                // Only the first row is used; when none matches, the reader is closed and the
                // fields stay untouched.
                if (odr.Read())
                {
                    // The value is fetched and the reader closed before parsing, so the connection
                    // is free for later commands.
                    object oBy = odr.GetValue(odr.GetOrdinal("CalcDataStream"));
                    odr.Close();
                    if (oBy != null && oBy != System.DBNull.Value)
                    {
                        // oBy as byte[] yields null for a non-array value, and the MemoryStream
                        // constructor then throws, which the outer catch absorbs.
                        MemoryStream ms = new MemoryStream(oBy as byte[]);
                        BinaryReader br = new BinaryReader(ms);
                        // This inner try covers parsing, so an unreadable blob stops at the
                        // failing field without an error reaching the caller.
                        try
                        {
                            #region 反串行化
                            // The tag selects the layout, and the label string must be consumed to
                            // reach the first field.
                            int nType = br.ReadInt32();
                            string strEngType = br.ReadString();
                            switch (nType)
                            {
                                case 1:
                                    #region 调遣运距
                                    m_decRenYuanDiaoQianGongLi = br.ReadDecimal();
                                    m_decJiXieDiaoQianGongLi = br.ReadDecimal();
                                    m_decInCityRatio = br.ReadDecimal();
                                    m_chkstaIsIncludeChenJianZhi = (CheckState)br.ReadInt32();
                                    m_decChenJianZhiPuGongRatio = br.ReadDecimal();
                                    m_nCableHeartYarn = br.ReadInt32();
                                    m_decCableLength = br.ReadDecimal();
                                    m_nShiGongDuiWuType = br.ReadInt32();
                                    m_nProjectClass = br.ReadInt32();
                                    m_strProjectType = br.ReadString();
                                    m_nFeeRatioLibID = br.ReadInt32();
                                    m_nMatterLibID = br.ReadInt32();
                                    m_nDeviceLibID = br.ReadInt32();
                                    m_nMachineLibID = br.ReadInt32();
                                    m_nRationLibID = br.ReadInt32();
                                    m_bIsProjDistThen26 = br.ReadBoolean();
                                    m_bIsAccordRatio = br.ReadBoolean();
                                    m_bLaoWuFee = br.ReadBoolean();
                                    m_decLaoWuFL = br.ReadDecimal();
                                    m_bDireInputJiGongFee = br.ReadBoolean();
                                    m_decJiGongPrice = br.ReadDecimal();
                                    m_decDireInputJiGongFee = br.ReadDecimal();
                                    m_strDireInputJiGongDesc = br.ReadString();
                                    m_bDireInputPuGongFee = br.ReadBoolean();
                                    m_decPuGongPrice = br.ReadDecimal();
                                    m_decChenJianZhiPuGongPrice = br.ReadDecimal();
                                    m_decDireInputPuGongFee = br.ReadDecimal();
                                    m_strDireInputPuGongDesc = br.ReadString();
                                    m_bDireInputCaiLiaoFee = br.ReadBoolean();
                                    m_decDireInputCaiLiaoFee = br.ReadDecimal();
                                    m_strDireInputCaiLiaoDesc = br.ReadString();
                                    m_bDireInputFuCaiFee = br.ReadBoolean();
                                    m_decDireInputGNFuCaiFL = br.ReadDecimal();
                                    m_decDireInputGWFuCaiFL = br.ReadDecimal();
                                    m_decDireInputFuCaiFee = br.ReadDecimal();
                                    m_strDireInputFuCaiDesc = br.ReadString();
                                    m_bDireInputJiXieFee = br.ReadBoolean();
                                    m_decDireInputJiXieFee = br.ReadDecimal();
                                    m_strDireInputJiXieDesc = br.ReadString();
                                    m_bJiGongFeeChaJia = br.ReadBoolean();
                                    m_decJiGongFeeChaJiaPrice = br.ReadDecimal();
                                    m_bPuGongFeeChaJia = br.ReadBoolean();
                                    m_decPuGongFeeChaJiaPrice = br.ReadDecimal();
                                    m_bChenJianZhiPGFChaJia = br.ReadBoolean();
                                    m_decChenJianZhiPGFChaJiaPrice = br.ReadDecimal();
                                    m_bDongYuFee = br.ReadBoolean();
                                    m_decDongYuFL = br.ReadDecimal();
                                    m_bYeJianFee = br.ReadBoolean();
                                    m_decYeJianFL = br.ReadDecimal();
                                    m_bLiuDongJinTie = br.ReadBoolean();
                                    m_decLiuDongJinTiePrice = br.ReadDecimal();
                                    m_bTeShuDiQuFee = br.ReadBoolean();
                                    m_decTeShuDiQuPrice = br.ReadDecimal();
                                    m_bGanRaoFee = br.ReadBoolean();
                                    m_decGanRaoFL = br.ReadDecimal();
                                    m_bQiCaiBanYunFee = br.ReadBoolean();
                                    m_decQiCaiBanYunFL = br.ReadDecimal();
                                    m_bYiBiaoShiYongFee = br.ReadBoolean();
                                    m_decYiBiaoShiYongFL = br.ReadDecimal();
                                    m_bDirectInputYiBiaoShiYongFee = br.ReadBoolean();
                                    m_decDirectInputYiBiaoShiYongFee = br.ReadDecimal();
                                    m_strYiBiaoShiYongFeeDesc = br.ReadString();
                                    m_bJiGongCheLiangFee = br.ReadBoolean();
                                    m_decJiGongShiYongFL = br.ReadDecimal();
                                    m_bPuGongCheLiangFee = br.ReadBoolean();
                                    m_decPuGongShiYongFL = br.ReadDecimal();
                                    m_bCJZPuGongCheLiangFee = br.ReadBoolean();
                                    m_decCJZPuGongShiYongFL = br.ReadDecimal();
                                    m_bJiGongGongJuFee = br.ReadBoolean();
                                    m_decJiGongGongJuFL = br.ReadDecimal();
                                    m_bPuGongGongJuFee = br.ReadBoolean();
                                    m_decPuGongGongJuFL = br.ReadDecimal();
                                    m_bChangDiQingLiFee = br.ReadBoolean();
                                    m_decChangDiQingLiFL = br.ReadDecimal();
                                    m_bJiGongLinShiSheShiFee = br.ReadBoolean();
                                    m_decJiGongLinShiSheShiFL = br.ReadDecimal();
                                    m_bPuGongLinShiSheShiFee = br.ReadBoolean();
                                    m_decPuGongLinShiSheShiFL = br.ReadDecimal();
                                    m_bCJZPuGongLinShiSheShiFee = br.ReadBoolean();
                                    m_decCJZPuGongLinShiSheShiFL = br.ReadDecimal();
                                    m_bJiGongXianChangGuanLiFee = br.ReadBoolean();
                                    m_decJiGongXianChangGuanLiFL = br.ReadDecimal();
                                    m_bPuGongXianChangGuanLiFee = br.ReadBoolean();
                                    m_decPuGongXianChangGuanLiFL = br.ReadDecimal();
                                    m_bCJZPuGongXianChangGuanLiFee = br.ReadBoolean();
                                    m_decCJZPuGongXianChangGuanLiFL = br.ReadDecimal();
                                    m_bShiGongGuanLiFee = br.ReadBoolean();
                                    m_decShiGongGuanLiFL = br.ReadDecimal();
                                    m_bShiGongDuiWuDiaoQianFee = br.ReadBoolean();
                                    m_bDireInputDiaoQianRenShu = br.ReadBoolean();
                                    m_decJiGongDiaoQianRenShu = br.ReadDecimal();
                                    m_decPuGongDiaoQianRenShu = br.ReadDecimal();
                                    m_bDireInputDiaoQianPrice = br.ReadBoolean();
                                    m_decJiGongDiaoQianPrice = br.ReadDecimal();
                                    m_decPuGongDiaoQianPrice = br.ReadDecimal();
                                    m_bShiGongJiXieDiaoQianFee = br.ReadBoolean();
                                    m_decJiXieDiaoQianPrice = br.ReadDecimal();
                                    m_bDireInputJiXieDunWei = br.ReadBoolean();
                                    m_decDireInputJiXiegDunWei = br.ReadDecimal();
                                    m_decCalcJiXiegDunWei = br.ReadDecimal();
                                    m_decArrayJiXiegDunWeiCount[0] = br.ReadDecimal();
                                    m_decArrayJiXiegDunWeiCount[1] = br.ReadDecimal();
                                    m_decArrayJiXiegDunWeiCount[2] = br.ReadDecimal();
                                    m_decArrayJiXiegDunWeiCount[3] = br.ReadDecimal();
                                    m_decArrayJiXiegDunWeiCount[4] = br.ReadDecimal();
                                    m_bQingMiaoPeiBuFee = br.ReadBoolean();
                                    m_bWeiHuDanWeiGuanLiFee = br.ReadBoolean();
                                    m_bLianHeShiYunZhuanFee = br.ReadBoolean();
                                    m_bKanChaSheJiFee = br.ReadBoolean();
                                    m_bYuBeiFee = br.ReadBoolean();
                                    m_bCalcKanChaSheJiFeeMode = br.ReadBoolean();
                                    m_decQingMiaoPeiBuFee = br.ReadDecimal();
                                    m_decWeiHuDanWeiGuanLiFL = br.ReadDecimal();
                                    m_decLianHeShiYunZhuanFee = br.ReadDecimal();
                                    m_decCalcKanChaSheJiFee = br.ReadDecimal();
                                    m_decKanChaSheJiFL = br.ReadDecimal();
                                    m_decYuBeiFL = br.ReadDecimal();
                                    m_bUserDefineOtherFee[0] = br.ReadBoolean();
                                    m_bUserDefineOtherFee[1] = br.ReadBoolean();
                                    m_decUserDefineOtherFee[0] = br.ReadDecimal();
                                    m_decUserDefineOtherFee[1] = br.ReadDecimal();
                                    m_strUserDefineOtherFeeName[0] = br.ReadString();
                                    m_strUserDefineOtherFeeName[1] = br.ReadString();
                                    m_strUserDefineOtherFeeAccording[0] = br.ReadString();
                                    m_strUserDefineOtherFeeAccording[1] = br.ReadString();

                                    #endregion
                                    #region （T3）拓大费用
                                    m_nKuDaYuanYing = (E_TAB3_KuoDaYuanYin)br.ReadInt32();
                                    m_decKuoDaRenGong = br.ReadDecimal();
                                    m_decKuoDaJiXie = br.ReadDecimal();
                                    m_decUseDefKuoDaRenGong = br.ReadDecimal();
                                    m_decUseDefKuoDaJiXie = br.ReadDecimal();
                                    #endregion
                                    #region （T4）拓大费用
                                    m_strCaiLiaoJiaGe = br.ReadString();
                                    // An empty stored price type falls back to the constructor
                                    // default, so blobs saved with empty strings load as "自定义价"
                                    // and "地方价".
                                    if (m_strCaiLiaoJiaGe.Length == 0)
                                        m_strCaiLiaoJiaGe = "自定义价";
                                    m_strJiXieJiaGe = br.ReadString();
                                    if (m_strJiXieJiaGe.Length == 0)
                                        m_strJiXieJiaGe = "地方价";
                                    m_decArrayCaiLiaoYunJu[0] = br.ReadDecimal();
                                    m_decArrayCaiLiaoYunJu[1] = br.ReadDecimal();
                                    m_decArrayCaiLiaoYunJu[2] = br.ReadDecimal();
                                    m_decArrayCaiLiaoYunJu[3] = br.ReadDecimal();
                                    m_decArrayCaiLiaoYunJu[4] = br.ReadDecimal();
                                    m_decArrayCaiLiaoYunJu[5] = br.ReadDecimal();
                                    #endregion
                                    break;
                                // Tags 2, 3 and every other value skip all fields, keeping the
                                // defaults or previously loaded values.
                                case 2:
                                case 3:
                                default:
                                    break;
                            }
                            br.Close();
                            ms.Close();
                            #endregion
                        }
                        catch { }
                    }
                }
                else
                    odr.Close();
            }
            catch { }
        }
        /// <summary>
        /// Creates the table when it is missing, then checks again, so the result is true only if
        /// the table is present afterwards; a failing CREATE throws out of this method instead of
        /// returning false.
        /// </summary>
        private bool CheckTable(OleDbConnection connection, string strTableName)
        {
            if (!this.IsTableExist(connection, strTableName))
                this.CreateTable(connection, strTableName);
            return this.IsTableExist(connection, strTableName);
        }
        /// <summary>
        /// Creates the two-column table: an int PROJID primary key and an OLE object column holding
        /// the blob, with the table name in brackets as a quoted identifier.
        /// </summary>
        private void CreateTable(OleDbConnection connection, string strTableName)
        {
            string strCreateSql;
            if (strTableName.Equals(m_strTemplateTableName))
                strCreateSql = string.Format("Create Table [{0}] (PROJID int Primary Key ,CalcDataStream oleobject)", strTableName);//模板表
            else
                strCreateSql = string.Format("Create Table [{0}] (PROJID int Primary Key,CalcDataStream oleobject)", strTableName);
            OleDbCommand ocd = new OleDbCommand(strCreateSql, connection);
            ocd.ExecuteNonQuery();
        }
        /// <summary>
        /// Opens a closed connection as a side effect, then looks the name up among plain tables
        /// (type "TABLE") in the OLE DB schema. Exactly one match means present, and any exception,
        /// including a failed open, counts as absent.
        /// </summary>
        private bool IsTableExist(OleDbConnection connection, string strTableName)
        {
            try
            {
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                DataTable type = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                DataRow[] rows = type.Select(string.Format("TABLE_NAME='{0}'", strTableName));
                return (rows.Length == 1);
            }
            catch { return false; }
        }
        #endregion
        #region 通用操作
        /// <summary>
        /// Returns the lowest ID in the name table matching the library type, read through
        /// NorvaNia.Tool.GetRationReader. An unknown type returns 1 without querying, an empty
        /// table returns 0, and exceptions propagate to the caller.
        /// </summary>
        public static long GetDefaultLibID(string strLibType)
        {
            long nLibID = 0;
            string strQuery = "";
            try
            {
                if (strLibType.Equals("费率库"))
                    strQuery = "Select Top 1 ID from 工程费率库名表 Order By ID";
                else if (strLibType.Equals("材料库"))
                    strQuery = "Select Top 1 ID from 材料库名表 Order By ID";
                else if (strLibType.Equals("设备库"))
                    strQuery = "Select Top 1 ID from 设备库名表 Order By ID";
                else if (strLibType.Equals("机械库"))
                    strQuery = "Select Top 1 ID from 机械库名表 Order By ID";
                else if (strLibType.Equals("定额库"))
                    #region 定额库
                    strQuery = "Select Top 1 ID from 定额库名表 Order By ID";
                #endregion
                else
                    return 1;
                OleDbDataReader odr = NorvaNia.Tool.GetRationReader(strQuery);
                if (odr.Read())
                    nLibID = odr.GetInt32(odr.GetOrdinal("ID"));
                odr.Close();
            }
            catch (Exception e) { throw e; }
            return nLibID;
        }
        #endregion
        #region 模板文件
        /// <summary>
        /// Writes the current settings as template nID after making sure the template table exists
        /// on the ration connection. The mode flag is left true, so a later
        /// SaveDataTemplateAndProject also targets the template table until a ModifyData overload
        /// resets it.
        /// </summary>
        public bool SaveToTemplate(int nID)
        {
            if (!this.CheckTable(NorvaNia.Tool.ConnectionRation, m_strTemplateTableName))
                return false;
            this.m_bRunTemplateMode = true;
            this.SaveDataTemplateAndProject(nID);
            return true;
        }
        /// <summary>
        /// Loads template nID into this object and immediately stores it as the current project's
        /// settings through m_connect and m_nProjID, so LoadProjectData must have run first. If the
        /// template row is absent, LoadData changes nothing and the current values are written to
        /// the project as they are.
        /// </summary>
        public bool LoadFromTemplate(int nID)
        {
            if (!this.CheckTable(NorvaNia.Tool.ConnectionRation, m_strTemplateTableName))
                return false;
            this.LoadData(m_strTemplateTableName, NorvaNia.Tool.ConnectionRation, nID);
            this.SaveData(m_strProjectTableName, this.m_connect, this.m_nProjID);
            return true;
        }
        /// <summary>
        /// Copies template nSourceID to nDestID on the ration connection by loading it into this
        /// object and saving it back in template mode; the object keeps the copied values and the
        /// template mode flag afterwards. A missing source row leaves the current values, which are
        /// then saved as the destination.
        /// </summary>
        public bool CopyTemplate(int nSourceID, int nDestID)
        {
            if (!this.CheckTable(NorvaNia.Tool.ConnectionRation, m_strTemplateTableName))
                return false;
            this.LoadData(m_strTemplateTableName, NorvaNia.Tool.ConnectionRation, nSourceID);
            this.m_bRunTemplateMode = true;
            this.SaveDataTemplateAndProject(nDestID);
            return true;
        }

        /// <summary>
        /// Copies a template between two connections: both must be open and both template tables
        /// must exist or be creatable. It calls SaveData directly, so m_bRunTemplateMode is
        /// untouched, yet the object's fields still end up holding the source template.
        /// </summary>
        public bool CopyTemplate(OleDbConnection connSource, int nSourceID, OleDbConnection connDest, int nDestID)
        {
            if (connSource == null)
                return false;
            if (connDest == null)
                return false;
            if (connSource.State != ConnectionState.Open)
                return false;
            if (connDest.State != ConnectionState.Open)
                return false;

            if (!this.CheckTable(connSource, m_strTemplateTableName))
                return false;
            if (!this.CheckTable(connDest, m_strTemplateTableName))
                return false;
            this.LoadData(m_strTemplateTableName, connSource, nSourceID);
            this.SaveData(m_strTemplateTableName, connDest, nDestID);
            return true;
        }
        #endregion
        #endregion
    }
    #endregion
}
