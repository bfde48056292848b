/*
 * Looks up fee rates and unit prices for a construction cost estimate from a rate library,
 * choosing each row by the settings held in a CGetFeeCondition. A caller first assigns
 * QueryCondition, which stores the condition and sets the m_bIsOK flag; the getters that test that
 * flag return 0 until then. GetFeeRatioOrPrice turns an item name into a call to one getter. Each
 * getter builds a category name and a three-slot key array from fixed strings and condition
 * fields, calls FeeBank.FeeBankQuery.QueryItem with the condition's library id, and parses the
 * "费率值" column of the first returned row as a decimal. Nothing is cached, so every call queries
 * again and sees the condition's field values at that moment.
 */
using System.Data;

namespace brareria
{
    /// <summary>
    /// Holds one query condition and answers rate lookups against it, so a single QueryCondition
    /// assignment can serve any number of later lookups for different items.
    /// </summary>
    class ClassGetFeeRatio
    {
        /// <summary>
        /// Supplies every value that selects a row: library id, project type, team type, the
        /// distance flag, project class and m_nCableHeartYarn. Getters read these fields at each
        /// call, so changing a field on the assigned condition changes later results without
        /// assigning it again.
        /// </summary>
        private CGetFeeCondition m_condition;
        /// <summary>
        /// True exactly when m_condition is non-null. The constructor sets it false while the
        /// condition is still null, and the setter is the only other writer, always updating both
        /// together. The getters test this flag instead of testing m_condition directly.
        /// </summary>
        private bool m_bIsOK;

        public CGetFeeCondition QueryCondition
        {
            get { return m_condition; }
            // Assigning null disables lookups: the flag goes false and every getter that checks it
            // returns 0 instead of dereferencing the condition. Any later non-null assignment
            // enables them again.
            set 
            { 
                m_condition = value;
                if (m_condition == null)
                {
                    m_bIsOK = false;
                    return;
                }
                m_bIsOK = true;
            }
        }

        /// <summary>
        /// Starting with the flag false makes lookups that run before QueryCondition is set return
        /// 0 instead of failing on the null condition.
        /// </summary>
        public ClassGetFeeRatio()
        {
            m_bIsOK = false;
        }

        /// <summary>
        /// Dispatches on an item name. strName must match a case label exactly, using ordinal,
        /// case-sensitive string comparison. Any other text, including null, matches no label and
        /// leaves dValue at 0. An unset condition and an empty query result also give 0, so the
        /// return value alone cannot tell these three cases apart.
        /// </summary>
        public decimal GetFeeRatioOrPrice(string strName)
        {
            decimal dValue = 0;

            // Skips the switch entirely when no condition is set; each getter would also return 0
            // on its own.
            if (!m_bIsOK)
            {
                return dValue;
            }

            // Each label calls one parameterless getter, so a new item needs both a getter and a
            // label here. GetJiXieDunWeiNumber and the two adjustment-ratio methods take an
            // argument, cannot be reached through this switch and must be called directly.
            switch (strName)
            {
                case "技工单价":
                    dValue = GetJiGongPrice();
                    break;
                case "普工单价":
                    dValue = GetPuGongPrice();
                    break;
                case "成建制普工单价":
                    dValue = GetChengJianZhiPuGongPrice();
                    break;
                case "劳务费率":
                    dValue = GetLaoWuFL();
                    break;
                case "辅材费率":
                    dValue = GetFuCaiFL();
                    break;
                case "技工费差价":
                    dValue = GetJiGongFeeChaJiaPrice();
                    break;
                case "普工费差价":
                    dValue = GetPuGongFeeChaJiaPrice();
                    break;
                case "成建制普工费差价":
                    dValue = GetPuGongFeeChaJiaPrice();
                    break;
                case "冬雨季增加费率":
                    dValue = GetDongYuJiShiGongZengJiaFL();
                    break;
                case "夜间增加费率":
                    dValue = GetYeJianShiGongZengJiaFL();
                    break;
                case "流动津贴标准":
                    dValue = GetLiuDongJinTiePrice();
                    break;
                case "特殊地区施工增加费率":
                    dValue = GetTeShuDiQuShiGongZengJiaPrice();
                    break;
                case "工程干扰费率":
                    dValue = GetGongChengGanRaoFL();
                    break;
                case "工地器材搬运费率":
                    dValue = GetGongDiQiChaiBanYunFL();
                    break;
                case "仪表使用费标准":
                    dValue = GetYiBiaoShiYongFL();
                    break;
                case "技工车辆使用费率":
                    dValue = GetJiGongGongChengCheLiangShiYongFL();
                    break;
                case "普工车辆使用费率":
                    dValue = GetPuGongGongChengCheLiangShiYongFL();
                    break;
                case "成建制普工车辆使用费率":
                    dValue = GetChengJianZhiPuGongGongChengCheLiangShiYongFL();
                    break;
                case "技工工具使用费率":
                    dValue = GetJiGongGongJuShiYongFL();
                    break;
                case "普工工具使用费率":
                    dValue = GetPuGongGongJuShiYongFL();
                    break;
                case "场地清理费率":
                    dValue = GetChangDiQingLiFL();
                    break;
                case "技工临时设施费率":
                    dValue = GetJiGongLinShiSheShiFL();
                    break;
                case "普工临时设施费率":
                    dValue = GetPuGongLinShiSheShiFL();
                    break;
                case "成建制普工临时设施费率":
                    dValue = GetChengJianZhiPuGongLinShiSheShiFL();
                    break;
                case "技工现场管理费率":
                    dValue = GetJiGongXianChangGuanLiFL();
                    break;
                case "普工现场管理费率":
                    dValue = GetPuGongXianChangGuanLiFL();
                    break;
                case "成建制普工现场管理费率":
                    dValue = GetChengJianZhiPuGongXianChangGuanLiFL();
                    break;
                case "施工管理费率":
                    dValue = GetShiGongGuanLiFL();
                    break;
                case "机械调遣单价":
                    dValue = GetJiXieDiaoQianPrice();
                    break;
                case "维护单位管理费率":
                    dValue = GetWeiHuDanWeiGuanLiFL();
                    break;
                case "勘察设计费率":
                    dValue = GetKanChaSheJiFL();
                    break;
                case "预备费率":
                    dValue = GetYuBeiFL();
                    break;
            }
            return dValue;
        }

        /// <summary>
        /// 获取技工单价
        /// </summary>
        public decimal GetJiGongPrice()
        {
            // Every getter below follows the same shape: start at 0, return at once if no
            // condition is set, query the library, then take the first returned row if there is
            // one.
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Queries category "人工费" with key {"人工费", "技工", null}. The library id is cast to int
            // because QueryItem takes an int.
            dt = FeeBank.FeeBankQuery.QueryItem("人工费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "人工费", "技工", null });
            // Select() with no filter expression returns every row in the table, so this only
            // turns the table into an array whose length can be tested. When several rows match,
            // only the first one in the array is used.
            drs = dt.Select();
            if (drs.Length > 0)
            {
                // The value goes through ToString and then decimal.Parse, which uses the current
                // culture. A DBNull cell becomes an empty string, so Parse throws a
                // FormatException rather than returning 0. Only a missing row leads to the 0
                // default.
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 获取普工单价
        /// </summary>
        public decimal GetPuGongPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same lookup as GetJiGongPrice, with "普工" in the second key slot instead of "技工".
            dt = FeeBank.FeeBankQuery.QueryItem("人工费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "人工费", "普工", null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 获取成建制普工单价
        /// </summary>
        public decimal GetChengJianZhiPuGongPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            dt = FeeBank.FeeBankQuery.QueryItem("人工费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "人工费", "普工", null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 劳务费率
        /// </summary>
        public decimal GetLaoWuFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            // Team type 1 selects "三产施工队" and 2 selects "临时施工队". Every other value, such as 0, 3
            // or -1, falls through to "长线局施工队". For example, m_nShiGongDuiWuType = 2 with project
            // type T gives the key {"劳务费", T, "临时施工队"}.
            string strShiGongDuiWu = m_condition.m_nShiGongDuiWuType == 1 ? "三产施工队" :
                (m_condition.m_nShiGongDuiWuType == 2 ? "临时施工队" : "长线局施工队");
            DataTable dt;
            DataRow[] drs;
            // The project type string is passed as it is; if it is null, that key slot is null.
            dt = FeeBank.FeeBankQuery.QueryItem("劳务费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "劳务费", m_condition.m_strProjType, strShiGongDuiWu });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 辅材费率
        /// </summary>
        public decimal GetFuCaiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The auxiliary material rate is keyed only by its first slot. Apart from the library
            // id, no condition field affects it.
            dt = FeeBank.FeeBankQuery.QueryItem("材料费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "辅助材料费", null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 技工费差价
        /// </summary>
        public decimal GetJiGongFeeChaJiaPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Both labour price-difference items sit under "通信建设工程其他直接费" and differ only in the
            // third slot: "技工费差价" here and "普工费差价" in GetPuGongFeeChaJiaPrice.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "人工费差价", null, "技工费差价" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 普工费差价
        /// </summary>
        public decimal GetPuGongFeeChaJiaPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "人工费差价", null, "普工费差价" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 冬雨季施工增加费率
        /// </summary>
        public decimal GetDongYuJiShiGongZengJiaFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Several other direct fees share this shape: the item name in slot 1, the condition's
            // m_strProjType in slot 2 and slot 3 null. This holds for the winter/rain, night,
            // mobile-allowance, special-area, interference and site-material-transport items.
            // Changing m_strProjType moves all of them together.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "冬雨季施工增加费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 夜间施工增加费率
        /// </summary>
        public decimal GetYeJianShiGongZengJiaFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same key shape as the winter/rain rate, with "夜间施工增加费" in slot 1.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "夜间施工增加费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 流动施工津贴
        /// </summary>
        public decimal GetLiuDongJinTiePrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The mobile allowance uses the same project-type key shape. Its item name in
            // GetFeeRatioOrPrice is a standard ("流动津贴标准") rather than a rate, but it is parsed the
            // same way.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "流动施工津贴", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 特殊地区施工增加费率
        /// </summary>
        public decimal GetTeShuDiQuShiGongZengJiaPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same project-type key shape, with "特殊地区施工增加费" in slot 1.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "特殊地区施工增加费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 工程干扰费率
        /// </summary>
        public decimal GetGongChengGanRaoFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same project-type key shape, with "工程干扰费" in slot 1.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工程干扰费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 工地器材搬运费
        /// </summary>
        public decimal GetGongDiQiChaiBanYunFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same project-type key shape, with "工地器材搬运费" in slot 1.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工地器材搬运费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 仪表使用费
        /// </summary>
        public decimal GetYiBiaoShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            string strScore;

            // m_nCableHeartYarn at or below 24 picks "计费标准A", and 25 or more picks "计费标准B". The
            // boundary value 24 belongs to A; negative values also land in A.
            if (m_condition.m_nCableHeartYarn <= 24)
            {
                strScore = "计费标准A";
            }
            else
            {
                strScore = "计费标准B";
            }
            DataTable dt;
            DataRow[] drs;
            // Project type is not part of this key. Only the standard chosen above and the library
            // id decide the row.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "仪表使用费", null, strScore });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 技工工程车辆使用费
        /// </summary>
        public decimal GetJiGongGongChengCheLiangShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Vehicle-use rates share slot 1 "工程车辆使用费" and are told apart by the third slot. The
            // key text must match the library entry exactly: "技工费率" here.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工程车辆使用费", null, "技工费率" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 普工工程车辆使用费
        /// </summary>
        public decimal GetPuGongGongChengCheLiangShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Third slot "普工费率" selects the general-worker vehicle rate.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工程车辆使用费", null, "普工费率" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 成建制普工工程车辆使用费
        /// </summary>
        public decimal GetChengJianZhiPuGongGongChengCheLiangShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Third slot "成建制普工费" selects this worker category's vehicle rate; the text is matched
            // exactly as written.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工程车辆使用费", null, "成建制普工费" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 技工工具用具使用费
        /// </summary>
        public decimal GetJiGongGongJuShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Tool and equipment rates use slot 1 "生产工具用具使用费", with the worker category in slot 3,
            // mirroring the vehicle-use keys.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "生产工具用具使用费", null, "技工费率" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 普工工具用具使用费
        /// </summary>
        public decimal GetPuGongGongJuShiYongFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Same as the skilled-worker tool rate, with "普工费率" in slot 3.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "生产工具用具使用费", null, "普工费率" });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 场地清理费率，工程点交及工程清理费
        /// </summary>
        public decimal GetChangDiQingLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Site cleanup is keyed by slot 1 alone, so only the library id changes its result.
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "工程点交及工地清理费", null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 技工临时设施费率
        /// </summary>
        public decimal GetJiGongLinShiSheShiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            // m_bProjDistThen26 true picks "26km以远技工" and false picks "26km以内技工". The three
            // temporary-facility getters differ only in the worker suffix after the distance
            // label.
            string strProjDist = m_condition.m_bProjDistThen26 ? "26km以远技工" : "26km以内技工";
            DataTable dt;
            DataRow[] drs;
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "临时设施费", null, strProjDist });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 普工临时设施费率
        /// </summary>
        public decimal GetPuGongLinShiSheShiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            // Same distance switch as GetJiGongLinShiSheShiFL, with the "普工" suffix.
            string strProjDist = m_condition.m_bProjDistThen26 ? "26km以远普工" : "26km以内普工";
            DataTable dt;
            DataRow[] drs;
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "临时设施费", null, strProjDist });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 成建制普工临时设施费率
        /// </summary>
        public decimal GetChengJianZhiPuGongLinShiSheShiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            // Same distance switch, with the "成建制普工" suffix.
            string strProjDist = m_condition.m_bProjDistThen26 ? "26km以远成建制普工" : "26km以内成建制普工";
            DataTable dt;
            DataRow[] drs;
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "临时设施费", null, strProjDist });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 技工现场管理费率
        /// </summary>
        public decimal GetJiGongXianChangGuanLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            string strClassify;
            DataTable dt;
            DataRow[] drs;

            // m_nProjectClass values 0 to 3 map to the first to fourth class labels; any other
            // value, such as 4 or -1, is treated like 0. For example, 2 gives "三类工程技工", and the
            // key becomes {"现场管理费", null, "三类工程技工"}.
            switch (m_condition.m_nProjectClass)
            {
                case 0:
                    strClassify = "一类工程技工";
                    break;
                case 1:
                    strClassify = "二类工程技工";
                    break;
                case 2:
                    strClassify = "三类工程技工";
                    break;
                case 3:
                    strClassify = "四类工程技工";
                    break;
                default:
                    strClassify = "一类工程技工";
                    break;
            }
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "现场管理费", null, strClassify });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 普工现场管理费率
        /// </summary>
        public decimal GetPuGongXianChangGuanLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            string strClassify;
            DataTable dt;
            DataRow[] drs;

            // Same class mapping as GetJiGongXianChangGuanLiFL, with the "普工" suffix; out-of-range
            // classes again fall back to the first class.
            switch (m_condition.m_nProjectClass)
            {
                case 0:
                    strClassify = "一类工程普工";
                    break;
                case 1:
                    strClassify = "二类工程普工";
                    break;
                case 2:
                    strClassify = "三类工程普工";
                    break;
                case 3:
                    strClassify = "四类工程普工";
                    break;
                default:
                    strClassify = "一类工程普工";
                    break;
            }
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "现场管理费", null, strClassify });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 成建制普工现场管理费率
        /// </summary>
        public decimal GetChengJianZhiPuGongXianChangGuanLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            string strClassify;
            DataTable dt;
            DataRow[] drs;

            // Same class mapping, with the "成建制普工" suffix.
            switch (m_condition.m_nProjectClass)
            {
                case 0:
                    strClassify = "一类工程成建制普工";
                    break;
                case 1:
                    strClassify = "二类工程成建制普工";
                    break;
                case 2:
                    strClassify = "三类工程成建制普工";
                    break;
                case 3:
                    strClassify = "四类工程成建制普工";
                    break;
                default:
                    strClassify = "一类工程成建制普工";
                    break;
            }
            dt = FeeBank.FeeBankQuery.QueryItem("通信建设工程其他直接费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "现场管理费", null, strClassify });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 施工管理费率
        /// </summary>
        public decimal GetShiGongGuanLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            // Starts from the type-0 label, so any team type other than 1 or 2 ends up as
            // "长线局施工队". This matches the mapping in GetLaoWuFL.
            string strShiGongDuiWu = "长线局施工队";
            if (m_condition.m_nShiGongDuiWuType == 0)
            {
                strShiGongDuiWu = "长线局施工队";
            }
            else if (m_condition.m_nShiGongDuiWuType == 1)
            {
                strShiGongDuiWu = "三产施工队";
            }
            else if (m_condition.m_nShiGongDuiWuType == 2)
            {
                strShiGongDuiWu = "临时施工队";
            }
            DataTable dt;
            DataRow[] drs;
            // Here the team label is the first key slot under "施工管理费", whereas GetLaoWuFL puts it
            // in the third slot under "劳务费".
            dt = FeeBank.FeeBankQuery.QueryItem("施工管理费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { strShiGongDuiWu, null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 机械调遣费
        /// </summary>
        public decimal GetJiXieDiaoQianPrice()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The large-machinery dispatch unit price is keyed by slot 1 alone under "工程建设其他费".
            dt = FeeBank.FeeBankQuery.QueryItem("工程建设其他费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "大型施工机械调遣费", null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 机械吨位数
        /// </summary>
        public decimal GetJiXieDunWeiNumber(string strJiXieName)
        {
            // Call this only after QueryCondition holds a non-null condition. The library id is
            // read from m_condition without checking m_bIsOK, so a null condition throws a
            // NullReferenceException.
            decimal dValue = 0;
            DataTable dt;
            DataRow[] drs;
            // The caller's machine name goes into slot 2 as given. A name with no matching row
            // returns 0.
            dt = FeeBank.FeeBankQuery.QueryItem("大型施工机械吨位表",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "大型施工机械吨位表", strJiXieName, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 维护单位管理费
        /// </summary>
        public decimal GetWeiHuDanWeiGuanLiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // Keyed by project type in slot 2 under "其他工程费", like the project-type items under
            // other direct fees.
            dt = FeeBank.FeeBankQuery.QueryItem("其他工程费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "维护单位管理费", m_condition.m_strProjType, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 勘察设计费
        /// </summary>
        public decimal GetKanChaSheJiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The survey and design rate is keyed by slot 1 alone under "其他工程费".
            dt = FeeBank.FeeBankQuery.QueryItem("其他工程费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "勘察设计费", null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 预备费率（基本预备费率）
        /// </summary>
        public decimal GetYuBeiFL()
        {
            decimal dValue = 0;

            if (!m_bIsOK)
            {
                return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The reserve rate uses a fixed key in slot 1 and no other condition field.
            dt = FeeBank.FeeBankQuery.QueryItem("预备费",
                (int)m_condition.m_nFeeRatioLibID, new string[] { "08", null, null });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 把工日增加技工、普工、成建制普工、
        /// 机械费除外的所有工日和特殊工种仪表
        /// </summary>
        public decimal GetRenGongGongRiZengJiaRatio(E_TAB3_KuoDaYuanYin eYuanYin)
        {
            // Returns the labour adjustment coefficient for a special working condition. Like
            // GetJiXieDunWeiNumber, it reads the library id without checking m_bIsOK, so any
            // reason that reaches the query needs a non-null condition.
            decimal dValue = 0;
            string strLeiBie0 = "";
            string strLeiBie1 = "";

            // Each reason maps to a pair of labels. The three altitude cases share "高原地区施工时" in
            // slot 1 and differ in slot 3 by height band. The forest/swamp and desert cases leave
            // slot 3 null. For example, KDYY_GaoYuan3000 gives the key {"高原地区施工时", "人工调整系数",
            // "3000米以上"}.
            switch (eYuanYin)
            {
                // KDYY_NONE returns before m_condition is touched, so it gives 0 even when no
                // condition has been set.
                case E_TAB3_KuoDaYuanYin.KDYY_NONE:
                    return dValue;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan2000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "2000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan3000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "3000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan4000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "4000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_CF_NONE:
                    strLeiBie0 = "原始森林地区（室外）及沼泽地区";
                    strLeiBie1 = null;
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_CF_FIX:
                    strLeiBie0 = "非固定沙漠地带，进行室外施工时";
                    strLeiBie1 = null;
                    break;
                // Enum values not listed above also return 0 without querying.
                default:
                    return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The middle slot selects the labour coefficient. GetJiXieZengJiaRatio uses an
            // identical switch and differs only in putting "机械调整系数" here, so both switches need
            // the same change when a reason is added.
            dt = FeeBank.FeeBankQuery.QueryItem("人工机械调增量",
                (int)m_condition.m_nFeeRatioLibID, new string[] { strLeiBie0, "人工调整系数", strLeiBie1 });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 机械费增加比率
        /// </summary>
        public decimal GetJiXieZengJiaRatio(E_TAB3_KuoDaYuanYin eYuanYin)
        {
            decimal dValue = 0;
            string strLeiBie0 = "";
            string strLeiBie1 = "";

            // Same reason-to-label mapping as GetRenGongGongRiZengJiaRatio, including the early 0
            // for KDYY_NONE and for unlisted values.
            switch (eYuanYin)
            {
                case E_TAB3_KuoDaYuanYin.KDYY_NONE:
                    return dValue;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan2000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "2000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan3000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "3000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_GaoYuan4000:
                    strLeiBie0 = "高原地区施工时";
                    strLeiBie1 = "4000米以上";
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_CF_NONE:
                    strLeiBie0 = "原始森林地区（室外）及沼泽地区";
                    strLeiBie1 = null;
                    break;
                case E_TAB3_KuoDaYuanYin.KDYY_CF_FIX:
                    strLeiBie0 = "非固定沙漠地带，进行室外施工时";
                    strLeiBie1 = null;
                    break;
                default:
                    return dValue;
            }
            DataTable dt;
            DataRow[] drs;
            // The machinery coefficient row shares slots 1 and 3 with the labour lookup; only the
            // middle slot differs.
            dt = FeeBank.FeeBankQuery.QueryItem("人工机械调增量",
                (int)m_condition.m_nFeeRatioLibID, new string[] { strLeiBie0, "机械调整系数", strLeiBie1 });
            drs = dt.Select();
            if (drs.Length > 0)
            {
                dValue = decimal.Parse(drs[0]["费率值"].ToString());
            }
            return dValue;
        }
    }
}
