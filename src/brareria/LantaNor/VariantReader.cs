/*
 * Reads fee rates for one project from a fee library and stores each rate in the shared
 * GlobalVariant.g_variantList under a fixed name, scoped by the project ID. The constructor saves
 * the project ID and reads the fee library ID from that same list. The loaders then build lookup
 * keys from other project variables such as qualification grade, classification code, project
 * category and distances, call FeeBankQuery.QueryItem, and add the first row's 费率值, or 0 when
 * nothing matches. Both public entry points run the seven loaders in one fixed order and stop at
 * the first that fails, after it has shown an error form. Values added by loaders that ran before
 * a failure remain in the list.
 */
using System;
using brareria.FeeBank;

namespace brareria.LantaNor
{
    /// <summary>
    /// An instance is tied to one project for its lifetime; create it after the project's 费率库ID,
    /// 施工资质, 工程归类码 and related variables are in the list, since the loaders read them.
    /// </summary>
    public class VariantReader
    {
        #region 成员变量定义

        /// <summary>
        /// Passed as the last argument to every g_variantList read and Add here, so every value
        /// this class writes belongs to this project only.
        /// </summary>
        private int m_nSPID;	//项目ID值
        /// <summary>
        /// Read once by the constructor and passed to each QueryItem call, so all rates come from
        /// one library; it stays 0 if that read fails.
        /// </summary>
        private int m_nFeeID;	//费率库ID值

        #endregion

        #region 构造函数

        /// <summary>
        /// The result of GetFeeLibID is not checked, so construction continues even when the
        /// library ID could not be read; the error form has then already been shown.
        /// </summary>
        public VariantReader(int nSPID)
        {
            //记录项目ID值
            m_nSPID = nSPID;
            //基础数据初始化
            GetFeeLibID();
        }

        #endregion

        #region 方法定义
        /// <summary>
        /// 取得费率库ID值
        /// </summary>
        /// <returns></returns>
        private bool GetFeeLibID()
        {
            // Any exception from the lookup is caught below: error form code 97 is shown and false
            // is returned, leaving m_nFeeID unchanged.
            try
            {
                //费率库ID值
                m_nFeeID = GlobalVariant.g_variantList.GetIntValue("费率库ID", m_nSPID);
                return true;
            }
            catch(Exception err)
            {
                CommonForm.ShowExceptionInfoForm(97, "取得费率库变量出错！", err.Message);
                return false;
            }
        }

        /// <summary>
        /// 读取技工和普工为基本工价的费率值
        /// </summary>
        /// <returns></returns>
        private bool GetJGAndPGFeeValue()
        {
            int nSGZZ;
            string strSGZZ;
            try
            {
                 //施工资质
                nSGZZ = GlobalVariant.g_variantList.GetIntValue("施工资质", m_nSPID);
                // Maps the numeric grade to the text key the fee library uses: 1, 2 and 3 give 一级,
                // 二级 and 三级, and any other value, such as 0, 5 or a negative number, falls to 四级.
                switch (nSGZZ)
                {
                    case 1://一级
                        {
                            strSGZZ = "一级";
                            break;
                        }
                    case 2://二级
                        {
                            strSGZZ = "二级";
                            break;
                        }
                    case 3://三级
                        {
                            strSGZZ = "三级";
                            break;
                        }
                    default:
                        {
                            strSGZZ = "四级";
                            break;
                        }
                }
                //技工费率
                System.Data.DataTable dt = FeeBankQuery.QueryItem("人工费", m_nFeeID, "技工", strSGZZ, null);
                // Only the first matching row is used and any further rows are ignored; with no
                // rows the value is 0m, so a missing rate shows up as zero rather than as an
                // error.
                GlobalVariant.g_variantList.Add("技工费率值", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //普工费率
                System.Data.DataTable dtNoSystem = FeeBankQuery.QueryItem("人工费", m_nFeeID, "普工", strSGZZ, null);
                GlobalVariant.g_variantList.Add("普工费率值", dtNoSystem.Rows.Count > 0 ? dtNoSystem.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                // Reuses the 普工 query result, so 普工费率值 and 成建制普工费率值 always hold the same value for
                // the project.
                GlobalVariant.g_variantList.Add("成建制普工费率值", dtNoSystem.Rows.Count > 0 ? dtNoSystem.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

            }
            catch (Exception err)
            {
                CommonForm.ShowExceptionInfoForm(98, "取得技工费率值变量出错！", err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 辅助材料费率值
        /// </summary>
        /// <returns></returns>
        private bool GetAssistMaterialFeeValue()
        {
            //工程归类码
            int nGCGLM;
            //材料费温度范围数据库值
            string[] strTemperatureFee = new string[]{
														"通信线路工程",
														"通信设备安装工程",
														"邮政设备安装工程",
														"通信管道工程",
														"专用房屋建筑及其他",
														"空调设备安装工程",
														"自由归类的通信工程",
														"引进工程主材费率"
													};
            // The index is the classification code divided by 100 with integer division, minus
            // one: code 305 gives 3 - 1 = 2, selecting 通信管道工程, and codes 800 to 899 select the
            // last entry. A code below 100 or from 900 up gives an index outside 0 to 7, and the
            // IndexOutOfRangeException is caught below, so neither the domestic nor the foreign
            // rate is added.
            try
            {
                //国内建设项目
                nGCGLM = GlobalVariant.g_variantList.GetIntValue("工程归类码", m_nSPID) / 100 - 1;

                //国内辅助材料费费率
                System.Data.DataTable dt = FeeBankQuery.QueryItem("材料费", m_nFeeID, "辅助材料费", strTemperatureFee[nGCGLM], null);
                GlobalVariant.g_variantList.Add("国内辅助材料费率值", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //国外建设项目
                //国外辅助材料费费率
                dt = FeeBankQuery.QueryItem("材料费", m_nFeeID, "辅助材料费", strTemperatureFee[strTemperatureFee.Length - 1], null);
                // The foreign rate ignores the classification code and always looks up the last
                // array entry, 引进工程主材费率.
                GlobalVariant.g_variantList.Add("国外辅助材料费率值", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

            }
            catch (Exception err)
            {
                // Also reached for an out-of-range classification code; shows error code 99 and
                // returns false, which stops the calling sequence before the remaining loaders.
                CommonForm.ShowExceptionInfoForm(99, "取得辅助材料费率值变量出错！", err.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 其他直接费费率值
        /// </summary>
        /// <returns></returns>
        private bool GetOtherDirectFeeValue()
        {
            //工程归类码
            int nGCGLM;
            //工程归类码	
            string strGCGLM;
            try
            {
                //工程归类码
                nGCGLM = GlobalVariant.g_variantList.GetIntValue("工程归类码", m_nSPID);
                // Pads the code to at least four digits for the library key, so 305 becomes
                // "0305"; 12345 keeps all five digits.
                strGCGLM = nGCGLM.ToString("0000");

                System.Data.DataTable dt;

                //冬雨季施工增加费
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "冬雨季施工增加费", strGCGLM, null);
                // Every rate in this method uses the same category and padded code; only the item
                // name and the optional fifth argument vary between lookups.
                GlobalVariant.g_variantList.Add("冬雨季施工增加费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //夜间施工增加费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "夜间施工增加费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("夜间施工增加费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //特殊地区施工增加费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "特殊地区施工增加费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("特殊地区施工增加费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //工程干扰费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工程干扰费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("工程干扰费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //新技术培训费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "新技术培训费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("新技术培训费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //仪器仪表使用费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "仪表使用费", strGCGLM, "计费标准A");
                // The fifth argument picks the 计费标准A row, so only that standard's rate is stored.
                GlobalVariant.g_variantList.Add("仪器仪表使用费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //生产工具用具使用费技工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "生产工具用具使用费", strGCGLM, "技工费率");
                // Same item as the next lookup; the fifth argument alone decides whether the 技工 or
                // the 普工 rate is read.
                GlobalVariant.g_variantList.Add("生产工具用具使用费技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //生产工具用具使用费普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "生产工具用具使用费", strGCGLM, "普工费率");
                GlobalVariant.g_variantList.Add("生产工具用具使用费普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);


                // 工程车辆使用费技工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", strGCGLM, "技工费率");
                GlobalVariant.g_variantList.Add("工程车辆使用费技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                // 工程车辆使用费普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", strGCGLM, "普工费率");
                GlobalVariant.g_variantList.Add("工程车辆使用费普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                // 工程车辆使用费城建制普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工程车辆使用费", strGCGLM, "成建制普工费");
                // The stored name is written 城建制 while the query filter is 成建制普工费, and readers
                // must use the stored name exactly as written here.
                GlobalVariant.g_variantList.Add("工程车辆使用费城建制普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //工地器材搬运费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工地器材搬运费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("工地器材搬运费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //流动施工津贴技工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", strGCGLM, "技工");
                GlobalVariant.g_variantList.Add("流动施工津贴技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //流动施工津贴普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", strGCGLM, "非成建制普工");
                // The filter is 非成建制普工 but the stored name has no 非成建制 prefix, so 流动施工津贴普工费率 holds
                // the non-成建制 rate.
                GlobalVariant.g_variantList.Add("流动施工津贴普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //流动施工津贴成建制普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "流动施工津贴", strGCGLM, "成建制普工");
                GlobalVariant.g_variantList.Add("流动施工津贴成建制普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //人工费差价技工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "人工费差价", strGCGLM, "技工费差价");
                GlobalVariant.g_variantList.Add("人工费差价技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //人工费差价普工费率	
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "人工费差价", strGCGLM, "普工费差价");
                GlobalVariant.g_variantList.Add("人工费差价普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //工程点交及场地清理费费率	
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "工程点交及工地清理费", strGCGLM, null);
                // The library item is 工程点交及工地清理费 while the stored name says 场地; readers must use
                // the stored name.
                GlobalVariant.g_variantList.Add("工程点交及场地清理费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //施工用水电蒸汽费费率	
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "施工用水、电、蒸汽费", strGCGLM, null);
                GlobalVariant.g_variantList.Add("施工用水电蒸汽费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

            }
            catch (Exception err)
            {
                // Any failed lookup in the block above shows error code 100; rates already added
                // before the failure stay in the list.
                CommonForm.ShowExceptionInfoForm(100, "取得其他直接费费率值变量出错！", err.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 临时设施费费率值
        /// </summary>
        /// <returns></returns>
        private bool GetTempEquipmentFee()
        {
            //工程归类码
            int nGCGLM;
            //工程归类码
            string strGCGLM;
            //施工企业到工地距离
            decimal dDistanceToCompanyDep;
            //成建制普工到工地距离
            decimal dDistanceToPG;

            //施工企业到工地距离界限值
            string strCompanyDepDistance;
            //成建制普工到工地距离界限值
            string strPGDistance;

            try
            {
                //工程归类码
                nGCGLM = GlobalVariant.g_variantList.GetIntValue("工程归类码", m_nSPID);
                // Same four-digit padding as in GetOtherDirectFeeValue, e.g. 305 gives "0305".
                strGCGLM = nGCGLM.ToString("0000");

                //施工企业到工地的距离
                dDistanceToCompanyDep = GlobalVariant.g_variantList.GetDecimalValue("施工企业到工地", m_nSPID);
                //成建制普工到工地的距离
                dDistanceToPG = GlobalVariant.g_variantList.GetDecimalValue("成建制普工到工地", m_nSPID);

                //施工企业到工地距离界限值
                strCompanyDepDistance = dDistanceToCompanyDep > 26 ? "26km以远" : "26km以内";

                // Both distances are split at 26 km with a strict greater-than: 26.5 gives 26km以远,
                // exactly 26 gives 26km以内, and that text is prefixed to the worker type, e.g.
                // "26km以内技工".
                System.Data.DataTable dt;

                //临时设施费技工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "临时设施费", strGCGLM, strCompanyDepDistance + "技工");
                GlobalVariant.g_variantList.Add("临时设施费技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //临时设施费普工费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "临时设施费", strGCGLM, strCompanyDepDistance + "非成建制普工");
                GlobalVariant.g_variantList.Add("临时设施费普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //临时设施费成建制普工费率
                strPGDistance = dDistanceToPG > 26 ? "26km以远" : "26km以内";
                // The 成建制普工 distance is judged on its own: with the company 30 km away and 成建制普工
                // 10 km away, the first two rates use 26km以远 and this one uses 26km以内.
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "临时设施费", strGCGLM, strPGDistance + "成建制普工");
                GlobalVariant.g_variantList.Add("临时设施费成建制普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

            }
            catch (Exception err)
            {
                // Error code 101 is also used by GetOnLineManageFee, so the code alone does not
                // tell which of the two loaders failed.
                CommonForm.ShowExceptionInfoForm(101, "取得临时设施费费率值变量出错！", err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 其他管理费费率值
        /// </summary>
        /// <returns></returns>
        private bool GetOnLineManageFee()
        {
            //工程归类码
            int nGCGLM;
            //工程归类码
            string strGCGLM;
            //工程类别
            int nGCLB;
            //工程类别
            string strGCLB;
            //施工资质
            int nSGZZ;
            //施工资质
            string strSGZZ;
            try
            {
                //工程归类码
                nGCGLM = GlobalVariant.g_variantList.GetIntValue("工程归类码", m_nSPID);
                strGCGLM = nGCGLM.ToString("0000");

                //工程类别
                nGCLB = GlobalVariant.g_variantList.GetIntValue("工程类别", m_nSPID);
                // Maps the project category to its key text: 1, 2 and 3 give 一类工程 to 三类工程, and any
                // other value gives 四类工程. This text is used alone for enterprise and finance fees
                // and with a worker-type suffix for site management, e.g. "二类工程非成建制普工".
                switch (nGCLB)
                {
                    case 1:
                        {
                            strGCLB = "一类工程";
                            break;
                        }
                    case 2:
                        {
                            strGCLB = "二类工程";
                            break;
                        }
                    case 3:
                        {
                            strGCLB = "三类工程";
                            break;
                        }
                    default:
                        {
                            strGCLB = "四类工程";
                            break;
                        }
                }

                //施工资质
                nSGZZ = GlobalVariant.g_variantList.GetIntValue("施工资质", m_nSPID);
                // Same grade mapping as in GetJGAndPGFeeValue; here it is used only for the
                // planned profit lookup.
                switch (nSGZZ)
                {
                    case 1://一级
                        {
                            strSGZZ = "一级";
                            break;
                        }
                    case 2://二级
                        {
                            strSGZZ = "二级";
                            break;
                        }
                    case 3://三级
                        {
                            strSGZZ = "三级";
                            break;
                        }
                    default:
                        {
                            strSGZZ = "四级";
                            break;
                        }
                }

                System.Data.DataTable dt;

                //技工现场管理费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "现场管理费", strGCGLM, strGCLB + "技工");
                GlobalVariant.g_variantList.Add("现场管理费技工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //普工现场管理费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "现场管理费", strGCGLM, strGCLB + "非成建制普工");
                GlobalVariant.g_variantList.Add("现场管理费普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //成建制工资的现场管理费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "现场管理费", strGCGLM, strGCLB + "成建制普工");
                GlobalVariant.g_variantList.Add("现场管理费成建制普工费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //企业管理费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "企业管理费", strGCGLM, strGCLB);
                GlobalVariant.g_variantList.Add("企业管理费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //财务费费率
                dt = FeeBankQuery.QueryItem("通信建设工程其他直接费", m_nFeeID, "财务费", strGCGLM, strGCLB);
                GlobalVariant.g_variantList.Add("财务费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                // The profit rate is keyed by qualification grade alone, with null item name and
                // sub-item, so the classification code and category play no part.
                dt = FeeBankQuery.QueryItem("计划利润表", m_nFeeID, null, strSGZZ, null);
                GlobalVariant.g_variantList.Add("计划利润率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                // Tax uses only the category and library ID, and takes the first 税金 row the query
                // returns.
                dt = FeeBankQuery.QueryItem("税金", m_nFeeID, null, null, null);
                GlobalVariant.g_variantList.Add("税金费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

            }
            catch (Exception err)
            {
                // Shares error code 101 with GetTempEquipmentFee although the message differs.
                CommonForm.ShowExceptionInfoForm(101, "取得现场管理费费率值变量出错！", err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 其他费费率值
        /// </summary>
        /// <returns></returns>
        private bool GetOtherFee()
        {
            // None of these lookups depends on project variables; each uses only the library ID
            // and the item name, with null for the code and sub-item.
            try
            {
                System.Data.DataTable dt;

                //勘察设计工日单价
                dt = FeeBankQuery.QueryItem("工程建设其他费", m_nFeeID, "勘察设计工日单价", null, null);
                GlobalVariant.g_variantList.Add("勘察设计工日单价", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //生产准备费费率
                dt = FeeBankQuery.QueryItem("工程建设其他费", m_nFeeID, "生产准备费", null, null);
                GlobalVariant.g_variantList.Add("生产准备费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                //定额编制费费率
                dt = FeeBankQuery.QueryItem("工程建设其他费", m_nFeeID, "定额编制费", null, null);
                GlobalVariant.g_variantList.Add("定额编制费费率", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);
            }
            catch (Exception err)
            {
                CommonForm.ShowExceptionInfoForm(102, "取得工程建设其他费费率值变量出错！", err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 建设单位管理费费率值
        /// </summary>
        /// <returns></returns>
        private bool GetConstructManagerFee()
        {
            try
            {
                System.Data.DataTable dt;
                // The table name is passed both as category and as item; the fourth argument
                // selects the 委托监理 or the 不委托监理 percentage.
                dt = FeeBankQuery.QueryItem("建设单位管理费费率表", m_nFeeID, "建设单位管理费费率表", "委托监理", null);
                GlobalVariant.g_variantList.Add("建设单位管理费委托监理百分比", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);

                dt = FeeBankQuery.QueryItem("建设单位管理费费率表", m_nFeeID, "建设单位管理费费率表", "不委托监理", null);
                GlobalVariant.g_variantList.Add("建设单位管理费不委托监理百分比", dt.Rows.Count > 0 ? dt.Rows[0]["费率值"] : 0m, DataType.dt_decValue, m_nSPID);
            }
            catch (Exception err)
            {
                // Reuses the error code 102 and message of GetOtherFee, so the form does not tell
                // these two loaders apart.
                CommonForm.ShowExceptionInfoForm(102, "取得工程建设其他费费率值变量出错！", err.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 取得用于计算总表的费率值
        /// </summary>
        public void GetTableFeeData()
        {
            // The loaders run in this order and the method returns at the first false; later
            // loaders are skipped, so their variables are not added in this call, and no result is
            // reported to the caller.
            if (!GetJGAndPGFeeValue()) return;
            if (!GetAssistMaterialFeeValue()) return;
            if (!GetOtherDirectFeeValue()) return;
            if (!GetTempEquipmentFee()) return;
            if (!GetOnLineManageFee()) return;
            if (!GetOtherFee()) return;
            if (!GetConstructManagerFee()) return;
        }

        /// <summary>
        /// 取得用于计算单项工程的费率值
        /// </summary>
        public void GetProjectFeeData()
        {
            // Runs the same seven loaders in the same order as GetTableFeeData, so both entry
            // points add the same set of variables and stop at the same failure.
            if (!GetJGAndPGFeeValue()) return;
            if (!GetAssistMaterialFeeValue()) return;
            if (!GetOtherDirectFeeValue()) return;
            if (!GetTempEquipmentFee()) return;
            if (!GetOnLineManageFee()) return;
            if (!GetOtherFee()) return;
            if (!GetConstructManagerFee()) return;
        }

        #endregion

    }
}
